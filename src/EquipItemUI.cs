/*
 * Shows one equipment slot of the main player and keeps it in step with MainPlayer.Instance.Equip,
 * using ik3 as the index into that array. Start fills the slot once and subscribes to
 * MainPlayer.EquipPropertyChanged, and OnDestroy removes that handler. Each change reported for
 * this index updates any linked role model and refills the slot. A click opens an equipment tip at
 * the slot's screen position and remembers it in CurTip_, a double-click unequips, and LateUpdate
 * clears the highlight when input lands on another collider.
 */
using UnityEngine;
using System;

public class EquipItemUI : MonoBehaviour {

    public int ik3;
    private ClientItem item;

    public Camera uiCamera;
    public UISprite Icon;
    public UISprite FrameIcon;//装备框
    public UISprite BKIcon;//背景框
    public UISprite SelectedIcon;
    public BoxCollider boxCollider;
    public Action<int> OnEquipClick;
    public UISprite bindIcon;
    public RoleModel rolemodel;

	void  Start ()
	{
        InitEquipInfo();
        MainPlayer.EquipPropertyChanged += OnEquipChanged;
	}
 
    private void OnDestroy()
    {
        MainPlayer.EquipPropertyChanged -= OnEquipChanged;
    }

    void OnDoubleClick()//双击脱下装备
    {
        // The returned code is shown only when the slot still holds an item afterwards, so a
        // successful removal shows no prompt.
        int result = MainPlayer.Instance.UnEquip((short)ik3);
        if (!MainPlayer.Instance.IsIKEquipEmpty((short)ik3))
        {
            GameMessgeUI.ShowPrompt( result,false,0, 40,1.5f);
        }
        if (CurTip_) { CurTip_.BreakOffTipShow(); }
    }
	void  OnClick ()
	{
        if (item == null){ return;}
        // A tip opened by an earlier click is closed first, so only one stays open.
        if (CurTip_) { CurTip_.BreakOffTipShow(); }
        GameObject o = MianFaceUI.ShowEquipTip();
         EquipTipUI tipUi=o.GetComponent<EquipTipUI>();
         tipUi.UpdateEquipInfo(item, item.reference.IK3, "UseInEquip");
         TipControl tc = o.GetComponent<TipControl>();
         tc.SetTipPos(uiCamera.WorldToScreenPoint(transform.position));
         CurTip_ = tc;
        if (OnEquipClick != null)
        {
            OnEquipClick(ik3);
        }
    }
    void LateUpdate()
    {
        Vector3 inputPos = GlobalFun.GetInputPos();
        // A zero vector from GetInputPos is treated as no input this frame.
        if (inputPos == Vector3.zero)
        {
            return;
        }
        Ray ray = uiCamera.ScreenPointToRay(inputPos);
        RaycastHit rayHit;
        // Only layer 11 is tested, through the bit mask 1 << 11. A hit on a different collider of
        // that layer deselects this slot, and a miss keeps the selection.
        if (Physics.Raycast(ray, out rayHit, 1000, 1 << 11)
              && rayHit.collider != boxCollider)
        {
            UnSelect();
        }
       
    }

    void Clear()
    {
        item = null;
        if (Icon.enabled) { Icon.enabled = false; }
        if (FrameIcon.enabled) { FrameIcon.enabled = false; }
        if (!BKIcon.enabled) { BKIcon.enabled = true; }
        if (SelectedIcon.enabled) { SelectedIcon.enabled = false; }
        if (null != bindIcon) { bindIcon.gameObject.SetActive(false); }
        QualityIconEffect qualityIcon = GetComponent<QualityIconEffect>();
        qualityIcon.SetQuality(0);
    }

	void  InitEquipInfo ()
	{
        if (MainPlayer.Instance.Equip == null || MainPlayer.Instance.Equip[ik3] == null)
        {
            Clear();
            return;
        }
        item = MainPlayer.Instance.Equip[ik3];
        if(!Icon.enabled){Icon.enabled=true;}
        if (!FrameIcon.enabled) { FrameIcon.enabled = true; }
        if (BKIcon.enabled) { BKIcon.enabled = false; } 
        if (SelectedIcon.enabled) { SelectedIcon.enabled = false; }
        Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
        Icon.spriteName = UIManager.GetUISprintname(item.reference.IconFile);
        int quality = item.quality;
        // Negative qualities are clamped before the frame colour and quality effect are picked, so
        // -1 becomes 0.
        if(quality<0) { quality=0;}
        FrameIcon.color=ItemReference.GetColorByQuality(quality);
        if (null != bindIcon) { LOG.Trace("Equip bind={0},ik={1}", item.IsBinded(), ik3); bindIcon.gameObject.SetActive(false); }
        QualityIconEffect qualityIcon = GetComponent<QualityIconEffect>();
        qualityIcon.SetQuality(quality);
    }

    void OnEquipChanged(int index, ClientItem equip)
    {
        if (index == ik3)
        {
            if (rolemodel) { rolemodel.UpdateEquip(ik3, equip); }
            InitEquipInfo();
        }
        
    }

    public void Select()
    {
        // An empty slot is never highlighted.
        if (!SelectedIcon.enabled && item!=null)
            SelectedIcon.enabled = true;
    }

    public void UnSelect()
    {
        if (SelectedIcon.enabled)
            SelectedIcon.enabled = false;
    }

    /// <summary>
    /// Holds the tip opened by the last click so that the next click or double-click can close it.
    /// </summary>
    TipControl CurTip_;

}
