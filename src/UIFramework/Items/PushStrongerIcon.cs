using UnityEngine;

/// <summary>
/// The main screen's "become stronger" icon: one shortcut per kind of improvement that can be made
/// now (shortCuts, in UIPushType order). The icon shows while any of its shortcuts does; opening the
/// window a shortcut leads to takes that shortcut away.
/// </summary>
public class PushStrongerIcon : MonoBehaviour
{
    public enum UIPushType
    {
        /// <summary>Equipment can be combined (the equipment combine window).</summary>
        EquipCobine,
    }

    public GameObject[] shortCuts = new GameObject[0];
    public UIGrid grid;

    static PushStrongerIcon instance_;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        if (instance_ == this)
            instance_ = null;
    }

    public static void SetPushShortCutActive_static(UIPushType type, bool active)
    {
        if (instance_)
            instance_.SetPushShortCutActive(type, active);
    }

    void SetPushShortCutActive(UIPushType type, bool active)
    {
        int i = (int)type;
        if (i < 0 || i >= shortCuts.Length || shortCuts[i] == null || shortCuts[i].activeSelf == active)
            return;
        shortCuts[i].SetActive(active);
        if (grid != null)
            grid.repositionNow = true;
        bool any = false;
        foreach (GameObject go in shortCuts)
        {
            if (go != null && go.activeSelf)
                any = true;
        }
        gameObject.SetActive(any);
    }
}
