/*
 * Fills an item tooltip from either a bare ItemReference or a bag ClientItem with its slot index,
 * then lays out the action buttons and handles their clicks. Both UpdateItemInfo overloads set the
 * labels, icon and quality colour, toggle UseBtn from CanUse, and then call SetUseType, which can
 * override that toggle. The price block is then moved down according to the line breaks in the
 * description, and the scroll panel is reset. The button handlers close the tip through the
 * TipControl on the same object.
 */
using UnityEngine;
public class ItemTipUI : MonoBehaviour {
    public UILabel Name;
    public UILabel Bind;
    public UILabel Type;
    public UILabel NeedLevel;
    public UILabel Func;
    public UILabel Price;
    public GameObject PriceContainer;
    public UIDraggablePanel dragPanel;
    public UILabel Count;
    public UISprite Icon;
    public UISprite FrameIcon;
    /// <summary>
    /// Bag slot index set only by the ClientItem overload; it starts at -1, and the ItemReference
    /// overload leaves it unchanged.
    /// </summary>
    private int CurItemIndex_=-1;
    /// <summary>
    /// Set only by the ClientItem overload; the UseInBag layout and the use, display, compound and
    /// exchange handlers read it.
    /// </summary>
    private ClientItem clientItem_;
    public GameObject FuncBtns;
    public GameObject UseBtn;
    public GameObject CompoundBtn;
    public GameObject BagComoundBtn;
    public UILabel BagCompoundBtnLabel;
    public GameObject BagExchangeBtn;
    /// <summary>
    /// The default mode UseInChat hides the function button row, so a reference-only tip shows no
    /// bag actions.
    /// </summary>
    public void UpdateItemInfo(ItemReference itemRef, string useType="UseInChat")
    {
        Name.text = itemRef.Name;
        Bind.text = string.Empty;
        Type.text =ItemKindDisplay.GetItemKind3Name(itemRef.IK3);
        NeedLevel.text = string.Empty;
        // Concatenating with an empty string turns the price into label text.
        Price.text = string.Empty + itemRef.SellPrice;
        Func.text =itemRef.Comment;
        Count.text = string.Empty;
        Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemRef.IconFile));
        Icon.spriteName = UIManager.GetUISprintname(itemRef.IconFile);
        int quality = itemRef.Quality;
        // A negative quality is clamped to 0 before the colour lookup, so the frame and name fall
        // back to the quality-0 colour.
        if (quality < 0)
        {
            quality = 0;
        }
        FrameIcon.color = ItemReference.GetColorByQuality(quality);
        Name.color = ItemReference.GetColorByQuality(quality);
        // The activeSelf checks skip SetActive when the button is already in the wanted state.
        if (false == itemRef.CanUse)
        {
            if (UseBtn.activeSelf)
            {
                UseBtn.SetActive(false);
            }
        }
        else
        {
            if (!UseBtn.activeSelf)
            {
                UseBtn.SetActive(true);
            }
            
        }
        // SetUseType decides the final button layout; it keeps the CanUse toggle above and may only
        // hide UseBtn.
        SetUseType(useType);
        // The price block starts at y = -186 and moves 20 units lower per line break, but never
        // sits above -260. With 2 breaks y is -226, which is clamped to -260. With 5 breaks y is
        // -286, which is kept.
        int lineBreakCount = GlobalFun.stringLineBreakCount(Func.text);
        Vector3 lPos; 
        lPos = new Vector3();
        lPos.x = PriceContainer.transform.localPosition.x;
        lPos.z = PriceContainer.transform.localPosition.z;
        lPos.y = -186 - lineBreakCount * (20);
        if (lPos.y > -260)
        {
            lPos.y = -260;
        }
        
        PriceContainer.transform.localPosition = lPos;
        // The scroll is reset only when the drag panel has a UIPanel: the content returns to the
        // origin and gets a fixed clip rectangle.
        if (dragPanel.panel)
        {
            dragPanel.ResetPos();
            dragPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
            dragPanel.panel.clipRange = new Vector4(250f, -145.9f, 500f, 284f);
        }
    }
    public void UpdateItemInfo(ClientItem itemInfo, int index,string useType="UseInBag")
    {
        // Index and item are stored first because SetUseType below and the click handlers read
        // them.
        CurItemIndex_ = index;
        clientItem_ = itemInfo;
        Name.text = itemInfo.reference.Name;
        Bind.text = itemInfo.IsBinded() ? ErrorCodes.GetText(ErrorCodes.EQUIP_BINDED) : ErrorCodes.GetText(ErrorCodes.EQUIP_NOT_BIND);
        Type.text =ItemKindDisplay.GetItemKind3Name(itemInfo.reference.IK3);
        // The quality name is wrapped in that quality's NGUI colour tag, and [-] closes the
        // colour. This uses the instance's quality, while the frame and name colours below use the
        // reference's Quality.
        NeedLevel.text = ItemReference.GetColorStrByQulity(itemInfo.quality)+ItemReference.GetColorDisplayByQuality(itemInfo.quality)+"[-]";
        Price.text = string.Empty + itemInfo.reference.SellPrice;
        Func.text = itemInfo.reference.Comment;
        Count.text = GlobalFun.CountFormat(itemInfo.count);
        Icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(itemInfo.reference.IconFile));
        Icon.spriteName = UIManager.GetUISprintname(itemInfo.reference.IconFile);
        int quality = itemInfo.reference.Quality;
        if (quality < 0)
        {
            quality = 0;
        }
        FrameIcon.color = ItemReference.GetColorByQuality(quality);
        Name.color = ItemReference.GetColorByQuality(quality);
        if (false == itemInfo.reference.CanUse)
        {
            if (UseBtn.activeSelf)
            {
                UseBtn.SetActive(false);
            }
        }
        else
        {
            if (!UseBtn.activeSelf)
            {
                UseBtn.SetActive(true);
            }
        }
        
        SetUseType(useType);
        int lineBreakCount = GlobalFun.stringLineBreakCount(Func.text);
        Vector3 lPos;
        lPos = new Vector3();
        lPos.x = PriceContainer.transform.localPosition.x;
        lPos.z = PriceContainer.transform.localPosition.z;
        lPos.y = -186 - lineBreakCount * (20);
        if (lPos.y>-260)
        {
            lPos.y = -260;
        }
        
        PriceContainer.transform.localPosition = lPos;
        if (dragPanel.panel)
        {
            dragPanel.ResetPos();
            dragPanel.transform.localPosition = new Vector3(0f, 0f, 0f);
            dragPanel.panel.clipRange = new Vector4(250f, -145.9f, 500f, 284f);
        }
    }
    void OnCloseBtnClick()
    {
        TipControl tipCom = gameObject.GetComponent<TipControl>();
        tipCom.Close();
    }
    void OnUseItemBtnClick()
    {
        // BagUseItem returns an error code. The prompt helper is called for every result, but the
        // tip closes only on ErrorCodes.NONE.
        int nerr=MainPlayer.Instance.BagUseItem(CurItemIndex_);
        GameMessgeUI.ShowItemUseFailPrompt(nerr, clientItem_);
        if (ErrorCodes.NONE == nerr)
        {
            TipControl tipCom = gameObject.GetComponent<TipControl>();
            tipCom.Close();
        }
        // While the wing-improve novice guide action is pending, the player UI and the tip close
        // and the guide action resets to -1, whatever the use result was.
        if (NoviceGuideUI.IsDoNoviceGuideAction((int)NoviceGuideType.WingImprove))
        {
            if (MainPlayerUI.instance_)
            {
                MainPlayerUI.instance_.Close();
            }
            TipControl tipCom = gameObject.GetComponent<TipControl>();
            tipCom.Close();
            NoviceGuideUI.SetNoviceAction(-1);
        }
    }
    /// <summary>
    /// Resets every other button to its default (UseBtn keeps the CanUse state its caller set), then
    /// applies the layout for the given mode. An unknown mode string leaves the defaults in place.
    /// </summary>
    private void SetUseType(string type)
    {
        if (CompoundBtn.activeSelf)
        {
            CompoundBtn.SetActive(false);
        } 
        BagComoundBtn.SetActive(false);
        BagExchangeBtn.SetActive(false);
        if (type == "UseInBag")
        {
            if (!FuncBtns.activeSelf)
            {
                FuncBtns.SetActive(true);
            }
            // For IK_MMEVIL items, compound is checked before decompound. Either one replaces
            // UseBtn with the bag compound button and sets the tab that CompoundUI opens on.
            if (clientItem_.reference.IK2 ==(int)eItemKind.IK_MMEVIL)
            {
                if (MainPlayer.Instance.CanCompound(clientItem_))
                {
                    BagCompoundBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMPOUND_COMPOUND_LABEL_TEXT);
                    BagComoundBtn.SetActive(true);
                    UseBtn.SetActive(false);
                    CompoundUI.defaultTab = "compound";
                }
                else if (MainPlayer.Instance.CanDeCompound(clientItem_))
                {
                    BagCompoundBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMPOUND_DECOMPOUND_LABEL_TEXT);
                    BagComoundBtn.SetActive(true);
                    UseBtn.SetActive(false);
  
                    CompoundUI.defaultTab = "decompound";
                }
            }
            // Equipment-compose items also get the bag compound button with the compound label,
            // but CompoundUI.defaultTab is left unchanged.
            if (clientItem_.reference.IK3 == (int)eItemKind.IK3_EQUIP_COMPOSE)
            {

                BagCompoundBtnLabel.text = ErrorCodes.GetText(ErrorCodes.COMPOUND_COMPOUND_LABEL_TEXT);
                BagComoundBtn.SetActive(true);
                UseBtn.SetActive(false);
                
            }
            // Soul-exchange items show the exchange button, and the function row is hidden.
            if (clientItem_.reference.IK3 == (int)eItemKind.IK3_EXCHANGE_SOULS)
            {
                BagExchangeBtn.SetActive(true);
                FuncBtns.SetActive(false);
            }
        }
        else if (type == "UseInChat")
        {
            // Chat, quick-sell and storehouse modes all do the same thing: they only hide the
            // function row.
            if (FuncBtns.activeSelf)
            {
                FuncBtns.SetActive(false);
            }
        }
        else if (type == "Compound")
        {
            // Compound mode shows the standalone compound button instead of the function row.
            CompoundBtn.SetActive(true);
            if (FuncBtns.activeSelf)
            {
                FuncBtns.SetActive(false);
            }
        }
        else if (type == "UseInQuickSell")
        {
            if (FuncBtns.activeSelf)
            {
                FuncBtns.SetActive(false);
            }
        }
        else if (type == "UseInStoreHouse")
        {
            if (FuncBtns.activeSelf)
            {
                FuncBtns.SetActive(false);
            }
        }
    }
    void OnDisplayItem()
    {
        // A chat link is posted only when a bag item is stored; the tip closes either way.
        if (null != clientItem_)
        {
            ChatUI.DisplayItemInChat(clientItem_,"b",CurItemIndex_);
        }
        TipControl tipCom = gameObject.GetComponent<TipControl>();
        tipCom.Close();
    }
    void OnCompoundBtClick()
    {
        // Hands the whole stack count to CompoundUI, then closes the tip.
        CompoundUI.SetItemToCompound(clientItem_,clientItem_.count);
        OnCloseBtnClick();
    }
    void OnBagCompoundClick()
    {
        // The tip closes first. The two kind checks are independent, so each one that matches
        // opens its own window.
        OnCloseBtnClick();
        if (clientItem_.reference.IK2 == (int)eItemKind.IK_MMEVIL)
        {
            CompoundUI.OpenWnd();
        }
        if (clientItem_.reference.IK3 == (int)eItemKind.IK3_EQUIP_COMPOSE)
        {
            EquipComposeUI.OpenEquipComposeUI();
        }
    }
    void OnBagExchangeBtnClick()
    {
        OnCloseBtnClick();
        // The soul menu is set before OpenSoulUI so the window opens on SoulPreview.
        SoulUI.sm = SoulUI.SoulMenu.SoulPreview;
        SoulUI.OpenSoulUI();
    }
}
