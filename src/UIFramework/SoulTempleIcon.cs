using UnityEngine;

/// <summary>
/// The soul temple icon of the main screen. When the soul temple opens, the function-open window
/// flies to the icon's place on the screen (GetPos) and lights the icon (FuncOpenEffect).
/// The instance is set in Awake and cleared in OnDestroy; with none, the helpers do nothing.
/// </summary>
public class SoulTempleIcon : MonoBehaviour
{
    public static SoulTempleIcon instance_;
    public Camera Camera_;
    GameObject EffectObj;

    void Awake()
    {
        instance_ = this;
    }

    void OnDestroy()
    {
        if (instance_ == this)
            instance_ = null;
    }

    /// <summary>The icon's position on the screen; Vector3.zero without an icon.</summary>
    public static Vector3 GetPos()
    {
        if (instance_ && instance_.Camera_)
            return instance_.Camera_.WorldToScreenPoint(instance_.transform.position);
        return Vector3.zero;
    }

    public static void FuncOpenEffect()
    {
        if (instance_)
            XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_019.go", instance_.EffectLoad, null, false);
    }

    void EffectLoad(object context, Object res)
    {
        // The load is asynchronous: the icon may be gone when it completes.
        if (!res || !instance_)
            return;
        if (EffectObj)
        {
            Destroy(EffectObj);
            EffectObj = null;
        }
        EffectObj = res as GameObject;
        EffectObj.transform.parent = transform;
        XYClientCommon.ChangeLayer(EffectObj, gameObject.layer);
        EffectObj.transform.localPosition = new Vector3(0, 0, -50);
        EffectObj.transform.localEulerAngles = Vector3.zero;
        EffectObj.transform.localScale = Vector3.one * 40;
    }
}
