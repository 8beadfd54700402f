/*
 * Loads UI prefabs whose resource paths come from UIPrefabPath attributes on UIComponents members,
 * read by reflection. GetUIComponent returns the loaded prefab without instantiating it.
 * LoadComponent and GetInstantiateComponent each instantiate a copy, and the latter returns the
 * copy's component of type T.
 */
using System;
using System.Reflection;
using UnityEngine;

public class LRUIManager : GameObjectSingleton<LRUIManager> {

	public static T GetInstantiateComponent<T>(UIComponents comp) where T : MonoBehaviour {
		
		GameObject uiObject = GameObjectSingleton<LRUIManager>._inst.GetUIComponent(comp);
		
		// Only this static helper checks for a missing prefab and returns null.
		if(uiObject == null) {
			return null;
		}
		
		GameObject go = GameObject.Instantiate(uiObject) as GameObject;
		
		// Returns null when the copy's root has no T component, and the copy stays in the scene in
		// that case.
		return go.GetComponent<T>();
	}

    public GameObject LoadComponent(UIComponents comp) {
        CommonDebugLog.Log("LoadComponent " + comp.ToString());

        UIPrefabPath[] prefabPath = (typeof(UIComponents).GetField(comp.ToString()).GetCustomAttributes(typeof(UIPrefabPath), false)) as UIPrefabPath[];

        GameObject uiObject = AssetBundleManager.ResourcesLoad<GameObject>(prefabPath[0].Path) as GameObject;

        GameObject go = GameObject.Instantiate(uiObject) as GameObject;

        return go;
    }

	public GameObject GetUIComponent(UIComponents comp) {
		UIPrefabPath[] prefabPath = (typeof(UIComponents).GetField(comp.ToString()).GetCustomAttributes(typeof(UIPrefabPath), false)) as UIPrefabPath[];
		
		GameObject uiObject = AssetBundleManager.ResourcesLoad<GameObject>(prefabPath[0].Path) as GameObject;
		
		return uiObject;
	}
}

/// <summary>
/// An attribute storing one prefab resource path; the manager reads Path from the first such
/// attribute on a UIComponents member.
/// </summary>
public class UIPrefabPath : System.Attribute {
	private string name;
	private string path;
	
	public UIPrefabPath(string val) {
		path = val;
	}
	
	public string Path {
		get { return path ; }
	}
}
