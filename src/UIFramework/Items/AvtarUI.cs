using UnityEngine;

/// <summary>
/// The costume window: the player's own costumes (worn and in the clothes store), or costumes the
/// player may try on. A checked costume slot (AvtarItem) is the current costume; double-clicking a
/// slot puts the current costume on or takes it off (own costumes) or tries it on the preview
/// model (the others).
/// </summary>
public class AvtarUI : MonoBehaviour
{
    public enum AvtarItemType
    {
        /// <summary>The player's own costumes.</summary>
        MyAvtar,
        /// <summary>Costumes to try on.</summary>
        TryOnAvtar,
    }

    public static AvtarUI instance_;

    public AvtarItemType Avtartype_ = AvtarItemType.MyAvtar;
    /// <summary>Where the try-on preview model stands.</summary>
    public Transform ModelParent;

    AvtarItem current_;
    RoleObject preview_;

    void Awake()
    {
        instance_ = this;
    }

    void OnDisable()
    {
        DisposePreview();
    }

    void OnDestroy()
    {
        DisposePreview();
        if (instance_ == this)
            instance_ = null;
    }

    public static void SetCurrentAvtar(AvtarItem item)
    {
        if (instance_ != null)
            instance_.current_ = item;
    }

    /// <summary>
    /// Takes the worn costume off when the current slot is the worn one, else puts the current
    /// stored costume on; a refusal is shown as a prompt.
    /// </summary>
    public void UpdateAvtarEquip()
    {
        if (current_ == null || current_.Citem_ == null)
            return;
        int result = current_.bagtype_ == BagType.EQUIP
            ? MainPlayer.Instance.UnEquipAVItem()
            : MainPlayer.Instance.EquipAVItem(current_.Avtarindex_);
        if (!ErrorCodes.IsOK(result))
            GameMessgeUI.ShowPrompt(result, false);
    }

    /// <summary>
    /// Dresses the preview model, a copy of the player's look, in the current costume; the player's
    /// own equipment is not touched.
    /// </summary>
    public void TryOnAvtar()
    {
        if (current_ == null || current_.Citem_ == null)
            return;
        if (!preview_)
            CreatePreview();
        if (!preview_)
            return;
        preview_.cr.Equip[(int)EQUIP_POS.CLOTHING] = ClientItem.Clone(current_.Citem_);
        preview_.SyncEquip();
    }

    void CreatePreview()
    {
        ClientRole cr = new ClientRole(Proto.EntityType.PLAYER);
        for (int i = 0; i < MainPlayer.Instance.Equip.Length; i++)
        {
            if (MainPlayer.Instance.Equip[i] != null)
                cr.Equip[i] = ClientItem.Clone(MainPlayer.Instance.Equip[i]);
        }
        cr.Occupation = MainPlayer.Instance.Occupation;
        cr.Apprid = cr.GetDefaultAppid();
        preview_ = RoleObject.CreateGameObject(cr, true);
        if (!preview_)
            return;
        preview_.Setlayer((int)LayerDefine.UICamera);
        preview_.Transform.parent = ModelParent != null ? ModelParent : transform;
        preview_.Transform.localScale = Vector3.one;
        preview_.Transform.localEulerAngles = Vector3.zero;
        preview_.Transform.localPosition = Vector3.zero;
    }

    void DisposePreview()
    {
        if (preview_)
        {
            preview_.Dispose();
            preview_ = null;
        }
    }
}
