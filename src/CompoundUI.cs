/*
 * Runs the compound/decompound window. A grid of CompoundItem slots lists the player's bag items
 * whose reference IK2 is 4, and picking one fills either the compound panel or the decompound
 * panel with the item, the conversion rate and the expected result. The live instance is kept in a
 * static field, so slots and the input tip reach it through static methods. A click goes through
 * ShowInputTip and CheckOperate to the quantity input, whose PutClick feeds SetItemToCompound; a
 * double click feeds SetItemToCompound directly with the full stack. The compound or decompound
 * button then sends inputNum with productRefid_ to the server.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompoundUI : MonoBehaviour {

	private const int PAGE_MAX_COUNT = 16;

	public PageUIGrid pageUIGrid;

	public UICheckbox compound_checkBt_;
	public UICheckbox decompound_checkBt_;

	public UILabel compd_name_Label_;
	public UISprite compd_item_Icon_;
	public UILabel compd_item_Number_;
	public UILabel compd_conver_Rate_;
	public UILabel compd_get_Name_;
	public UILabel compd_get_Number_;
	public UISprite compd_get_Icon_;

	public UILabel decompd_name_Label_;
	public UISprite decompd_item_Icon_;
	public UILabel decompd_item_Number_;
	public UILabel decompd_conver_Rate_;
	public UILabel decompd_get_Name_;
	public UILabel decompd_get_Number_;
	public UISprite decompd_get_Icon_;

	public UIPageScrollPanel pageScrollPanel_;
	public ChatPageIndexItem[] selectItem_;
	public CompoundItem compd_ItemObj_;
	public UIGrid propGrid_;

	/// <summary>
	/// Item currently shown in a panel or awaiting the quantity input; both clear methods reset it
	/// to null.
	/// </summary>
	private ClientItem clientItem_;

	/// <summary>
	/// Index of the next free slot while LoadBagItem or InsertItemtoBag fill the grid; after a load
	/// it equals the number of slots in use.
	/// </summary>
	private int ItemNumbers_ = 1;
	private List<CompoundItem> bagList_ = new List<CompoundItem>();
	/// <summary>
	/// Product reference of the current item; -1 means nothing is pending and makes both send
	/// buttons do nothing.
	/// </summary>
	private int productRefid_ = -1;

    /// <summary>
    /// The one slot whose check mark is showing, kept so the next press can uncheck it.
    /// </summary>
    private CompoundItem RadioItem = null;

	private static CompoundUI instance_;

    public UILabel compound_Label_;
    public UILabel deCompound_Label_;

	//屏幕输入弹出框
	public CompoundInputTip compoundInputTip;
	/// <summary>
	/// Quantity shown in the panels and sent with the request; set by SetItemToCompound and
	/// PutClick.
	/// </summary>
	private int inputNum;
    public GameObject btnPageLeft;
    public GameObject btnPageRight;
    /// <summary>
    /// Read by CheckSelect on Awake and on each OnEnable to choose the starting tab; the open
    /// methods set it before showing the window, and it stays set for later openings.
    /// </summary>
    public static string defaultTab = TAB_COMPOUND;

    public enum CompoundType{
		None = 0,
		Compound,
		DeCompound,
	}

	/// <summary>
	/// Decides which panel SetItemToCompound fills and which send button may act; stays None until
	/// a tab is chosen.
	/// </summary>
	private CompoundType compoundType_ = CompoundType.None;

	/// <summary>
	/// True only after a panel was filled with a quantity that meets its minimum; the send buttons
	/// check it.
	/// </summary>
	private bool IsEnough_ = false;

	/// <summary>
	/// The static instance is set first because slot handlers reach the window only through the
	/// static methods.
	/// </summary>
	void Awake(){
		instance_ = this;
		Init();
	    CheckSelect();
	}

	void OnEnable() {
		compoundInputTip.Close();
		// Handlers added here are removed in OnDisable, so each enable pairs with one disable.
		pageScrollPanel_.OnPageIndexChange += OnPageIndexChanges;
		MainPlayer.BagItemChanged += OnBagChange;
		if(instance_ != null)
		{
			LoadBagItem();
            CheckSelect();
		}
	}

    void CheckSelect(){
        // Any other tab value leaves the current mode and check boxes as they are.
        switch (CompoundUI.defaultTab)
        {
            case CompoundUI.TAB_COMPOUND:
                this.compoundType_ = CompoundType.Compound;
                this.compound_checkBt_.startsChecked = true;
                this.compound_checkBt_.isChecked = true;
                break;
            case CompoundUI.TAB_DECOMPOUND:
                this.compoundType_ = CompoundType.DeCompound;
                this.decompound_checkBt_.startsChecked = true;
                this.decompound_checkBt_.isChecked = true;
                break;
        }
    }

	void OnDisable() {
        if (instance_ != null)
        {
            // Clearing the mode, product and both panels means a reopened window starts with
            // nothing pending.
            this.compoundType_ = CompoundType.None;
            this.productRefid_ = -1;
            this.ClearAll();
            pageScrollPanel_.OnPageIndexChange -= OnPageIndexChanges;
            MainPlayer.BagItemChanged -= OnBagChange;
        }
	}
	private void Init(){
		InitBag();
	}

	private void InitBag(){
		// The 64 slots are built once here; later loads only refill them.
		int count = 64;
		for(int i = 0; i < count; i++){
			CompoundItem item = CopyInstantiateObj(i);
			pageUIGrid.AddChild(item.transform);
		}
		pageUIGrid.repositionNow = true;
	}

	private void LoadBagItem(){
		ClientItem[] itemList = MainPlayer.Instance.Bag;
        // Every slot is emptied first, so items that have left the bag do not linger.
        ClearItemBag();
		ItemNumbers_ = 0;
		Debug.Log("Items.Length = " + itemList.Length);
		for (int i = 0; i < itemList.Length; i ++){
			if (itemList[i] != null){
				Debug.Log("ItemNumbers_ = " + ItemNumbers_ + ", IK2="+itemList[i].reference.IK2);
				// Only IK2 equal to 4 is listed, packed from slot 0 without gaps. Example: bag
				// [A(IK2 4), null, B(IK2 2), C(IK2 4)] puts A in slot 0 and C in slot 1.
				if (itemList[i].reference.IK2 == 4){
					bagList_[ItemNumbers_++].SetCompoundItem(itemList[i]);
				}
			}
		}

	}

	private void InsertItemtoBag(ClientItem item){
		foreach(CompoundItem ci in bagList_){
			// Finds the first free slot by its BagIndex rather than its list position, then
			// advances the counter.
			if(ci.BagIndex == ItemNumbers_){
				ci.SetCompoundItem(item);
				ItemNumbers_++;
				break;
			}
		}
	}

    private void ClearItemBag()
    {
        foreach (CompoundItem ci in bagList_)
        {
            ci.SetCompoundItem(null);
        }
    }

	/// <summary>
	/// Clones the template slot under the same parent, restores its local scale after reparenting,
	/// numbers it with its grid index and records it in bagList_.
	/// </summary>
	private CompoundItem CopyInstantiateObj(int index){
		CompoundItem ci = Instantiate(compd_ItemObj_) as CompoundItem;
		ci.gameObject.SetActive(true);
		ci.transform.parent = this.compd_ItemObj_.transform.parent;
		ci.transform.localScale = this.compd_ItemObj_.transform.localScale;
        ci.BagIndex = index;
		bagList_.Add(ci);
		return ci;
	}

	private void OnPageIndexChanges(int index){
		// Exactly one page marker ends up selected: the one whose position equals the new page
		// index.
		for (int i = 0; i < selectItem_.Length; i++){
			if (i == index){
				selectItem_[i].Selected = true;
			}else{
				selectItem_[i].Selected = false;
			}
		}
        if (pageScrollPanel_.isFirstPage)
        {
            btnPageLeft.SetActive(false);
        }
        else
        {
            btnPageLeft.SetActive(true);
        }

        if (pageScrollPanel_.isLastPage)
        {
            btnPageRight.SetActive(false);
        }
        else
        {
            btnPageRight.SetActive(true);
        }
	}

	//当使用道具数量改变时
	private void OnBagChange(int index, ClientItem item){
		// The changed index and item are ignored; the whole list is rebuilt from the bag.
		ItemNumbers_ = 1;
		LoadBagItem();
	}

	public void CompoundItem(ClientItem item){
		SetCompoundItemContent(item);
	}

	private void SetCompoundItemContent(ClientItem item){
		int p2 = 0;
		int requireCount = 0;
		IsEnough_ = false;

		clientItem_ = item;
		// productRefid_ and clientItem_ are stored before validation, so a failed lookup still
		// leaves them set while IsEnough_ stays false.
		int productRef = Global.product_mgr.GetProductReferenceIdByItemID(item.reference.ID);
		productRefid_ = productRef;
		ProductReference pd = Global.product_mgr.GetReference(productRefid_);
		if (pd != null){
			if (pd.IsCompound){
				MaterialListConfig[] ml = pd.MaterialList;
				MaterialListConfig[] ip = pd.ProductItemRef;
				if (ml != null && ip != null){
					// p2 is the number of inputs per output, taken from the first material entry.
					// Example: p2 = 3 and inputNum = 10 show 10, a rate of 3:1 and 3 results
					// (integer 10/3); inputNum = 2 shows a red 2 and 0 results.
					p2 = ml[0].p2;
					requireCount = inputNum;

					if (!compd_item_Icon_.gameObject.activeInHierarchy){
						this.compd_item_Icon_.gameObject.SetActive(true);
					}

					this.compd_item_Icon_.atlas = 
						UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
					this.compd_item_Icon_.spriteName = 
						UIManager.GetUISprintname(item.reference.IconFile);
					this.compd_name_Label_.text = item.reference.Name;
					// The [ff0000]…[-] pair is NGUI colour markup that paints the number red when
					// it is below one batch.
					this.compd_item_Number_.text = requireCount >= p2 ? requireCount.ToString(): 
						string.Format("[ff0000]{0}[-]", requireCount);
					this.compd_conver_Rate_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PRODUCT_CONVERT_RATE) + " {0}:1", p2);

					
					ItemReference ir = Global.item_mgr.GetReference(ip[0].p1);
					if(ir != null){
						if (!this.compd_get_Icon_.gameObject.activeInHierarchy){
							this.compd_get_Icon_.gameObject.SetActive(true);
						}
						this.compd_get_Icon_.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(ir.IconFile));
						this.compd_get_Icon_.spriteName = UIManager.GetUISprintname(ir.IconFile);
						this.compd_get_Name_.text = ir.Name;
						this.compd_get_Number_.text = (requireCount/p2).ToString();
					}
					// Compound mode and the enough flag are set only on this success path; each
					// failure path shows the same prompt and leaves IsEnough_ false.
					IsEnough_ = requireCount >= p2;
					compoundType_ = CompoundType.Compound;
				}else{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_COMPOUND_NOT), false, 0, 40, 1.5f);
				}
			}else{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_COMPOUND_NOT), false, 0, 40, 1.5f);
			}
		}else{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_COMPOUND_NOT), false, 0, 40, 1.5f);
		}	
	}

	private void OnCompoundBtClick(){
		//发送请求合成物品的消息
		if(clientItem_ != null){
			// Sending needs an item, enough quantity, compound mode and a product id; clearing
			// afterwards also drops the item and the id. With enough quantity but another mode,
			// nothing happens and no prompt is shown.
			if(IsEnough_){
				if (compoundType_ == CompoundType.Compound && productRefid_ != -1){
					using (MsgPacket.CompoundMessage msg = new MsgPacket.CompoundMessage())
					{
						msg.SetCompoundData(Proto.Product.ItemCompound.Type.Compound, productRefid_, inputNum);
						msg.Send();
					}
					//重置
					CompoundClear();
				}
			}else{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_MATERIA_NOT_ENOUGH), false, 0, 40, 1.5f);
			}
		}else{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_COMPOUND_NEED), false, 0, 40, 1.5f);
		}
	}

	public void DeCompoundItem(ClientItem item){
		SetDeCompoundItemContent(item);
	}

	private void SetDeCompoundItemContent(ClientItem item){
		int p2 = 0;
		IsEnough_ = false;


		clientItem_ = item;
		int productRef = Global.product_mgr.GetProductReferenceIdByItemID(item.reference.ID);
		productRefid_ = productRef;

		ProductReference pd = Global.product_mgr.GetReference(productRefid_);
		if (pd != null){
			if (pd.IsCompound){
				// Decompound uses the first DecompoundRef entry: p1 is the resulting item and p2
				// how many each input yields. Example: p2 = 4 and inputNum = 3 show a rate of 1:4
				// and 12 results.
				MaterialListConfig[] ml = pd.DecompoundRef;
				if (ml != null){
					int requireCount = inputNum;

					if (!decompd_item_Icon_.gameObject.activeInHierarchy){
						this.decompd_item_Icon_.gameObject.SetActive(true);
					}

					this.decompd_item_Icon_.atlas = 
						UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
					this.decompd_item_Icon_.spriteName = 
						UIManager.GetUISprintname(item.reference.IconFile);
					this.decompd_name_Label_.text = item.reference.Name;
					this.decompd_item_Number_.text = requireCount.ToString();

					p2 = ml[0].p2;
					this.decompd_conver_Rate_.text = string.Format(ErrorCodes.GetText(ErrorCodes.PRODUCT_CONVERT_RATE) + "1:{0}", p2);


					ItemReference ir = Global.item_mgr.GetReference(ml[0].p1);
					if(ir != null){
						if (!this.decompd_get_Icon_.gameObject.activeInHierarchy){
							this.decompd_get_Icon_.gameObject.SetActive(true);
						}
						this.decompd_get_Icon_.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(ir.IconFile));
						this.decompd_get_Icon_.spriteName = UIManager.GetUISprintname(ir.IconFile);
						this.decompd_get_Name_.text = ir.Name;
						this.decompd_get_Number_.text = (requireCount*p2).ToString();
					}
					// Any quantity of one or more is enough to decompound.
					IsEnough_ = requireCount >= 1;
					compoundType_ = CompoundType.DeCompound;
				}else{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_DECOMPOUND_NOT), false, 0, 40, 1.5f);
				}
			}else{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_DECOMPOUND_NOT), false, 0, 40, 1.5f);
			}
		}else{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_DECOMPOUND_NOT), false, 0, 40, 1.5f);
		}
	}

	private void OnDeCompoundBtClick(){
		//发送请求分解物品的消息
		if(clientItem_ != null){
			// Unlike compounding, a failed condition here shows no prompt.
			if (compoundType_ == CompoundType.DeCompound && productRefid_ != -1 && IsEnough_){
				using (MsgPacket.CompoundMessage msg = new MsgPacket.CompoundMessage())
				{
					msg.SetCompoundData(Proto.Product.ItemCompound.Type.DeCompound, productRefid_, inputNum);
					msg.Send();
				}
				DecompoundClear();
			}
		}else{
			//显示需要合成或者分解物品
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_DECOMPOUND_NEED), false, 0, 40, 1.5f);
		}
	}

	/// <summary>
	/// Static entry used by slots and the input tip. A null item or zero count clears both panels;
	/// otherwise the count is stored first because the fill methods read inputNum, and in mode None
	/// nothing is shown.
	/// </summary>
	public static void SetItemToCompound(ClientItem item, int count){
		if(item == null || count == 0){
            instance_.inputNum = 0;
            instance_.ClearAll();
            return;
		}
		instance_.inputNum = count;
		switch(instance_.compoundType_){
			case CompoundType.Compound:
				instance_.CompoundItem(item);
				break;

			case CompoundType.DeCompound:
				instance_.DeCompoundItem(item);
				break;

            default:
                break;
		}
	}

	public void ClearAll(){
		CompoundClear();
		DecompoundClear();
	}

	/// <summary>
	/// Both clear methods also reset productRefid_ and clientItem_, so clearing either panel
	/// cancels a pending operation.
	/// </summary>
	private void CompoundClear(){
		this.compd_item_Icon_.gameObject.SetActive(false);
		this.compd_name_Label_.text = string.Empty;
		this.compd_item_Number_.text = string.Format("0");
		this.compd_conver_Rate_.text = ErrorCodes.GetText(ErrorCodes.PRODUCT_CONVERT_RATE) + "0:0";
		this.compd_get_Icon_.gameObject.SetActive(false);
		this.compd_get_Name_.text = string.Empty;
		this.compd_get_Number_.text = string.Format("0");

		productRefid_ = -1;
		clientItem_ = null;
	}

	private void DecompoundClear(){
		this.decompd_item_Icon_.gameObject.SetActive(false);
		this.decompd_name_Label_.text = string.Empty;
		this.decompd_item_Number_.text = string.Format("0");
		this.decompd_conver_Rate_.text = ErrorCodes.GetText(ErrorCodes.PRODUCT_CONVERT_RATE) + "0:0";
		this.decompd_get_Icon_.gameObject.SetActive(false);
		this.decompd_get_Name_.text = string.Empty;
		this.decompd_get_Number_.text = string.Format("0");

		productRefid_ = -1;
		clientItem_ = null;
	}

	/// <summary>
	/// Sums the counts of every bag stack with the given refid, skipping null entries; returns 0
	/// when none match.
	/// </summary>
	private int GetItemCountBytRefid(int refid){
		int Count = 0;
		ClientItem[] itemList = MainPlayer.Instance.Bag;
		foreach(ClientItem ci in itemList){
			if(ci != null && ci.refid == refid){
				Count += ci.count;
			}
		}

		return Count;
	}

	/// <summary>
	/// Switching tabs highlights the chosen label, dims the other and clears the other panel, which
	/// also drops the selected item.
	/// </summary>
	private void OnSelectDeCompound(){
		compoundType_ = CompoundType.DeCompound;
		compound_Label_.color = new Color (0.7764706f, 0.69411767f, 0.52156866f);
		deCompound_Label_.color = new Color (1f, 0.8509804f, 0.2627451f);
		CompoundClear();
	}

	private void OnSelectCompound(){
		compoundType_ = CompoundType.Compound;
		deCompound_Label_.color = new Color (0.7764706f, 0.69411767f, 0.52156866f);
		compound_Label_.color = new Color (1f, 0.8509804f, 0.2627451f);
		DecompoundClear();
	}
		
	public const string TAB_COMPOUND = "compound";
	public const string TAB_DECOMPOUND = "decompound";

	/// <summary>
	/// Opens the window without touching defaultTab, so the tab used last time is selected again.
	/// </summary>
	public static GameObject OpenWnd() {
        return WindowControl.ShowWindowWithCheckCoExist(57,true,false,true);
	}

	public static GameObject OpenCompoundWnd() {
		defaultTab = TAB_COMPOUND;
		return WindowControl.ShowWindowWithCheckCoExist(57,true,false,true);
	}

	public static GameObject OpenDeCompoundWnd() {
		defaultTab = TAB_DECOMPOUND;

		return WindowControl.ShowWindowWithCheckCoExist(57,true,false,true);
	}

	public static void ShowItemTips(ClientItem items){
	
        if (items == null)
        {
        return;
        }
        // IK1 equal to 1 gets a plain item tip; anything else is shown as equipment, compared with
        // an equipped item of the same IK3 when the player has one. Either tip is placed at the
        // mouse position.
        if (items.reference.IK1 == 1)
        {
            GameObject go = MianFaceUI.ShowItemTip();
            ItemTipUI iui = go.GetComponent<ItemTipUI>();
            iui.UpdateItemInfo(items, 0, "Compound");

            TipControl tc = go.GetComponent<TipControl>();
            tc.SetTipPos(Input.mousePosition);
        }
        else
        {
            ClientItem ce = MainPlayer.Instance.GetEquipByIK3FromEquips(items.reference.IK3);
            GameObject goEquip;
            if (ce != null)
            {
                goEquip = MianFaceUI.ShowCompareEquipTip();
                CompareEquipTipUI cti = goEquip.GetComponent<CompareEquipTipUI>();
                cti.UpdateEquipsInfo(items, ce, 0, "UseInChat");
            }
            else
            {
                goEquip = MianFaceUI.ShowEquipTip();
                EquipTipUI eti = goEquip.GetComponent<EquipTipUI>();
                eti.UpdateEquipInfo(items, 0, "UseInChat");
            }

            TipControl tc = goEquip.GetComponent<TipControl>();
            tc.SetTipPos(Input.mousePosition);
        }
	}

	/// <summary>
	/// Records the slot as the only selection and shows its check mark; null is ignored.
	/// </summary>
	public static void SelectItem(CompoundItem ci){
		if(ci != null){
            instance_.RadioItem = ci;
			ci.SelectIt();
		}
	
	}

	public static void UnSelectItem(){
		// Does nothing when no slot is selected.
		if(instance_.RadioItem != null){
			instance_.RadioItem.UnSelect();
            instance_.RadioItem = null;
		}
	}

	private bool CheckOperate(){
		// Needs clientItem_ set beforehand, as ShowInputTip does. Checks the item's product
		// reference against the current mode and shows the matching prompt on failure; with mode
		// None it returns true.
		int productRef = Global.product_mgr.GetProductReferenceIdByItemID(clientItem_.reference.ID);
		productRefid_ = productRef;
		ProductReference pd = Global.product_mgr.GetReference(productRefid_);
		if (compoundType_ == CompoundType.Compound){
			if (pd != null){
				if (!pd.IsCompound){
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_COMPOUND_NOT), false, 0, 40, 1.5f);
					return false;
				}else{
					MaterialListConfig[] ml = pd.MaterialList;
					MaterialListConfig[] ip = pd.ProductItemRef;
					if (ml == null || ip == null){
						GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_COMPOUND_NOT), false, 0, 40, 1.5f);
						return false;
					}
				}
			}else{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_COMPOUND_NOT), false, 0, 40, 1.5f);
				return false;
			}
		}else if(compoundType_ == CompoundType.DeCompound){
			if (pd != null){
				if (!pd.IsCompound){
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_DECOMPOUND_NOT), false, 0, 40, 1.5f);
					return false;
				}else{
					MaterialListConfig[] ml = pd.DecompoundRef;

					if (ml == null){
						GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_DECOMPOUND_NOT), false, 0, 40, 1.5f);
						return false;
					}
				}
			}else{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.PRODUCT_DECOMPOUND_NOT), false, 0, 40, 1.5f);
				return false;
			}
		}
		return true;
	}


	//打开数量input框
	public static void ShowInputTip(ClientItem item){
        if (item == null)
        {
            return;
        }
        // Stored before CheckOperate because CheckOperate reads clientItem_.
        instance_.clientItem_ = item;
        if (instance_.CheckOperate())
        {
            instance_.compoundInputTip.Show(item);
        }
    }

    void PutClick()
    {
        // Takes the item and typed quantity from the input tip and routes them through
        // SetItemToCompound, so a zero quantity clears both panels.
        ClientItem item = compoundInputTip.clientItem;
        this.inputNum = compoundInputTip.InputNum;
        Debug.Log("PutClick: inputNum="+inputNum+ ", ID=" + item.reference.ID);

        SetItemToCompound(item, this.inputNum);
    }
}
