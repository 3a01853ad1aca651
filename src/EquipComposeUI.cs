/*
 * Lists equipment the player can upgrade by composing, one row per eligible item, and sends the
 * compose request. EquipComposeUI rebuilds the rows from ItemReference's composable list on each
 * enable and after each success effect, filters them in TryAddItem, sorts them with
 * ComposeItemComparer and stacks them vertically. Each EquipComposeItem checks whether the
 * equipment is in the bag and enough material is held, colouring names and guarding the request. A
 * compose event plays an effect over the matching row and refreshes the list one second later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class EquipComposeItem : MonoBehaviour
{
	public UISprite costItemIcon;
	public UILabel  costItemName;
	public UISprite equipIcon;
	public UILabel  equipName;
	public UISprite composeEquipIcon;
	public UILabel  composeEquipName;
	
	/// <summary>
	/// SetInfo passes both to GetItemPosByRef by ref; IsCanCompose, the click tip and the compose
	/// request treat -1 in either as the equipment not being held.
	/// </summary>
	int itemType = -1;
	int itemPos = -1;
	private int needItemId;
	private int needItemCount;
	private ItemReference composeEquipRef;
	private ItemReference costItemRef;
	private ItemReference equipRef;
	public ItemReference GetComposeRef() {return composeEquipRef;}
	public Vector3 GetEffectWorldPos() { return composeEquipIcon.gameObject.transform.position;}
	/// <summary>
	/// Fills equipment, cost item and compose result in that order; a missing reference returns
	/// early and leaves the later parts and stored cost unset.
	/// </summary>
	public void SetInfo(int equipId, int costItemId, int needCount)
	{
		equipRef = Global.item_mgr.GetReference(equipId);
		if (equipRef == null)
			return;
		equipIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(equipRef.IconFile));
		equipIcon.spriteName = UIManager.GetUISprintname(equipRef.IconFile);
		if (MainPlayer.Instance.GetItemPosByRef(equipId, ref itemType, ref itemPos))
		{
			// NGUI colour tags: green ×1 when the equipment is held, red ×0 when not.
			equipName.text = "[00FF00]" + equipRef.Name + "×1[-]";
		}
		else
		{
			equipName.text = "[FF0000]" + equipRef.Name + "×0[-]";
		}
		costItemRef = Global.item_mgr.GetReference(costItemId);
		if (costItemRef == null)
			return;
		int curHaveCount = MainPlayer.Instance.BagGetItemCountsByRef(costItemId);
		costItemIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(costItemRef.IconFile));
		costItemIcon.spriteName = UIManager.GetUISprintname(costItemRef.IconFile);
		// The cost name turns red when fewer are held than needed, e.g. 3 held against 5 needed.
		if (curHaveCount < needCount)
		{
			costItemName.text = "[FF0000]" + costItemRef.Name + "×" + needCount + "[-]";
		}
		else
		{
			costItemName.text = "[00FF00]" + costItemRef.Name + "×" + needCount + "[-]";
		}
		composeEquipRef = Global.item_mgr.GetReference(equipRef.ComposeEquipId);
		if (composeEquipRef == null)
			return;
		composeEquipIcon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(composeEquipRef.IconFile));
		composeEquipIcon.spriteName = UIManager.GetUISprintname(composeEquipRef.IconFile);
		composeEquipName.text = composeEquipRef.Name;
		needItemId = costItemId;
		needItemCount = needCount;
	}
	
	private void OnEquipCompose()
	{
		// Checks run in order, equipment held and then material; lacking material prompts,
		// requests shop data and sets the shop tab to honor without sending.
		if (itemType == -1 || itemPos == -1)
		{
			GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.EQUIP_COMPOSE_NEED_EQUIP), ItemKindDisplay.GetItemKind3Name(equipRef.IK3)), false);
			return;
		}
		if(!MainPlayer.Instance.CheckItemEnoughNormal(needItemId, needItemCount))
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.PRODUCT_MATERIA_NOT_ENOUGH, false);
			MianFaceUI.ReqShopData();
			ShopUI.currentTab = "honor";
			return;
		}
		using (MsgPacket.EquipComposeRequest mp = new MsgPacket.EquipComposeRequest())
		{
			mp.SetEquip(itemPos, itemType);
			mp.Send();
		}
	}

	public void OnItemClick()
	{
		MianFaceUI.ShowTip((int)costItemRef.ID,1,Input.mousePosition);
	}
	
	public void OnEquipClick()
	{
		// Without a located item the tip shows the reference; otherwise it shows the actual bag
		// item.
		if (itemType == -1 || itemPos == -1)
		{
			MianFaceUI.ShowTip((int)equipRef.ID,1,Input.mousePosition);
		}
		else
		{
			ClientItem item = MainPlayer.Instance.BagGetByIndex(itemPos, itemType);
			if (item == null)
				return;
			MianFaceUI.ShowTip(item, 1, Input.mousePosition);
		}
	}
	
	public void OnCompseEquipClick()
	{
		MianFaceUI.ShowTip((int)composeEquipRef.ID,1,Input.mousePosition);
	}

	public bool IsCanCompose()
	{
		return (itemType != -1 && itemPos != -1);
	}

	public bool MetrialisEnough()
	{
		return MainPlayer.Instance.CheckItemEnoughNormal(needItemId, needItemCount);
	}
}

class EquipComposeUI : MonoBehaviour
{
	
	/// <summary>
	/// Orders rows in groups: equipment held with material enough first, then exactly one of the
	/// two, then neither. Inside the middle group, rows with the equipment held come before rows
	/// with only material. Each call queries the bag again through MetrialisEnough.
	/// </summary>
	class ComposeItemComparer : IComparer<EquipComposeItem>
	{
		public int Compare(EquipComposeItem x, EquipComposeItem y)
		{
			if (x.IsCanCompose() && x.MetrialisEnough() &&
			    (!y.IsCanCompose() || !y.MetrialisEnough()))
				return -1;
			if (y.IsCanCompose() && y.MetrialisEnough() &&
			    (!x.IsCanCompose() || !x.MetrialisEnough()))
				return 1;
			// (a && b) != (a || b) is true exactly when one of the two holds.
			if ((x.IsCanCompose() && x.MetrialisEnough()) != (x.IsCanCompose() || x.MetrialisEnough()) &&
			    (!y.IsCanCompose() && !y.MetrialisEnough()))
				return -1;
			if ((y.IsCanCompose() && y.MetrialisEnough()) != (y.IsCanCompose() || y.MetrialisEnough()) && 
			    (!x.IsCanCompose() && !x.MetrialisEnough()))
				return 1;
			if ((x.IsCanCompose() && x.MetrialisEnough()) != (x.IsCanCompose() || x.MetrialisEnough()) &&
			    (y.IsCanCompose() && y.MetrialisEnough()) != (y.IsCanCompose() || y.MetrialisEnough()))
			{
				if (x.IsCanCompose() && !y.IsCanCompose())
					return -1;
				if (x.IsCanCompose() == y.IsCanCompose())
					return 0;
				return 1;
			}
			// Rows in the same group compare equal, and List.Sort is not stable, so their order
			// may change between rebuilds.
			return 0;
		}
	}

	public GameObject listObj;
	public GameObject ItemTemplate;
	public Camera camer;

	private UIPageScrollPanel ScrollPanel_;
	public int ListItemHeight;
	private List<EquipComposeItem> items = new List<EquipComposeItem>();
	
	public UITexture GuiBg;
	
	public GameObject SuccessEffectParent;
	private ClientItem successItem;
	private GameObject successEffect;

	public void Awake () 
	{
		// The background loads asynchronously; GuiBg is shown only once it arrives.
		XYSingleAssetLoader.AsyncLoad("res/gui/bg_taozhuanghecheng.tex", OnFixtureBgLoaded, null);
	}
	
	void OnFixtureBgLoaded(System.Object context, UnityEngine.Object res)
	{
		GuiBg.mainTexture = res as Texture;
		GuiBg.gameObject.SetActive(true);
	}

	public static void OpenEquipComposeUI()
	{
		WindowControl.ShowWindowWithCheckCoExist(129, true, true, true);
	}
	
	void OnEnable()
	{
		InitComposeItems();
		// Subscribed on enable and removed on disable, so a hidden window ignores compose events.
		MainPlayer.OnEquipComposeEvent += OnComposeEvent;
		MainPlayer.BagItemChanged += OnItemChange;
	}
	
	void OnDisable()
	{
		MainPlayer.OnEquipComposeEvent -= OnComposeEvent;
		MainPlayer.BagItemChanged -= OnItemChange;
	}
	
	void OnItemChange(int index,ClientItem itemInf)
	{
	}
		
	private void OnComposeEvent(ClientItem iteminfo, int bagType, int itemPos)
	{

		PlayerItemEffect(iteminfo);
		GameMessgeUI.ShowPrompt(ErrorCodes.EQUIP_COMPOSE_SUCCESS, false);
	}
	
	void PlayerItemEffect(ClientItem iteminfo)
	{
		// Stored first so DoPlaySuccessEffect, run now or after the first load, knows which row to
		// mark; the loaded effect object is reused afterwards.
		successItem = iteminfo;
		if (successEffect != null)
		{
			DoPlaySuccessEffect();
		}
		else
		{
			XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_031.go", OnSuccessEffectLoad, null);
		}
	}

	void OnSuccessEffectLoad(System.Object context, UnityEngine.Object res)
	{
		// A load finishing after the window closed is dropped, and successEffect stays null so the
		// next success loads it again.
		if (!gameObject.activeSelf)
			return;
		successEffect = res as GameObject;
		successEffect.transform.parent = SuccessEffectParent.transform ;

		XYClientCommon.ChangeLayer(successEffect, 11, true);
		successEffect.transform.localScale = new Vector3(100, 100, 1);
		DoPlaySuccessEffect();
	}
	
	private void DoPlaySuccessEffect()
	{
		for (int i = 0; i < items.Count; i++)
		{
			EquipComposeItem target = items[i];
			if (target == null)
				continue;
			// Finds the row whose compose result matches the new item; with no match the effect
			// keeps its last position.
			if (target.GetComposeRef() != null && target.GetComposeRef().ID == successItem.reference.ID)
			{
				// World x and y follow the row's result icon while z is kept; then local x shifts
				// 32 to the right and local z is set to -100.
				successEffect.transform.position = new Vector3(target.GetEffectWorldPos().x, target.GetEffectWorldPos().y, successEffect.transform.position.z);
				successEffect.transform.localPosition = new Vector3(successEffect.transform.localPosition.x + 32, successEffect.transform.localPosition.y, -100);
				break;
			}
		}
		if (!successEffect.activeSelf)
		{
			successEffect.SetActive(true);
		}
		StartCoroutine(PlayEnd());
	}
	
	private IEnumerator PlayEnd()
	{
		// After one second the effect hides and the list is rebuilt from the current bag.
		yield return new WaitForSeconds(1);
		successEffect.SetActive(false);
		InitComposeItems();
	}
	
	/// <summary>
	/// Adds a row only when the item has a compose target, a first cost entry with a nonzero cost
	/// item and a part not composed yet; only ComposeEquipCost[0] is used. The template must carry
	/// EquipComposeItem and UIDragPanelContents, since both are used unchecked.
	/// </summary>
	private void TryAddItem(ItemReference itemRef, int pos)
	{
		if (itemRef == null)
			return;
		if (itemRef.IK1 != 0)/////只有武器类的才能合成
			return ;
		if (itemRef.ComposeEquipId == 0)
			return;
		if (itemRef.ComposeEquipCost == null || itemRef.ComposeEquipCost.Length < 1 || itemRef.ComposeEquipCost[0].costItem == 0)
			return;
		if (MainPlayer.Instance.EquipPartsComposed(itemRef.IK3))
			return;
		GameObject go = NGUITools.AddChild(listObj, ItemTemplate);
		EquipComposeItem item = go.GetComponent<EquipComposeItem>();
		item.SetInfo(itemRef.ID, itemRef.ComposeEquipCost[0].costItem, itemRef.ComposeEquipCost[0].costCount);
		items.Add(item);

		UIDragPanelContents content = go.GetComponent<UIDragPanelContents >();
		UIDraggablePanel panel = listObj.GetComponent<UIDraggablePanel >();
		content.draggablePanel = panel;
	}
	
	private void InitComposeItems()
	{
		if (MainPlayer.Instance == null)
		{
			return;
		}
		// Old rows are destroyed before rebuilding so rows never duplicate.
		for (int i = 0; i < items.Count; i++)
		{
			NGUITools.Destroy(items[i].gameObject);
		}
		items.Clear();
		ItemReference[] refs = ItemReference.GetEquipCanComposeList();
		for (int i = 0; i < refs.Length; i++)
		{
			TryAddItem(refs[i], i);
		}
		items.Sort(new ComposeItemComparer());
		for (int i = 0; i < items.Count; i++)
		{
			// Rows stack down from y = 0 at a fixed x; with ListItemHeight 100 the third row sits
			// at y = -200.
			items[i].gameObject.transform.localPosition = new Vector3(-85, -1 * ListItemHeight * i);
		}
	}
	
	private void OnClose()
	{
		gameObject.SetActive(false);
	}
}
