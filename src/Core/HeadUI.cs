using UnityEngine;

/// <summary>
/// The head of a role (HeadUIManager's "HeadUI" prefab): its name and HP bar, kept over the
/// role's head in the UI. Destroying the component takes its object along.
/// </summary>
public class HeadUI : MonoBehaviour
{
    /// <summary>The name; the first label of the prefab when not set.</summary>
    public UILabel nameLabel;
    /// <summary>The HP bar; the first slider of the prefab when not set.</summary>
    public UISlider hpSlider;

    RoleObject ro_;
    ClientRole cr_;

    /// <summary>Shows the role's name and HP and follows it.</summary>
    public void Bind(RoleObject ro)
    {
        Unbind();
        ro_ = ro;
        cr_ = ro.cr;
        if (nameLabel == null)
        {
            nameLabel = GetComponentInChildren<UILabel>();
        }
        if (hpSlider == null)
        {
            hpSlider = GetComponentInChildren<UISlider>();
        }
        if (nameLabel != null)
        {
            nameLabel.text = cr_.Name;
        }
        UpdateHp();
        cr_.RegBasePropertyHandler(OnPropertyChanged, (int)ClientRole.Property.BI_HpNow, (int)ClientRole.Property.BI_HpMax);
        UpdatePos();
    }

    void Unbind()
    {
        if (cr_ != null)
        {
            cr_.UnregBasePropertyHandler(OnPropertyChanged, (int)ClientRole.Property.BI_HpNow, (int)ClientRole.Property.BI_HpMax);
        }
        cr_ = null;
        ro_ = null;
    }

    void OnPropertyChanged(ClientRole cr, int type, object oldValue)
    {
        UpdateHp();
    }

    void UpdateHp()
    {
        if (hpSlider == null || cr_ == null)
        {
            return;
        }
        hpSlider.sliderValue = cr_.MaxHp <= 0 ? 0f : Mathf.Clamp01((float)cr_.Hp / cr_.MaxHp);
    }

    /// <summary>Moves the head to the screen point over the role's head.</summary>
    public void UpdatePos()
    {
        if (ro_ == null || ro_.Disposed || !ro_.Transform)
        {
            return;
        }
        float height = 2f;
        if (ro_.BaseRoleConfig != null)
        {
            height = ro_.BaseRoleConfig.TitleHeight > 0f ? ro_.BaseRoleConfig.TitleHeight : ro_.BaseRoleConfig.BoxSize.y;
        }
        Vector3 ui;
        if (WorldToUI(ro_.Transform.position + Vector3.up * height, out ui))
        {
            transform.position = ui;
        }
    }

    void LateUpdate()
    {
        UpdatePos();
    }

    void OnDestroy()
    {
        Unbind();
        if (gameObject)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The UI world point over a scene point (seen by the main camera); false when there is no
    /// main or UI camera.
    /// </summary>
    public static bool WorldToUI(Vector3 world, out Vector3 ui)
    {
        ui = Vector3.zero;
        Camera main = Camera.main;
        UICamera uiCamera = Object.FindObjectOfType<UICamera>();
        if (main == null || uiCamera == null || uiCamera.camera == null)
        {
            return false;
        }
        Vector3 vp = main.WorldToViewportPoint(world);
        ui = uiCamera.camera.ViewportToWorldPoint(new Vector3(vp.x, vp.y, 0f));
        ui.z = 0f;
        return true;
    }
}

/// <summary>Makes the head of a role (by its object's instance id) in a later frame.</summary>
public class CmdHeadUILoader : XYCoroutineEngine.IQueueCmd
{
    readonly int instanceId_;

    public CmdHeadUILoader(int instanceId)
    {
        instanceId_ = instanceId;
    }

    public void Execute()
    {
        // The role may be gone by the time the command runs.
        RoleObject ro = RoleObject.GetRO(instanceId_);
        if (ro == null || ro.Disposed || ro.cr == null)
        {
            return;
        }
        GameObject go = UIManager.CreateWindow(HeadUIManager.HeadUIPrefab);
        if (go == null)
        {
            return;
        }
        HeadUI head = go.GetComponent<HeadUI>();
        if (head == null)
        {
            head = go.AddComponent<HeadUI>();
        }
        head.Bind(ro);
        ro.SetHeadUI(head);
    }
}
