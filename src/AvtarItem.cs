/*
 * Drives one avatar slot in the avatar window: Init fills the icon, quality tint and a status mark
 * from a ClientItem, and the slot's checkbox reports selection back to AvtarUI. The mark depends
 * on AvtarUI.instance_.Avtartype_: in MyAvtar mode items from the EQUIP bag get their own sprite,
 * otherwise items already worn or held in ClothesStore do. Double-clicking either updates
 * equipment or tries the item on, chosen by the same mode. Init relies on the checkbox cached in
 * Awake.
 */
using UnityEngine;

public class AvtarItem : MonoBehaviour
{
    public long Sn = -1;
    public UISprite Icon;
	public UISprite mark;
	public UISprite qulity;
    public ClientItem Citem_;
    public int Avtarindex_ = -1;
    private UICheckbox Check_;
    public BagType bagtype_;


    private void Awake()
    {
        Check_ = gameObject.GetComponent<UICheckbox>();
    }
	
	public void Init(ClientItem citem, int Avtarindex, BagType bagtype = BagType.CLOTHES, bool ischeck = false)
    {
        Citem_ = citem;
        Icon.enabled = (Citem_ != null);
		mark.enabled = (Citem_ != null);
		qulity.enabled = (Citem_ != null);
        // Sn stays -1 for an empty slot or an item without a reference, so -1 means no item.
        this.Sn = -1;

        if (Citem_ != null && Citem_.reference!=null)
        {
            this.Sn = Citem_.sn;
			qulity.color = ItemReference.GetColorByQuality(Citem_.reference.Quality);
            Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(Citem_.reference.IconFile));
            Icon.spriteName = UIManager.GetUISprintname(Citem_.reference.IconFile);

            // EndTime above zero selects the timed mark and anything else the permanent mark; the
            // checks below may overwrite it.
            if (Citem_.reference.EndTime > 0)
            {
                mark.spriteName = "shixiao";
            }
            else
            {
                mark.spriteName = "yongjiu";
            }
            if (AvtarUI.instance_.Avtartype_ == AvtarUI.AvtarItemType.MyAvtar)
            {
                if (bagtype == BagType.EQUIP)
                {
                    mark.spriteName = "yichuandai";
                }
            }
            else
            {
                // Outside MyAvtar mode the item counts as owned when its reference ID matches the
                // worn clothing or any ClothesStore entry; the loop stops at the first match.
                ClientItem tmpcitem = MainPlayer.Instance.Equip[(int)EQUIP_POS.CLOTHING];
                if (tmpcitem != null)
                {
                    if (tmpcitem.reference.ID == Citem_.reference.ID)
                    {
                        mark.spriteName = "yiyongyou";
                    }
                }
                if (mark.spriteName != "yiyongyou")
                {
                    for (int i = 0; i < MainPlayer.Instance.ClothesStore.Length; i++)
                    {
                        tmpcitem = MainPlayer.Instance.ClothesStore[i];
                        if (tmpcitem == null)
                        {
                            continue;
                        }
                        if (tmpcitem.reference.ID == Citem_.reference.ID)
                        {
                            mark.spriteName = "yiyongyou";
                            break;
                        }
                    }
                }
            }
        }

        Avtarindex_ = Avtarindex;
        bagtype_ = bagtype;
        // The checkbox is reset to false before the requested state is applied; a null item never
        // ends checked and its checkbox is disabled.
        Check_.Set(false);
        Check_.Set(ischeck && Citem_ != null);

        Check_.enabled = (Citem_ != null);
    }

    void OnDoubleClick()
    {
        if (Citem_ == null || Citem_.reference == null ||
            AvtarUI.instance_ == null)
            return;

        if (AvtarUI.instance_.Avtartype_ == AvtarUI.AvtarItemType.MyAvtar)
        {
            AvtarUI.instance_.UpdateAvtarEquip();
        }
        else
        {
            AvtarUI.instance_.TryOnAvtar();
        }
    }

    /// <summary>
    /// Only activation of a slot holding a valid item is forwarded; deactivation is not reported to
    /// AvtarUI.
    /// </summary>
    void OnActivate(bool isactive)
    {
        if (Citem_ == null || Citem_.reference == null)
            return;

        if (isactive)
        {
            AvtarUI.SetCurrentAvtar(this);
        }
    }
}
