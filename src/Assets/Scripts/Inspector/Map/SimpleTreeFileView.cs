/*
 * Declares a Unity property attribute holding a text, a height and an expand height, plus two
 * map-file sections that fill themselves from a SimpleTreeFileReader. Each Deserialize opens its
 * named node, reads its values in a fixed order and closes the node. Callers must therefore invoke
 * them at the matching point in the stream.
 */
using System;
using UnityEngine;

public class CommentAttribute : PropertyAttribute
{
    public CommentAttribute(string text, float height = 20.0f, float expandHeight = 0.0f)
    {
        this.text = text;
        this.height = height;
        this.expandHeight = expandHeight;
    }

    /// <summary>
    /// Values are set only through the constructor; height defaults to 20 and expandHeight to 0.
    /// </summary>
    public string text { get; private set; }
    public float height { get; private set; }
    public float expandHeight { get; private set; }
}

[Serializable]
public class MapFileBossInfo
{
    public GameObject prefab;

    public MapFileBossInfo() { }

    public void Deserialize(SimpleTreeFileReader reader)
    {
        reader.OpenNode("BossInfo");

        var prefabName = reader.GetString("prefab");
        // An empty name means no boss prefab, so the field is cleared rather than left holding an
        // earlier value.
        if (prefabName.Length > 0)
        {
            prefab = AssetBundleManager.ResourcesLoad<GameObject>(prefabName) as GameObject;
        }
        else
        {
            prefab = null;
        }
        
        reader.CloseNode();
    }
}

[Serializable]
public class MapFileLevelInfo
{
    public int levelCount = 0;
    public int[] levelSpeed = null;

    public MapFileLevelInfo() { }

    public int GetLineRushValueIndex(int roadLevel)
    {
        // Returns -1 when no levels were read or roadLevel falls outside the array; with
        // levelSpeed {5, 7}, level 1 gives 7 and level 2 gives -1.
        if (this.levelSpeed == null)
        {
            return -1;
        }
        if (roadLevel < 0 || this.levelSpeed.Length <= roadLevel)
        {
            return -1;
        }
        return this.levelSpeed[roadLevel];
    }

    public void Deserialize(SimpleTreeFileReader reader)
    {
        reader.OpenNode("LevelInfo");

        this.levelCount = reader.GetIntAttr("count");
        // The array is sized from the open node's child count and filled by name in order, so
        // three children are read as level0, level1 and level2.
        this.levelSpeed = new int[reader.GetChildCount()];
        for (var i = 0; i < reader.GetChildCount(); i++)
        {
            this.levelSpeed[i] = reader.GetInt(string.Format("level{0}", i));
        }
        
        reader.CloseNode();
    }
}
