/*
 * Finds the MapObjectBase, Collider and Renderer on the same GameObject once, in Awake, and
 * exposes them through read-only properties. A component that is absent gives null, and a
 * component added after Awake is not picked up.
 */
using UnityEngine;

public class MapObjectPrefabInfo : MonoBehaviour
{
    MapObjectBase m_PrefabScript;
    public MapObjectBase prefabScript
    {
        get {
            return this.m_PrefabScript; 
        }
    }

    Collider m_PrefabCollider;
    public Collider prefabCollider
    {
        get {
            return this.m_PrefabCollider;
        }
    }

    Renderer m_PrefabRenderer;
    public Renderer prefabRenderer
    {
        get {
            return this.m_PrefabRenderer;
        }
    }

    void Awake()
    {
        GameObject go = gameObject;

        this.m_PrefabScript = go.GetComponent<MapObjectBase>();
        this.m_PrefabCollider = go.GetComponent<Collider>();
        this.m_PrefabRenderer = go.GetComponent<Renderer>();
    }
}
