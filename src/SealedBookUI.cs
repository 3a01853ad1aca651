/*
 * Runs the sealed book panel, which has a 16-slot bag grid built in Start, a list of equip slots
 * set in the scene, and a storehouse tab. The slots are refreshed from MainPlayer's SkyBook and
 * SkyBookStore arrays. OnEnable subscribes to MainPlayer's change event and property handler and
 * OnDisable removes both, so refreshes happen only while the panel is active. OnDrop resolves both
 * slots through DragDropItem, then opens the swallow dialog, sends equip, unequip or eat requests
 * via SendDropOperate, or stores and fetches books. After an eat, UpdateBaseInfo schedules an
 * effect that Update later plays on the slot holding MainPlayer.eatBook.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SealedBookUI : MonoBehaviour
{
	public const string TAB_SKYBOOK = "skybook";
	public const string TAB_STOREHOUSE = "storehouse";
	/// <summary>
	/// Set in Awake; OnSkyBookEffectLoad checks it and SendDropOperate reaches GetPoorEquipItem
	/// through it.
	/// </summary>
	public static SealedBookUI instance;
	public UILabel fightValueLabel;
	public UILabel moneyLabel;
	public SealedBookItem bookItemTpl;
	public GameObject bagListContainer;
	/// <summary>
	/// Equip slots assigned in the scene. Slot i shows MainPlayer.SkyBook[i] and takes its open
	/// level from SkyBookHoleOpen[i], so both arrays must be at least this long.
	/// </summary>
	public List<SealedBookItem> equipItemList;
	public SealedTip sealedTip;
	public SkyStoreHouse skyStoreHouse;
	public DialogBoxSkyBook dialogBoxSkyBook;
	public GameObject dialogBoxComment;
	public Transform book;
	/// <summary>
	/// Filled with 16 clones by InitBagList; slot i shows MainPlayer.SkyBookStore[i], so that array
	/// needs at least 16 entries.
	/// </summary>
	private List<SealedBookItem> bagItemList = new List<SealedBookItem>();
	/// <summary>
	/// Set together with currentTime by DelayPlayEatEffect. Update plays the eat effect once
	/// GameTimer.mtime has moved on by more than 5, then clears this flag.
	/// </summary>
	private bool playEffectEnable;
	private long currentTime;
	public Camera Camera_;
	public List<UITabCheckbox> tabList = new List<UITabCheckbox>();
	public TabButtonGroup tabGroup;
	private bool mStarted;
	/// <summary>
	/// Written only by OnAfterSelectedCheckBox; this class and every SealedBookItem compare it with
	/// the TAB_SKYBOOK and TAB_STOREHOUSE values.
	/// </summary>
	private static string currentTab;
	public GameObject StudyBtn;
	public GameObject CloseBtn;
	private static Dictionary<string, int> ps;

	public static string CurrentTab
	{
		get
		{
			return SealedBookUI.currentTab;
		}
	}

	private void Awake()
	{
		SealedBookUI.instance = this;
		// Activating and then deactivating the tip lets Unity run its initialisation callbacks
		// while leaving it hidden.
		this.sealedTip.gameObject.SetActive(true);
		this.sealedTip.gameObject.SetActive(false);
		// The effect is loaded asynchronously; OnSkyBookEffectLoad attaches it beside the book
		// when it arrives.
		XYSingleAssetLoader.AsyncLoad("res/effect/go_ui_eff_014.go", new AsyncLoadRequest.AsyncLoadCallBack(this.OnSkyBookEffectLoad), null, false);
	}

	private void Start()
	{
		this.mStarted = true;
		// InitBagList must come first, because UpdateBag walks bagItemList and that list is empty
		// until InitBagList fills it.
		this.InitBagList();
		this.UpdateBag();
	}

	private void OnEnable()
	{
		MainPlayer.Instance.OnSkyChangedEvent += new Action(this.OnSkyChanged);
		// Registers for property types 4 and 30, the same pair that OnBasePropertyChanged filters
		// on and OnDisable unregisters.
		MainPlayer.Instance.RegBasePropertyHandler(new Action<ClientRole, int, object>(this.OnBasePropertyChanged), new int[]
		{
			4,
			30
		});
		this.tabGroup.selectedTabName = "skybook";
		this.UpdateBaseInfo();
		this.CheckOpenEquipBox();
		this.UpdateEquip();
		// Unity calls OnEnable before Start on the first activation, while the bag list is still
		// empty. Start does the first bag update, and later enables refresh the bag here.
		if (this.mStarted)
		{
			this.UpdateBag();
		}
		if (NoviceGuideUI.IsDoNoviceGuideAction(16))
		{
			NoviceGuideUI.SetGuideUI_static(this.Camera_, this.StudyBtn, "OnClick", this.StudyBtn, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.ClickERSkyBookStudy), true, null);
		}
	}

	private void OnDisable()
	{
		// A new delegate for the same method and instance compares equal, so this removes the
		// handler added in OnEnable.
		MainPlayer.Instance.OnSkyChangedEvent -= new Action(this.OnSkyChanged);
		MainPlayer.Instance.UnregBasePropertyHandler(new Action<ClientRole, int, object>(this.OnBasePropertyChanged), new int[]
		{
			4,
			30
		});
		this.sealedTip.gameObject.SetActive(false);
		this.dialogBoxSkyBook.gameObject.SetActive(false);
		this.dialogBoxComment.SetActive(false);
		// Runs before the panel hides so that the slot last recorded as dragged gets its press
		// released.
		this.ResetPosition();
		if (NoviceGuideUI.IsDoNoviceGuideAction(16))
		{
			NoviceGuideUI.SetNoviceAction(-1);
		}
	}

	private GameObject CreateItem(Transform parentTransform)
	{
		// Each clone starts at the parent's world position and rotation, is then reparented, and
		// copies the template's local scale.
		GameObject gameObject = UnityEngine.Object.Instantiate(this.bookItemTpl.gameObject, parentTransform.position, parentTransform.rotation) as GameObject;
		gameObject.transform.parent = parentTransform;
		gameObject.transform.localScale = this.bookItemTpl.transform.localScale;
		gameObject.SetActive(true);
		return gameObject;
	}

	private void InitBagList()
	{
		for (int i = 0; i < 16; i++)
		{
			GameObject gameObject = this.CreateItem(this.bagListContainer.transform);
			gameObject.name = string.Format("Item{0}", i);
			SealedBookItem component = gameObject.GetComponent<SealedBookItem>();
			component.gridIndex = i;
			component.itemType = DragDropItemType.BagItem;
			DragDropItem component2 = gameObject.GetComponent<DragDropItem>();
			component2.index = i;
			component2.itemType = DragDropItemType.BagItem;
			DragDropSurface component3 = gameObject.GetComponent<DragDropSurface>();
			component3.index = i;
			component3.itemType = DragDropItemType.BagItem;
			this.bagItemList.Add(component);
			// Slots form a 4-column grid, 95 apart across and 92 apart going down. For example, i
			// = 6 gives x = 6 % 4 * 95 = 190 and y = 6 / 4 * 92 = 92, so the local position is
			// (190, -92).
			float x = (float)(i % 4 * 95);
			float y = (float)(i / 4 * 92);
			Vector3 localPosition = gameObject.transform.localPosition;
			localPosition.x = x;
			localPosition.y = -y;
			gameObject.transform.localPosition = localPosition;
		}
		// The template is hidden after cloning, so only the 16 clones appear as slots.
		this.bookItemTpl.gameObject.SetActive(false);
	}

	private void Update()
	{
		// Plays the delayed eat effect once, when more than 5 has passed on GameTimer.mtime since
		// DelayPlayEatEffect.
		if (this.playEffectEnable && GameTimer.mtime - this.currentTime > 5L)
		{
			this.PlayEatEffect();
			this.playEffectEnable = false;
		}
	}

	private void Close()
	{
		base.gameObject.SetActive(false);
	}

	private void OnSkyBookEffectLoad(object context, UnityEngine.Object res)
	{
		// The load can finish after the panel is destroyed; a destroyed instance tests false, and
		// the loaded object is then left alone.
		if (!SealedBookUI.instance)
		{
			return;
		}
		GameObject gameObject = res as GameObject;
		gameObject.transform.parent = this.book.parent;
		// Moves the book's parent hierarchy, which now includes the effect, onto layer 11.
		XYClientCommon.ChangeLayer(this.book.parent.gameObject, 11, true);
		Transform[] componentsInChildren = gameObject.GetComponentsInChildren<Transform>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].name == "C1_shuimian01")
			{
				componentsInChildren[i].localPosition = new Vector3(-3f, 0f, 0f);
				break;
			}
		}
		Vector3 localPosition = this.book.localPosition;
		// Places the effect at the book's local position but with z set to -5.
		localPosition.z = -5f;
		gameObject.transform.localPosition = localPosition;
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	private void OnAfterSelectedCheckBox(UITabCheckbox checkBox)
	{
		// The only writer of CurrentTab, called with the tab that was just selected.
		SealedBookUI.currentTab = checkBox.tabName;
	}

	/// <summary>
	/// Counts bag slots without a book; OnSavvy needs at least 3.
	/// </summary>
	public int GetNumSpaceOfBag()
	{
		int num = 0;
		int count = this.bagItemList.Count;
		for (int i = 0; i < count; i++)
		{
			SealedBookItem sealedBookItem = this.bagItemList[i];
			if (!sealedBookItem.HasSkyBook())
			{
				num++;
			}
		}
		return num;
	}

	/// <summary>
	/// Scans the equip slots in order and stops at the first locked one. It returns the first empty
	/// open slot; if none is empty, it returns the slot with the lowest quality, breaking ties by
	/// lower level, with the earlier slot winning an exact tie. For example, (q2, L5), (q1, L9),
	/// (q1, L3), then a locked slot gives the third slot. It returns null if the list is empty or
	/// the first slot is locked.
	/// </summary>
	public SealedBookItem GetPoorEquipItem()
	{
		SealedBookItem sealedBookItem = null;
		int count = this.equipItemList.Count;
		int num = 0;
		while (num < count)
		{
			SealedBookItem sealedBookItem2 = this.equipItemList[num];
			if (!sealedBookItem2.isLock)
			{
				if (!sealedBookItem2.HasSkyBook())
				{
					sealedBookItem = sealedBookItem2;
					break;
				}
				if (null == sealedBookItem)
				{
					sealedBookItem = sealedBookItem2;
				}
				else
				{
					int quality = sealedBookItem.clientSkyBookWithIndex.skybook.Prop.Quality;
					int level = sealedBookItem.clientSkyBookWithIndex.skybook.level;
					int quality2 = sealedBookItem2.clientSkyBookWithIndex.skybook.Prop.Quality;
					int level2 = sealedBookItem2.clientSkyBookWithIndex.skybook.level;
					if (quality2 < quality || (quality2 == quality && level2 < level))
					{
						sealedBookItem = sealedBookItem2;
					}
				}
			}
			else
			{
				break;
			}
			num++;
		}
		return sealedBookItem;
	}

	public void OnDrop(DragDropItemInfo info)
	{
		Debug.Log(string.Concat(new object[]
		{
			"DragItem type=",
			info.drapItemType,
			", index=",
			info.drapItemIndex,
			" -> DropItem type=",
			info.dropItemType,
			", index=",
			info.dropItemIndex
		}));
		SealedBookItem item = null;
		SealedBookItem item2 = null;
		this.DragDropItem(info, out item, out item2);
		if (SealedBookUI.currentTab == "skybook")
		{
			// On the skybook tab, dropping a book onto another book asks for confirmation through
			// the dialog. Otherwise the drop is sent only when the dragged slot holds a book of
			// quality above 0 and the target slot is not locked.
			if (this.IsSwallow(info))
			{
				this.dialogBoxSkyBook.dragDropItemInfo = info;
				this.dialogBoxSkyBook.Show(0);
			}
			else if (item.HasSkyBook() && !item2.isLock && item.clientSkyBookWithIndex.skybook.Prop.Quality > 0)
			{
				this.SendDropOperate(info);
			}
		}
		else if (SealedBookUI.currentTab == "storehouse" && null != item && null != item2)
		{
			// On the storehouse tab, drops move books between bag and storehouse. A locked bag
			// book cannot be stored.
			if (item.itemType == DragDropItemType.BagItem && item2.itemType == DragDropItemType.StoreItem)
			{
				if (item.clientSkyBookWithIndex.skybook.locked)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_LOCK_NO_SAVE), false, 0, 40, 1.5f);
				}
				else
				{
					MainPlayer.Instance.StoreSkyBook(item.clientSkyBookWithIndex.index);
				}
			}
			else if (item.itemType == DragDropItemType.StoreItem && item2.itemType == DragDropItemType.BagItem)
			{
				MainPlayer.Instance.FetchSkyBook(item.clientSkyBookWithIndex.index);
			}
			else if (item.itemType == DragDropItemType.BagItem && item2.itemType == DragDropItemType.BagItem && item2.clientSkyBookWithIndex.skybook != null && (item.clientSkyBookWithIndex.skybook.locked || item2.clientSkyBookWithIndex.skybook.locked))
			{
				// A bag-to-bag drop onto another book is refused with a prompt when either book is
				// locked; unlocked bag-to-bag drops do nothing on this tab.
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_LOCK_NO_MERGE), false, 0, 40, 1.5f);
			}
		}
	}

	public void DragDropItem(DragDropItemInfo info, out SealedBookItem dragItem, out SealedBookItem dropItem)
	{
		dragItem = null;
		dropItem = null;
		// Maps each slot type to its list (equip, bag or storehouse) and looks up the index there.
		// Any other type leaves that output null.
		if (info.drapItemType == DragDropItemType.EquipItem)
		{
			dragItem = this.equipItemList[info.drapItemIndex];
		}
		else if (info.drapItemType == DragDropItemType.BagItem)
		{
			dragItem = this.bagItemList[info.drapItemIndex];
		}
		else if (info.drapItemType == DragDropItemType.StoreItem)
		{
			dragItem = this.skyStoreHouse.GetItemByIndex(info.drapItemIndex);
		}
		if (info.dropItemType == DragDropItemType.EquipItem)
		{
			dropItem = this.equipItemList[info.dropItemIndex];
		}
		else if (info.dropItemType == DragDropItemType.BagItem)
		{
			dropItem = this.bagItemList[info.dropItemIndex];
		}
		else if (info.dropItemType == DragDropItemType.StoreItem)
		{
			dropItem = this.skyStoreHouse.GetItemByIndex(info.dropItemIndex);
		}
	}

	private void ResetPosition()
	{
		SealedBookItem item = null;
		SealedBookItem sealedBookItem = null;
		// Uses the shared DragDropItemInfo left by the last OnPreDrag and sends OnPress(false) to
		// that slot's DragDropItem.
		DragDropItemInfo instance = DragDropItemInfo.GetInstance();
		this.DragDropItem(instance, out item, out sealedBookItem);
		if (null != item)
		{
			Debug.Log("SealedBookUI ResetPosition()");
			item.GetComponent<DragDropItem>().OnPress(false);
		}
	}

	private SealedBookItem GetEatBookItem()
	{
		SealedBookItem sealedBookItem = null;
		// Searches the bag slots and, for each index below the equip count, the open equip slot
		// with the same index. It returns the first slot whose book is the same object as
		// MainPlayer.eatBook, or null.
		ClientSkyBook eatBook = MainPlayer.Instance.eatBook;
		if (eatBook == null)
		{
			return null;
		}
		int count = this.bagItemList.Count;
		int count2 = this.equipItemList.Count;
		for (int i = 0; i < count; i++)
		{
			SealedBookItem sealedBookItem2 = this.bagItemList[i];
			if (null != sealedBookItem2 && sealedBookItem2.HasSkyBook() && sealedBookItem2.clientSkyBookWithIndex.skybook == eatBook)
			{
				sealedBookItem = sealedBookItem2;
				break;
			}
			if (i < count2)
			{
				SealedBookItem sealedBookItem3 = this.equipItemList[i];
				if (null != sealedBookItem3 && !sealedBookItem3.isLock && sealedBookItem3.HasSkyBook() && sealedBookItem3.clientSkyBookWithIndex.skybook == eatBook)
				{
					sealedBookItem = sealedBookItem3;
					break;
				}
			}
		}
		return sealedBookItem;
	}

	private bool IsSwallow(DragDropItemInfo info)
	{
		// True only when both the dragged slot and the target slot hold books.
		bool result = false;
		SealedBookItem sealedBookItem = null;
		SealedBookItem sealedBookItem2 = null;
		this.DragDropItem(info, out sealedBookItem, out sealedBookItem2);
		if (sealedBookItem.HasSkyBook() && sealedBookItem2.HasSkyBook())
		{
			result = true;
		}
		return result;
	}

	public void SendDropOperate(DragDropItemInfo info)
	{
		SealedBookItem sealedBookItem = null;
		SealedBookItem sealedBookItem2 = null;
		this.DragDropItem(info, out sealedBookItem, out sealedBookItem2);
		int index = sealedBookItem.index;
		int index2 = sealedBookItem2.index;
		// The first and third EatSkyBook arguments pair 1 with a bag slot and 0 with an equip
		// slot, matching the source and target index that follows each.
		if (info.drapItemType == DragDropItemType.BagItem && info.dropItemType == DragDropItemType.EquipItem)
		{
			if (sealedBookItem2.HasSkyBook())
			{
				MainPlayer.Instance.EatSkyBook(1, index, 0, index2);
			}
			else
			{
				int skyBookNullPos = MainPlayer.Instance.GetSkyBookNullPos();
				// The book goes to the slot from GetSkyBookNullPos rather than the slot it was
				// dropped on. When that gives -1, it goes to the slot GetPoorEquipItem chooses.
				if (skyBookNullPos == -1)
				{
					SealedBookItem poorEquipItem = SealedBookUI.instance.GetPoorEquipItem();
					skyBookNullPos = poorEquipItem.index;
				}
				MainPlayer.Instance.EquipSkyBook(index, skyBookNullPos);
			}
		}
		else if (info.drapItemType == DragDropItemType.EquipItem && info.dropItemType == DragDropItemType.BagItem)
		{
			if (sealedBookItem2.HasSkyBook())
			{
				MainPlayer.Instance.EatSkyBook(0, index, 1, index2);
			}
			else
			{
				// Dragging an equipped book onto an empty bag slot unequips it.
				MainPlayer.Instance.UnEquipSkyBook(index);
			}
		}
		else if (info.drapItemType == DragDropItemType.BagItem && info.dropItemType == DragDropItemType.BagItem)
		{
			if (sealedBookItem2.HasSkyBook())
			{
				MainPlayer.Instance.EatSkyBook(1, index, 1, index2);
			}
		}
		else if (info.drapItemType == DragDropItemType.EquipItem && info.dropItemType == DragDropItemType.EquipItem && sealedBookItem2.HasSkyBook())
		{
			Debug.Log(string.Concat(new object[]
			{
				"Equip Eat: fromIndex=",
				index,
				", toIndex=",
				index2
			}));
			MainPlayer.Instance.EatSkyBook(0, index, 0, index2);
		}
	}

	private void CheckOpenEquipBox()
	{
		// SkyBookHoleOpen needs at least as many entries as equipItemList, because slot i reads
		// entry i.
		int[] skyBookHoleOpen = Global.config.sky_book_config.SkyBookHoleOpen;
		if (skyBookHoleOpen != null)
		{
			int count = this.equipItemList.Count;
			for (int i = 0; i < count; i++)
			{
				SealedBookItem sealedBookItem = this.equipItemList[i];
				int num = skyBookHoleOpen[i];
				sealedBookItem.SetOpenLevel(num);
				// For example, an entry of 50 locks the slot for a level 45 player and opens it at
				// level 50.
				sealedBookItem.isLock = (MainPlayer.Instance.Level < num);
				Debug.Log(string.Concat(new object[]
				{
					"SkyBookHoleOpen[",
					i,
					"]=",
					num
				}));
			}
		}
		else
		{
			Debug.Log("未配置天书装备栏开放等级");
		}
	}

	private void OnSavvy()
	{
		if (NoviceGuideUI.IsDoNoviceGuideAction(16))
		{
			NoviceGuideUI.SetGuideUI_static(this.Camera_, this.CloseBtn, "OnClick", this.CloseBtn, NoviceGuideUI.ArrowDir.UP, false, ErrorCodes.GetText(ErrorCodes.ClickCloseBtnStr), true, null);
		}
		int money = Global.config.sky_book_config.money;
		// Grasping needs both the configured money and at least 3 empty bag slots; otherwise the
		// matching prompt is shown.
		if (MainPlayer.Instance.Money >= money)
		{
			if (this.GetNumSpaceOfBag() >= 3)
			{
				MainPlayer.Instance.GraspSkyBook();
			}
			else
			{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_BAG_NO_ENOUGH), false, 0, 40, 1.5f);
			}
		}
		else
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.COMMON_NOT_ENOUGH_MONEY), false, 0, 40, 1.5f);
		}
	}

	private void OnAutoSwallow()
	{
		Debug.Log("SealedBookUI OnAutoSwallow()");
		this.dialogBoxSkyBook.Show(1);
	}

	private void OnAutoSale()
	{
		if (!MainPlayer.Instance.HasBookOfBag())
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_BAG_NOT_BOOK), false, 0, 40, 1.5f);
			return;
		}
		// Selling goes ahead only when the bag has books and IsAutoSell returns true.
		if (!MainPlayer.Instance.IsAutoSell())
		{
			GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_AUTO_SELL_PROMPT), false, 0, 40, 1.5f);
			return;
		}
		MainPlayer.Instance.SellAllSkyBook();
	}

	private void UpdateBaseInfo()
	{
		this.fightValueLabel.text = MainPlayer.Instance.FightValue.ToString();
		int money = Global.config.sky_book_config.money;
		int money2 = MainPlayer.Instance.Money;
		// The label shows cost(current) in red when money is short and in green otherwise. For
		// example, a cost of 1000 with 600 held gives "[FF0000]1000(600)".
		if (money2 < money)
		{
			this.moneyLabel.text = string.Concat(new object[]
			{
				"[FF0000]",
				money,
				"(",
				money2,
				")"
			});
		}
		else
		{
			this.moneyLabel.text = string.Concat(new object[]
			{
				"[00FF00]",
				money,
				"(",
				money2,
				")"
			});
		}
		List<string> savvyAwardDes = MainPlayer.Instance.GetSavvyAwardDes();
		int i = 0;
		int count = savvyAwardDes.Count;
		while (i < count)
		{
			string messge = savvyAwardDes[i];
			GameMessgeUI.ShowGamePromptInfo(messge, GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Exp, 1f);
			i++;
		}
		// The list is cleared after display, so each award message is shown only once.
		savvyAwardDes.Clear();
		LOG.Trace("isRemoveBookBack={0}, isEatBook={1}", new object[]
		{
			MainPlayer.Instance.isRemoveBookBack,
			MainPlayer.Instance.isEatBook
		});
		// After an eat with the removed book returned, this shows the eaten book's name in its
		// quality colour with the exp gained, then schedules the slot effect.
		if (MainPlayer.Instance.isRemoveBookBack && MainPlayer.Instance.isEatBook)
		{
			if (MainPlayer.Instance.eatBook != null)
			{
				string colorStrByQulity = ItemReference.GetColorStrByQulity(MainPlayer.Instance.eatBook.Prop.Quality);
				string text = MainPlayer.Instance.eatBook.Prop.Name + "[-]";
				string format = colorStrByQulity + text + string.Format(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_GET_OUT_EXP), MainPlayer.Instance.outExp);
				GameMessgeUI.ShowGamePromptInfo(format, GameMessgeUI.EnumGamePromptType.EnumGamePromptType_Exp, 1f);
			}
			this.DelayPlayEatEffect();
		}
	}

	private void UpdateEquip()
	{
		ClientSkyBookWithIndex[] skyBook = MainPlayer.Instance.SkyBook;
		int count = this.equipItemList.Count;
		for (int i = 0; i < count; i++)
		{
			SealedBookItem sealedBookItem = this.equipItemList[i];
			// Passes SkyBook[i] to equip slot i in list order.
			ClientSkyBookWithIndex skyBookWith = skyBook[i];
			sealedBookItem.SetInfo(skyBookWith);
		}
	}

	private void UpdateBag()
	{
		ClientSkyBookWithIndex[] skyBookStore = MainPlayer.Instance.SkyBookStore;
		int count = this.bagItemList.Count;
		for (int i = 0; i < count; i++)
		{
			SealedBookItem sealedBookItem = this.bagItemList[i];
			ClientSkyBookWithIndex skyBookWith = skyBookStore[i];
			sealedBookItem.SetInfo(skyBookWith);
		}
	}

	private void ShowHelp()
	{
		this.dialogBoxComment.SetActive(true);
	}

	private void OnSkyChanged()
	{
		Debug.Log("OnSkyChanged()");
		// Refreshes only what the current tab shows; the storehouse tab updates the bag and the
		// storehouse but not the equip slots or base info.
		if ("skybook" == SealedBookUI.CurrentTab)
		{
			this.UpdateEquip();
			this.UpdateBag();
			this.UpdateBaseInfo();
		}
		else if ("storehouse" == SealedBookUI.CurrentTab)
		{
			this.UpdateBag();
			this.skyStoreHouse.UpdateStore();
		}
	}

	private void OnBasePropertyChanged(ClientRole role, int type, object value)
	{
		// Events that arrive while the panel is inactive are ignored.
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		if (type == 4 || type == 30)
		{
			this.UpdateBaseInfo();
		}
	}

	private void DelayPlayEatEffect()
	{
		this.currentTime = GameTimer.mtime;
		this.playEffectEnable = true;
	}

	private void PlayEatEffect()
	{
		SealedBookItem eatBookItem = this.GetEatBookItem();
		if (null != eatBookItem)
		{
			LOG.Trace("Play PlayerItemEffect()", new object[0]);
			eatBookItem.itemEffect.PlayerItemEffect();
		}
		// Cleared even when no slot matched, so a scheduled effect is played at most once per eat.
		MainPlayer.Instance.eatBook = null;
	}

	public static void ShowUI()
	{
		// The panel opens only at level 40 or above; below that, 40 is passed into the prompt
		// text.
		if (MainPlayer.Instance.Level < 40)
		{
			GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_SYSTEM_OPEN_PROMPT), 40), false, 0, 40, 1.5f);
		}
		else
		{
			WindowControl.ShowWindowWithCheckCoExist(98, true, true, true);
		}
	}
}
