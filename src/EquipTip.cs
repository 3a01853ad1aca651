/*
 * Builds the equipment tooltip. EquipTipUI.UpdateEquipInfo sets the action buttons for the given
 * use type and fills the name, icon, binding and kind. It asks TipBaseProperty.SetEquipInfo for
 * the quality, step and occupation rows, then joins the base, quality, random, suit and comment
 * sections into one coloured text for the Comment label. The use type and item index stored there
 * are read later by OnEquipItem, which equips or unequips, and by OnDisplayEquip, which sends the
 * item to chat; both close the tip through its TipControl.
 */
using UnityEngine;
using System;

using System.Collections.Generic;
public class TipBaseProperty : MonoBehaviour {
	void  Start (){}

/// <summary>
/// Fills two or three header rows and records how many it used and their total height; the caller
/// reads numProperty to shift the property block. Bracketed codes such as [FF0000] colour the label
/// text up to the next [-].
/// </summary>
public void SetEquipInfo(ClientItem itemInfo)
    {
        string colorRed="[FF0000]";
        string colorWhite="[FFFFFF]";
        string cur=string.Empty;

        cur=itemInfo.ItemLevelCanUse()?colorWhite:colorRed;

        label0.text = ErrorCodes.GetText(ErrorCodes.EQUIP_PINZHI_TIP) + "：";
        label0.text += ItemReference.GetColorStrByQulity(itemInfo.quality);
        label0.text += ItemReference.GetColorDisplayByQuality(itemInfo.quality) + "[-]";
        label0.gameObject.SetActive(true);//装备品质

        // With a positive item level there are three rows (quality, step, occupation) and the
        // height is 54. Otherwise the step row is dropped, occupation moves to label1, label2 is
        // hidden and the height is 36. Occupation text is white when the player can use the item
        // and red otherwise.
        int lvl = itemInfo.reference.ItemLevel;
        if (lvl > 0)
        {
            label1.text = string.Format( ErrorCodes.GetText(ErrorCodes.EQUIP_QUALITY_STEP), GlobalFun.getQualityLevelZh(lvl));
            label1.gameObject.SetActive(true);

            cur = itemInfo.ItemOccupationCanUse() ? colorWhite: colorRed;
            label2.text = ErrorCodes.GetText(ErrorCodes.EQUIP_REQUEST_OCCU) +cur+OccupationKindDisplay.GetItemOccupationDisplay(itemInfo.reference.occupation);
            label2.gameObject.SetActive(true);
            _height = 54;
            _numProperty = 3;
        }
        else
        {
            cur=itemInfo.ItemOccupationCanUse()?colorWhite:colorRed;
          
            label1.text = ErrorCodes.GetText(ErrorCodes.EQUIP_REQUEST_OCCU) + cur + OccupationKindDisplay.GetItemOccupationDisplay(itemInfo.reference.occupation);
            label1.gameObject.SetActive(true);
            label2.gameObject.SetActive(false);
            _height = 36;
            _numProperty = 2;
        }
    }
    public int numProperty
    {
        get { return _numProperty; }
    }
    public float height
    {
        get { return _height; }
    }

    public UILabel label0;
    public UILabel label1;
    public UILabel label2;
    public int _numProperty;
    private float _height;
}
public class EquipTipUI : MonoBehaviour {

    public void OnEquipItem()//在背包中装备和在装备栏中脱下
    {
      // Only the two use types below act. For any other type info stays 0, and that code is still
      // shown as a prompt.
      int info=0;
      if (UseType=="UseInEquip")
      {
        // In equip mode the item is removed from the slot given by its IK3. In bag mode the bag
        // position CurItemIndex_ is equipped into that slot.
        info = MainPlayer.Instance.UnEquip(CurItemInfo_.reference.IK3);
      } 
      else if (UseType=="UseInBag")
      {
        info = MainPlayer.Instance.EquipItem(CurItemIndex_, CurItemInfo_.reference.IK3);
      }
      GameMessgeUI.ShowPrompt(info,false,0, 40,1.5f);
      // The tip closes only when the result equals ErrorCodes.NONE, so a failed attempt leaves it
      // open.
      if (info == ErrorCodes.NONE) { TipControl tc=gameObject.GetComponent<TipControl>();tc.Close();}
    }
   

