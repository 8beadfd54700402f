/*
 * Plays background music and sound effects through AudioController, and loads or removes sound
 * prefabs named by SoundPrefabPath attributes on SoundComponentType members. The component methods
 * read each member's attribute by reflection and match scene AudioController objects by the
 * prefab's last path segment, with or without the "(Clone)" suffix that Instantiate adds. Playback
 * methods return early when no AudioController instance exists, and the music and effect flags
 * decide what is started. The current BGM object and the last requested name are kept so that
 * music can be paused, resumed or restarted, and PlayPitch keeps pitch state across calls.
 */
using UnityEngine;
using System;
using System.Reflection;

/// <summary>
/// Attribute that carries a prefab resource path. Name is the text after the last '/', so
/// "Sounds/Effects" gives "Effects", and a path without '/' is its own name.
/// </summary>
public class SoundPrefabPath : Attribute
{
    private string name;
    private string path;
    
    public SoundPrefabPath(string val) 
    {
        path = val;
        string[] pathSplite = path.Split(new char[] {'/'});
        name = pathSplite[pathSplite.Length - 1];
    }

    public string Path
    {
        get { return path; }
    }

    public string Name
    {
        get { return name; }
    }
}

public class SoundManager : GameObjectSingleton<SoundManager>
{
    private float pitch;
    private float lastPitchTime;
    
    private AudioObject currentBGM;
    private string lastCurrentBGM;

    private bool isMusicPlay = true;
    private bool isEffectPlay = true;

    private float maxPitch = 10.0f;
    private float addPitch = 0.7f;
    private float pitchDeltaTime = 0.5f;

    void Start()
    {
        ContainerDataSoundString.CreateSoundString();
    }

    #region SoundComponent
    public bool IsLoaded(SoundComponentType comp)
    {
        // Each SoundComponentType member passed here must carry a SoundPrefabPath, since the first
        // attribute is read without a check.
        SoundPrefabPath[] attributes = typeof(SoundComponentType).GetField(comp.ToString()).GetCustomAttributes(typeof(SoundPrefabPath), false) as SoundPrefabPath[];
        AudioController[] audioList = (AudioController[])FindObjectsOfType(typeof(AudioController));

        foreach (AudioController audioController in audioList)
        {
            // Matches both a scene object with the prefab's own name and one created by
            // LoadComponent, which has "(Clone)" appended.
            if (audioController.name.Equals(attributes[0].Name) || audioController.name.Equals(attributes[0].Name + "(Clone)"))
            {
                return true;
            }
        }

        return false;
    }

    public GameObject LoadComponent(SoundComponentType comp)
    {
        SoundPrefabPath[] attributes = typeof(SoundComponentType).GetField(comp.ToString()).GetCustomAttributes(typeof(SoundPrefabPath), false) as SoundPrefabPath[];

        GameObject obj = AssetBundleManager.ResourcesLoad<GameObject>(attributes[0].Path) as GameObject;
        // Each call creates a new instance, even when IsLoaded already returns true.
        GameObject tempObj = Instantiate(obj) as GameObject;
        return tempObj;
    }

    public void DestoryComponent(SoundComponentType comp)
    {
        SoundPrefabPath[] attributes = typeof(SoundComponentType).GetField(comp.ToString()).GetCustomAttributes(typeof(SoundPrefabPath), false) as SoundPrefabPath[];
        AudioController[] audioList = (AudioController[])FindObjectsOfType(typeof(AudioController));

        foreach (AudioController audioController in audioList)
        {
            // Only instantiated copies match, and only the first one found is destroyed, so two
            // loads need two calls.
            if (audioController.name.Equals(attributes[0].Name + "(Clone)"))
            {
                Destroy(audioController.gameObject);
                break;
            }
        }
    }
    #endregion



    public AudioObject CurrentBGM
    {
        get { return currentBGM; }
    }

    public void PlayBGM(string name)
    {
        if(SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return;
        }

        // Recorded even when music is off, so ResumeBGM can later start this track by name.
        lastCurrentBGM = name;

        if (isMusicPlay)
        {
            // The previous track is stopped first, so currentBGM only ever tracks one BGM.
            if (currentBGM)
            {
                StopBGM();
            }

            currentBGM = AudioController.Play(name);
        }
    }

    public void PauseBGM()
    {
        if (currentBGM)
        {
            currentBGM.Pause();
        }
    }

    public void ResumeBGM()
    {
        if (currentBGM)
        {
            currentBGM.Unpause();
        }
        else if (lastCurrentBGM != null)
        {
            PlayBGM(lastCurrentBGM);
        }
    }

    public void StopBGM()
    {
        if(SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return;
        }

        if (currentBGM)
        {
            AudioController.Stop(currentBGM.audioID);
            currentBGM = null;
        }
    }

    public void Stop(string _Name)
    {
        if (SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return;
        }

        AudioController.Stop(_Name);
    }

    public void StopAll()
    {
        if (SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return;
        }

        AudioController.StopAll();
    }

    public bool IsMusicPlay
    {
        get { return isMusicPlay; }
        set { isMusicPlay = value; }
    }

    public bool IsEffectPlay
    {
        get { return isEffectPlay; }
        set { isEffectPlay = value; }
    }


    public AudioObject Play(string name)
    {
        if (SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return null;
        }

		// Only this overload skips the "NONE" name; the delayed and positioned overloads pass it
		// on.
		if (name == "NONE")
		{
			return null;
		}

        if (isEffectPlay)
        {
			return AudioController.Play(name);
        }

        return null;
    }

    public AudioObject Play(string name, Transform transform)
    {
        return Play(name, transform, 0.0f);
    }

    public AudioObject Play(string name, float delay)
    {
        if (SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return null;
        }

        if (isEffectPlay)
        {
            return AudioController.Play(name, 1f, delay, 0f);
        }

        return null;
    }

    public AudioObject Play(string name, Transform transform, float delay)
    {
        if (SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return null;
        }

        if (isEffectPlay)
        {
            return AudioController.Play(name, transform, 1f, delay, 0f);
        }

        return null;
    }

    public void PlayPitch(string name)
    {
        if (SingletonMonoBehaviour<AudioController>.Instance == null)
        {
            return;
        }

        if (isEffectPlay)
        {
            // Calls less than 0.5 s apart climb in pitch, and a longer gap resets it. Example:
            // calls at 0, 0.3 and 0.6 s get 0, 0.7 and 1.4, and a call at 1.5 s starts again at 0.
            if (Time.time - lastPitchTime > pitchDeltaTime)
            {
                pitch = 0f;
            }

            // The shift is written onto the item's first sub-item before playing, so the item must
            // have at least one sub-item.
            AudioController.GetAudioItem(name).subItems[0].PitchShift = pitch;

            AudioController.Play(name);

            lastPitchTime = Time.time;
            pitch += addPitch;

            // Caps the climb at 10. After fifteen rapid calls the stored pitch reaches 10.5 and is
            // cut to 10, so every later rapid call plays at 10.
            if (maxPitch < pitch)
            {
                pitch = maxPitch;
            }
        }
    }
}
