// Replaces NGUI 2.x NGUITools: helpers for building and tearing down UI hierarchies.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    /// <summary>The children a grid or table lays out: the active ones (all when hideInactive is off), in name order when sorted.</summary>
    internal static List<Transform> LayoutChildren(Transform parent, bool hideInactive, bool sorted)
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < parent.childCount; ++i)
        {
            Transform t = parent.GetChild(i);
            if (t && (!hideInactive || GetActive(t.gameObject))) list.Add(t);
        }
        if (sorted) list.Sort((a, b) => string.Compare(a.name, b.name));
        return list;
    }

    /// <summary>
    /// Instantiates a prefab (or an existing object) as a child of parent, at the parent's origin
    /// with no rotation and unit scale, on the parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab) as GameObject;
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>
    /// Destroys an object. A GameObject is unparented at once, so its old parent's childCount
    /// drops now, although the engine destroys it only at the end of the frame.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj == null) return;
        GameObject go = obj as GameObject;
        if (go != null) go.transform.parent = null;
        Object.Destroy(obj);
    }

    /// <summary>Whether the object exists and is active in the hierarchy.</summary>
    public static bool GetActive(GameObject go)
    {
        return go && go.activeInHierarchy;
    }

    /// <summary>The first component of type T on the object or on one of its parents.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null) return null;
        Transform t = go.transform;
        while (t != null)
        {
            T comp = t.GetComponent<T>();
            if (comp != null) return comp;
            t = t.parent;
        }
        return null;
    }

    /// <summary>Plays a UI sound: there is no audio output, so this stays silent and returns null.</summary>
    public static AudioSource PlaySound(AudioClip clip)
    {
        return null;
    }
}