	void  Awake (){    
      
   }
    public void UpdateEquipInfo(ClientItem itemInfo, int index,string useType="UseInBag")
    {
      // The tip object is reused, so buttons, labels and the scroll panel are set again on each
      // call. The returned tag is passed to chat by OnDisplayEquip.
      showTypes_=SetUseType(useType);
       clientItem_ = itemInfo;
       Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemInfo.reference.IconFile));
       Icon.spriteName = UIManager.GetUISprintname(itemInfo.reference.IconFile);
       // Enhancement stars are appended to the name, so an item with 3 stars shows its name
       // followed by +3.
       if (itemInfo.stars > 0)
       {
           Name.text = itemInfo.reference.Name + "+" + itemInfo.stars;
       }
       else
       {
           Name.text = itemInfo.reference.Name;
       }
       Name.color = ItemReference.GetColorByQuality(itemInfo.quality);
       CurItemIndex_ = index;
       CurItemInfo_ = itemInfo;
       Bind.text = itemInfo.IsBinded() ? ErrorCodes.GetText(ErrorCodes.EQUIP_BINDED) : ErrorCodes.GetText(ErrorCodes.EQUIP_NOT_BIND); 
       Type.text = ItemKindDisplay.GetItemKind3Name(itemInfo.reference.IK3);

       int quality = itemInfo.quality;
       if (quality < 0) { quality = 0; }
       FrameIcon.color=ItemReference. GetColorByQuality(quality);
       QualityIconEffect qualityIcon = qualityEffect.GetComponent<QualityIconEffect>();
       qualityIcon.SetQuality(quality);
       tipBaseProperty.SetEquipInfo(itemInfo);
       // Three header rows push the property block down by 20 units; two rows leave it at the
       // origin.
       if (tipBaseProperty.numProperty == 3)
       {
           PropertyContainer.transform.localPosition = new Vector3(0,-20, 0);
       }
       else
       {
           PropertyContainer.transform.localPosition = new Vector3(0, 0, 0);
       }
       
       string[] holdEffects = itemInfo.GetHoldEffectDisplay();

       string[] qualityEffects = itemInfo.GetQualityEffectDisplay();

       string[] randomEffects = itemInfo.GetRandomEffectDisplay();

       List<string> suitEffects = MainPlayer.Instance.GetSuitPropertyDisplay(itemInfo);

       string value = string.Empty;
       value += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_BASE) + "[-]\n";
       value += "[FFFFFF]";
       for (int i = 0; i < holdEffects.Length; i++)
       {
           value += "  " + holdEffects[i] + "\n";
       }
       value += "[-]\n";
      // Items whose reference is flagged isGodWeaponSton get no quality section here and an empty
      // score below.
      if(!itemInfo.reference.isGodWeaponSton){
         value += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_QUALITY)+"[-]\n";
         value += "[7D7D7D]";

       if (qualityEffects != null)
       {
           for (int i = 0; i < qualityEffects.Length; i++)
           {
               value += "  " + qualityEffects[i] + "\n";
           }
       }
       value += "[-]\n";
      }

       // The random and suit sections appear only when they have entries, and suit lines are added
       // without indent.
       if (randomEffects.Length > 0)
       {
           value += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_RANDOM) + "[-]\n";
           value += "[DB74C4]";
           for (int i = 0; i < randomEffects.Length; i++)
           {
               value += "  " + randomEffects[i] + "\n";
           }

           value += "[-]\n";
       }


       if (suitEffects.Count > 0)
       {
           value += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_SUIT) + "[-]\n";

           for (int i = 0; i < suitEffects.Count; i++)
           {
               value += suitEffects[i] + "\n";
           }
       }
       value += "\n";
       value += "[B9754B]" + ErrorCodes.GetText(ErrorCodes.EQUIP_TIP_CAPTION_COMMENT) + "[-]\n";
       value += "  " + itemInfo.reference.Comment;

       Comment.text = value;
         if(!itemInfo.reference.isGodWeaponSton){
       Score.text = string.Format(ErrorCodes.GetText(ErrorCodes.ACTIVE_FIGHT_VALUE) + ":{0}", itemInfo.GetFightValue());
       }else
       {Score.text=string.Empty;}
       UIDraggablePanel draggablePanel=DragPanel.GetComponent<UIDraggablePanel>();
       // When the panel exists, its scroll offset, position and clip rectangle are reset to fixed
       // values, so each tip opens at the same place.
       if(draggablePanel.panel){
        draggablePanel.ResetPos();
        DragPanel.transform.localPosition=new Vector3(163.75f,-151,0);
        draggablePanel.panel.clipRange=new Vector4(-8,-27.5f,380,331.2f);
       }
       
    }
    /// <summary>
    /// Stores the use type and returns a tag for chat: "e" for UseInEquip and "b" for every other
    /// type. Bag and equip modes show the buttons with matching texts, and chat, quick sell and
    /// store house hide them. An unknown type leaves the buttons as they were.
    /// </summary>
    private string SetUseType(string type)
    {
      UseType=type;

        if(type=="UseInBag")
        {
          
          if(!FuncBtns.activeSelf){ FuncBtns.SetActive(true);}
          EquipBtnSprite.text=ErrorCodes.GetText(ErrorCodes.EQUIP_TAKE_EQUIP);
          EquipTip.text = ErrorCodes.GetText(ErrorCodes.EQUIP_NOT_TAKE_EQUIP);
            return "b";
        } 
        
        if(type=="UseInEquip")
        {
          
          if(!FuncBtns.activeSelf){ FuncBtns.SetActive(true);}
          EquipBtnSprite.text=ErrorCodes.GetText(ErrorCodes.EQUIP_TAKE_DOWN);
          EquipTip.text= ErrorCodes.GetText(ErrorCodes.EQUIP_TOKEN_EQUIP);
            return "e";
        }
        
        if(type=="UseInChat")
        {
          if(FuncBtns.activeSelf){FuncBtns.SetActive(false);}
          
        } 
        
        if(type=="UseInQuickSell")
        {
          if(FuncBtns.activeSelf){FuncBtns.SetActive(false);}
         
        }
        
        if(type=="UseInStoreHouse")
        {
          if(FuncBtns.activeSelf){FuncBtns.SetActive(false);}
          
        }
         return "b";
    }

    void OnDisplayEquip()
    {
        // The tip closes even when no item was set.
        if(clientItem_!=null)
        {
        ChatUI.DisplayItemInChat(clientItem_,showTypes_,CurItemIndex_);
        }
        TipControl tc=gameObject.GetComponent<TipControl>();
        tc.Close();
    }
    public UISprite Icon;
    public UILabel Name;
    public UILabel Type;
    public UILabel Bind;
    public UISprite FrameIcon;
    public UILabel NeedLevel;
    public UILabel NeedOccupation;

    public UILabel Comment;

    public UILabel Score;


    public UILabel EquipBtnSprite;

    public GameObject FuncBtns;
    public GameObject qualityEffect;
    private ClientItem clientItem_;

    public GameObject DragPanel;
    public GameObject DragContent;
    
  public TipBaseProperty tipBaseProperty;
    
    public GameObject PropertyContainer;    
    
     private int CurItemIndex_;
    private ClientItem CurItemInfo_;
    public UILabel EquipTip;
     string showTypes_=String.Empty;
   string UseType="UseInBag";  
}
