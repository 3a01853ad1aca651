using UnityEngine;

/// <summary>
/// The floating numbers of a role (DamageController's "DamageUI" prefab): each change of its HP
/// shows over it, red for a loss and green for a gain, for ShowTime seconds. The static helpers
/// write numbers in the coloured digits the windows also use. Destroying the component takes its
/// object along.
/// </summary>
public class DamageInfo : MonoBehaviour
{
    public enum NumberType
    {
        NumberType_Green,
        NumberType_Red,
        NumberType_Yellow,
    }

    /// <summary>Seconds a number stays.</summary>
    public const float ShowTime = 1f;

    /// <summary>The number; the first label of the prefab when not set.</summary>
    public UILabel numberLabel;

    RoleObject ro_;
    ClientRole cr_;
    float hideTime_;

    /// <summary>A number in the colour of its type.</summary>
    public static string getNumberString(int value, NumberType type)
    {
        return ColorTag(type) + value + "[-]";
    }

    /// <summary>A number with its sign ("+12", "-12") in the colour of its type.</summary>
    public static string getSignedNumberString(int value, NumberType type)
    {
        return ColorTag(type) + (value >= 0 ? "+" : string.Empty) + value + "[-]";
    }

    static string ColorTag(NumberType type)
    {
        switch (type)
        {
            case NumberType.NumberType_Green: return "[00FF00]";
            case NumberType.NumberType_Red: return "[FF0000]";
            default: return "[FFFF00]";
        }
    }

    /// <summary>Follows the HP of the role.</summary>
    public void Bind(RoleObject ro)
    {
        Unbind();
        ro_ = ro;
        cr_ = ro.cr;
        if (numberLabel == null)
        {
            numberLabel = GetComponentInChildren<UILabel>();
        }
        if (numberLabel != null)
        {
            numberLabel.text = string.Empty;
        }
        cr_.RegBasePropertyHandler(OnHpChanged, (int)ClientRole.Property.BI_HpNow);
    }

    void Unbind()
    {
        if (cr_ != null)
        {
            cr_.UnregBasePropertyHandler(OnHpChanged, (int)ClientRole.Property.BI_HpNow);
        }
        cr_ = null;
        ro_ = null;
    }

    void OnHpChanged(ClientRole cr, int type, object oldValue)
    {
        if (!(oldValue is int) || numberLabel == null)
        {
            return;
        }
        int delta = cr.Hp - (int)oldValue;
        if (delta == 0)
        {
            return;
        }
        numberLabel.text = getSignedNumberString(delta, delta < 0 ? NumberType.NumberType_Red : NumberType.NumberType_Green);
        hideTime_ = Time.time + ShowTime;
    }

    void LateUpdate()
    {
        if (numberLabel == null || string.IsNullOrEmpty(numberLabel.text))
        {
            return;
        }
        if (Time.time >= hideTime_)
        {
            numberLabel.text = string.Empty;
            return;
        }
        if (ro_ != null && !ro_.Disposed && ro_.Transform)
        {
            // The number rises over the role's head while it shows.
            float rise = 1f - (hideTime_ - Time.time) / ShowTime;
            Vector3 ui;
            if (HeadUI.WorldToUI(ro_.Transform.position + Vector3.up * (2f + rise), out ui))
            {
                transform.position = ui;
            }
        }
    }

    void OnDestroy()
    {
        Unbind();
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }
}

/// <summary>Makes the floating numbers of a role (by its object's instance id) in a later frame.</summary>
public class CmdDamageInfoLoader : XYCoroutineEngine.IQueueCmd
{
    readonly int instanceId_;

    public CmdDamageInfoLoader(int instanceId)
    {
        instanceId_ = instanceId;
    }

    public void Execute()
    {
        RoleObject ro = RoleObject.GetRO(instanceId_);
        if (ro == null || ro.Disposed || ro.cr == null)
        {
            return;
        }
        GameObject go = UIManager.CreateWindow(DamageController.DamageUIPrefab);
        if (go == null)
        {
            return;
        }
        DamageInfo info = go.GetComponent<DamageInfo>();
        if (info == null)
        {
            info = go.AddComponent<DamageInfo>();
        }
        info.Bind(ro);
        ro.SetDamageInfo(info);
    }
}
