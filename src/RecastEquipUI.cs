/*
 * Shows the equipment currently chosen in the enhancement main window so it can be recast.
 * OnEnable asks EquipEnchanceMainUI for the selection. With none, it shows the no-equipment label
 * and deactivates itself; otherwise it fills the panel through SetEquipInfo, which stores the item
 * with its type and index. OnRecast asks for confirmation, and DoRecastEquip checks bag space for
 * the recast rewards before sending the request with the stored index and type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RecastEquipUI : MonoBehaviour {
    private UnityEngine.Vector3 propertyPos;

    void Awake(){
        // The first property label's position is kept as the origin for laying out the rows in
        // SetEquipInfo.
        propertyPos = PropertyTip[0].transform.localPosition;
    }
    void  OnEnable ()   {
        EquipEnchanceMainUI equipmentUI = MainWnd.GetComponent<EquipEnchanceMainUI>();
        int _type;
        int _index;
        ClientItem _item;
        bool result = equipmentUI.GetEquipSelect(out _item, out _type, out _index);
        // With no selection the panel hides itself and the no-equipment label stays visible.
        if (!result){
            if (!NoEquipTip.gameObject.activeInHierarchy){
                 NoEquipTip.gameObject.SetActive(true);
            }

            if (gameObject.activeInHierarchy){
                gameObject.SetActive(false);
            }
            return;
        }

        if (NoEquipTip.gameObject.activeInHierarchy){
            NoEquipTip.gameObject.SetActive(false);
        }

        if (!gameObject.activeInHierarchy){
            gameObject.SetActive(true);
        }

        SetEquipInfo(_item, _type, _index);
    }

    public void SetEquipInfo(ClientItem item, int type, int index){
      cur_item=item;
      CurType_=type;
      CurIndex_=index;
      EquipIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
      EquipIcon.spriteName = UIManager.GetUISprintname(item.reference.IconFile);
      EquipName.text = item.reference.Name;
      EquipName.color=ItemReference.GetColorByQuality(item.quality);
      IconFrame.color=ItemReference. GetColorByQuality(item.quality);
      EquipType.text = ItemKindDisplay.GetItemKind3Name(item. reference.IK3);
      EnchanceLevel.text = item.stars.ToString() + "/" + item.reference.MaxStar.ToString();
      EquipHoldEffectConfig[] holdEffects =item.reference.HoldEffect;  
      // Five rows are always written, and a missing hold-effect list blanks all of them.
      if(holdEffects==null){
        for(int i=0;i<5;i++){
          PropertyTip[i].text=String.Empty;
          Property[i].text=String.Empty;
        }
      }else{
      
      int Count=holdEffects.Length;
      List<Transform> tfs=new List<Transform>();
      // Row i shows the base value GetHoldValue(quality, p1). When stars > 0 it adds the
      // enhancement bonus, computed from that same base, the star count and the effect's
      // enhancement formula parameters. Rows past the effect count are blanked, and the label
      // pairs gathered so far are laid out again after every row.
      for(int i=0;i<5;i++){
        if(i<Count){
          PropertyTip[i].text=HoldEffect.GetDisplayCaption(holdEffects[i].funcid)+"：";      
          tfs.Add(PropertyTip[i].gameObject.transform);  
          int Value=ClientItem.GetHoldValue(item.quality,holdEffects[i].p1);
          if(item.stars>0){
            int enchanceValue=HoldEffect.GetEnchanceAddValue(ClientItem.GetHoldValue(item.quality,holdEffects[i].p1),item.stars,holdEffects[i].enchanceFuncId,holdEffects[i].fp1,holdEffects[i].fp2,holdEffects[i].fp3,holdEffects[i].fp4,holdEffects[i].fp5);
            Value+=enchanceValue;
          }
          Property[i].text=Value.ToString() +"  ";   
          tfs.Add(Property[i].gameObject.transform);         
        }else{
          PropertyTip[i].text=String.Empty;
          Property[i].text=String.Empty;
        }
        UISort.Sort(tfs,2,propertyPos,96,35);
      }
      }
      
      NeedItem.text=String.Empty;
      NeedYin.text=String.Empty;
      List<ItemCheck> list=ItemReference.GetRecastEquipReward(item);
      // The first reward entry goes to NeedItem and the second to NeedYin; any further entries are
      // not shown.
      if(list.Count>=1){     
        LOG.Trace("??11111111");
        NeedItem.text=Global.item_mgr.GetReference(list[0].itemRef).Name+"x"+list[0].itemCnt;
      }
      if(list.Count>=2){
       NeedYin.text=Global.item_mgr.GetReference(list[1].itemRef).Name+"x"+list[1].itemCnt;
       LOG.Trace("??2222");
      } 
    }
    void OnRecast(){
      if(cur_item==null){
        return;
      }
      // Only items with at least one star can be recast. The confirm callback runs DoRecastEquip,
      // and cancel does nothing.
      if(cur_item.stars<=0){
        GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.ENCH_LEVEL_IS_ZERO),false,0,40,1.5f);
        return;
      }
      ModalDlg1UI.ShowDialog();
      string str=ErrorCodes.GetText(ErrorCodes.ENCH_REENCH_THE_EQUIP_DISAPPEAR);
      ModalDlg1UI.SetDlgInfo("NewMianFaceAtlas", "chongzhuzi", 90, 21, 79, str, Color.white, delegate{
          DoRecastEquip();
      },delegate{});
  
    }
    void DoRecastEquip(){
      if(cur_item!=null){
        List<ItemCheck> itemList=ItemReference.GetRecastEquipReward(cur_item);
        // The request is not sent when the bag cannot hold the reward items.
        if(!MainPlayer.Instance.HasEmptyPosInBag(itemList)){
          GameMessgeUI.ShowPrompt("背包空间不足，无法重铸！",false,0,40,1.5f);
          return;
        }
        MainPlayer.Instance.SendRecastEquip(CurIndex_,CurType_);
      }
    }

    public UISprite EquipIcon;
    public UILabel EquipName;
    public UILabel EquipType;
    public UISprite IconFrame;

    public UILabel EnchanceLevel;

    public List<UILabel>PropertyTip;
    public List<UILabel> Property;

    public UILabel NeedItem;
    public UILabel NeedYin;

    public GameObject MainWnd;
    public UILabel NoEquipTip;
    public GameObject Content;

    private ClientItem cur_item=null;
    private int CurType_;
    private int CurIndex_;

    static Action mq;
}
