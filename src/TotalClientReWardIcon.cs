/*
 * Adds a static instance_ so other code can get this icon's screen position and play an opening
 * effect on it. Awake publishes the instance and OnDestroy clears it. Both static methods do
 * nothing useful when no instance exists.
 */
using UnityEngine;

public class TotalClientReWardIcon : TotalClientActivityIcon
{
    public static TotalClientReWardIcon instance_;
    public Camera Camera_;
    GameObject EffectObj;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        instance_ = null;
    }

    public static Vector3 GetPos()
    {
        if (instance_)
            return instance_.Camera_.WorldToScreenPoint(instance_.transform.position);
        // Returns the zero vector when no instance is alive.
        return Vector3.zero;
    }

    public static void FuncOpenEffect()
    {
        if (instance_)
            XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_019.go", instance_.EffectLoad, null, false);
    }

    void EffectLoad(object context, Object res)
    {
        // Ignores the load result if the icon was destroyed meanwhile.
        if (!res || !instance_)
            return;
        // Any previous effect is destroyed so only one is attached.
        if (EffectObj)
        {
            Destroy(EffectObj);
            EffectObj = null;
        }
        EffectObj = res as GameObject;
        EffectObj.transform.parent = transform;
        XYClientCommon.ChangeLayer(EffectObj, gameObject.layer);
        // The effect sits at z -50 under the icon, on its layer, scaled by 40.
        EffectObj.transform.localPosition = new Vector3(0, 0, -50);
        EffectObj.transform.localEulerAngles = Vector3.zero;
        EffectObj.transform.localScale = Vector3.one * 40;
    }
}
