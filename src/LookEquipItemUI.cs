/*
 * Shows one equipment slot of another player's gear. On every enable it reads slot ik3 from
 * QueryPlayer's equipment and shows the item's icon and quality frame, or a pale placeholder when
 * the slot is empty. Clicking a filled slot opens an item tip at the slot's screen position. That
 * tip is a comparison tip when the local player has something equipped in the same slot.
 */
using UnityEngine;
public class LookEquipItemUI : MonoBehaviour
{
    /// <summary>
    /// Index into QueryPlayer's Equip array, also used to find the local player's item for
    /// comparison.
    /// </summary>
    public int ik3;
    private ClientItem item;
    public Camera uiCamera;

    public UISprite Icon;
    public UISprite FrameIcon;

    public UISprite paleIcon;



    void OnEnable()
    {
        InitEquipInfo();
    }

    void OnDestroy()
    {
        item = null;
    }

    void OnClick()
    {
        if (item == null)
            return;

        // Whether the local player has an item in this slot decides which tip opens.
        ClientItem playitem = MainPlayer.Instance.GetEquipByIK3FromEquips(ik3);

        GameObject obj;
        if (playitem != null)
        {
            obj = MianFaceUI.ShowCompareEquipTip();
            CompareEquipTipUI comparetipui = obj.GetComponent<CompareEquipTipUI>();
            comparetipui.UpdateEquipsInfoLookPlayer(item, playitem, ik3, QueryPlayer.GetInstance().Equip, "UseInChat");
            comparetipui.UpdateEquipsInfo(item, playitem, ik3, "UseInChat");

        }
        else
        {
            obj = MianFaceUI.ShowEquipTip();
            EquipTipUI equiptipui = obj.GetComponent<EquipTipUI>();
            equiptipui.UpdateEquipInfo(item, item.reference.IK3, "UseInChat");
        }

        TipControl control = obj.GetComponent<TipControl>();
        // The slot's world position is projected through uiCamera so the tip appears beside the
        // slot.
        control.SetTipScreenPos(uiCamera.WorldToScreenPoint(transform.position));
    }
    private void Clear()
    {
        item = null;
        if (Icon.enabled == true)
            Icon.enabled = false;
        if (FrameIcon.enabled == true)
            FrameIcon.enabled = false;
        QualityIconEffect qeffect = GetComponent<QualityIconEffect>();
        qeffect.SetQuality(0);
    }
    private void InitEquipInfo()
    {
        QueryPlayer pdata = QueryPlayer.GetInstance();
        // Missing equipment data and an empty slot both leave the slot blank with the placeholder
        // shown.
        if (pdata.Equip == null || pdata.Equip[ik3] == null)
        {
            Clear();
            paleIcon.gameObject.SetActive(true);
            return;
        }
        else
        {
            item = pdata.Equip[ik3];
            if (Icon.enabled == false)
                Icon.enabled = true;
            if (FrameIcon.enabled == false)
                FrameIcon.enabled = true;
            Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
            Icon.spriteName = UIManager.GetUISprintname(item.reference.IconFile);

            int quality = item.quality;
            // Negative quality is clamped to 0, e.g. -1 gets the quality-0 frame colour and
            // effect.
            if(quality < 0)
                quality = 0;
            FrameIcon.color = ItemReference.GetColorByQuality(quality);

            paleIcon.gameObject.SetActive(false);
            QualityIconEffect qeffect = GetComponent<QualityIconEffect>();
            qeffect.SetQuality(quality);
        }
    }
}
