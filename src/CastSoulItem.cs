/*
 * Drives one soul slot in the magic-weapon panel. SetLocked shows the locked layout with the
 * required and current weapon levels. SetItemInfo shows either an empty open slot or a filled one
 * with name, star level, effect lines and level-up cost. Both store the slot index, which the
 * level-up, cast-soul and click handlers later use to read MainPlayer.Instance.MagicWeaponStone. A
 * level-up request is sent only after the cost lookup succeeds and the bag holds enough of the
 * cost item.
 */
using UnityEngine;
internal class CastSoulItem : MonoBehaviour
{
    public UIBagItem ItemInfo;
    public GameObject OpenedObject;
    public GameObject OpenTextObject;
    public GameObject ConstObject;
    public GameObject MaxObject;
    public UILabel NameLevel;
    public UILabel ContextLabel;
    public UILabel ConsumeLabel;
    public UIImageButton CastSoulButton;
    public UIImageButton LevelUpButton;

    //未开放的格子显示
    public GameObject LockedObject;
    public UILabel OpenLevelLabel;
    public UILabel CurrentLevelLabel;

    /// <summary>
    /// Slot index written by SetLocked or SetItemInfo; every handler reads it, so one of those must
    /// run before any click.
    /// </summary>
    private int SoulIndex;
    private void Awake()
    {
        ItemInfo.OnItemClick += OnItemClick;
    }
    private void Destroy()
    {
        ItemInfo.OnItemClick -= OnItemClick;
    }

    public void SetLocked(int index, int openlevel)
    {
        SoulIndex = index;
        OpenedObject.SetActive(false);
        LockedObject.SetActive(true);

        // A locked slot offers neither casting nor levelling up.
        CastSoulButton.isEnabled = LevelUpButton.isEnabled = false;

        OpenLevelLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.MAGIC_WEAPON_SOUL_OPENLEVEL), openlevel);
        CurrentLevelLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.MAGIC_WEAPON_SOUL_CURRENTLEVEL), MainPlayer.Instance.GetMagicWeaponLevel());
    }
    public void SetItemInfo(int index, ClientItem item)
    {
        SoulIndex = index;
        LockedObject.SetActive(false);
        OpenedObject.SetActive(true);

        if (item == null)
        {
            OpenTextObject.SetActive(false);
            ItemInfo.SetItemInfo(null);
            // An empty open slot cannot be levelled up, but execution still reaches the end, which
            // enables the cast-soul button.
            LevelUpButton.isEnabled = false;
        }
        else
        {
            OpenTextObject.SetActive(true);
            ItemInfo.SetItemInfo(item.reference, item.count);

            NameLevel.text = item.reference.Name + " lv" + item.stars;

            string[] props = item.GetHoldEffectDisplay();
            string context = string.Empty;
            if (props != null)
            {
                for (int i = 0; i < props.Length; ++i)
                {
                    // Each effect line is indented by two spaces and ends with a newline, so the
                    // text keeps a trailing newline; null or empty props leave the label blank.
                    context += "  " + props[i] + "\n";
                }
            }

            ContextLabel.text = context;

            bool enough = true;
            // Levelling up is offered only below MaxStar; with stars 3 and MaxStar 5 the button is
            // enabled and the cost block shown, while at stars 5 the button is disabled and
            // MaxObject shows instead.
            LevelUpButton.isEnabled = (item.stars < item.reference.MaxStar);

            ConstObject.gameObject.SetActive(item.stars < item.reference.MaxStar);
            MaxObject.gameObject.SetActive(item.stars == item.reference.MaxStar);
            ConsumeLabel.color = Color.green;
            ConsumeLabel.text = string.Empty;
            int typeId, consumeCount;
            if (!ItemReference.GetMiscReferenceForSoulLeveUpCost(item, out typeId, out consumeCount))
            {
                // Without a cost entry the method returns here, leaving the cost label empty and
                // not reaching the cast-soul button line below.
                return;
            }
            int count = MainPlayer.Instance.BagGetItemCountsByRef(typeId);


            if (consumeCount > count)
            {
                enough = false;
            }

            ItemReference ir = Global.item_mgr.GetReference(typeId);
            if (ir == null)
            {
                return;
            }
            // Shows cost name, required count and owned count; needing 3 while owning 1 gives
            // "NameX3(1)", turned red below.
            ConsumeLabel.text = ir.Name + "X" + consumeCount + "(" + count + ")";
            if (!enough)
            {
                ConsumeLabel.color = Color.red;
            }
        }
        CastSoulButton.isEnabled = true;
    }
    void OnHandleCastSoul()
    {
        MagicWeaponCastSoulWindow.OpenWindow(SoulIndex);
    }
    void OnHandleLevelUp()
    {
        // Reads the slot from the player's current stones rather than the item last passed to
        // SetItemInfo.
        ClientItem item = MainPlayer.Instance.MagicWeaponStone[SoulIndex];
        int typeId, consumeCount;
        if (ItemReference.GetMiscReferenceForSoulLeveUpCost(item, out typeId, out consumeCount))
        {
            if (MainPlayer.Instance.CheckItemEnough(typeId, consumeCount))
            {
                MainPlayer.Instance.MagicWeaponSoulLevelUp(SoulIndex);
            }
        }
    }

    public void OnItemClick(int index)
    {
        // The slot's own SoulIndex picks the item, not the index argument; an empty slot shows no
        // tip.
        ClientItem item = MainPlayer.Instance.MagicWeaponStone[SoulIndex];
        if (item != null)
        {
            MianFaceUI.ShowTip(item, item.count, Input.mousePosition);
        }
    }

}
