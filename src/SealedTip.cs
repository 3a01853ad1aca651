/*
 * Tooltip for one sky book item, with its stats and action buttons. SetInfo fills the labels from
 * a ClientSkyBookWithIndex and lays out the buttons by itemType and SealedBookUI.CurrentTab. Show
 * then places the tip on screen and activates it. Update hides it on any left click outside the
 * rectangle between topLeft and bottomRight. The button handlers call MainPlayer or the sell
 * dialog with the stored index and then hide the tip. itemType has to be set before SetInfo and
 * Show, because both read it.
 */
using System.Linq;
using UnityEngine;

public class SealedTip : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the most recently awakened tooltip is the one reachable through this field.
	/// </summary>
	public static SealedTip instance;
	public GameObject topLeft;
	public GameObject bottomRight;
	public Camera uiCamera;
	//ItemReference item
	public SealedBookItem item;
	//name label
	public UILabel nameLabel;
	//level label
	public UILabel levelLabel;
	//level addition
	public UILabel additionLabel;
	//next level addition
	public UILabel additionNextLabel;
	//current experience
	public UILabel curExpLabel;
	//sell price
	public UILabel sellPriceLabel;
	//the label of equip button
	public UILabel equipBtnLabel;
	//the label of take button
	public UILabel takeBtnLabel;
	public UILabel lockBtnLabel;
	//level up info
	public GameObject additionNextObj;
	//current experience info
	public GameObject curExpObj;
	//sell price info
	public GameObject priceObj;
	//equip button object
	public GameObject equipBtn;
	//sell button object
	public GameObject sellBtn;
	//take button object
	public GameObject takeBtn;
	public GameObject lockBtn;
	//info for current item
	ClientSkyBookWithIndex _skyBookWith = null;
	//the position of left button in SkyStoreHouse
	Vector3 btnLeftVector3 = new Vector3(59, -255, 0);
	//the position of middle button in SkyStoreHouse
	Vector3 btnMiddleVector3 = new Vector3(142, -255, 0);
	//the position of right button in SkyStoreHouse
	Vector3 btnRightVector3 = new Vector3(228, -255, 0);
	/// <summary>
	/// is from which location
	/// </summary>
	public DragDropItemType itemType;
	//Dialog Box : sell skyBook
	public DialogBoxSkyBook dialogBoxSkyBook;
	/// <summary>
	/// init
	/// </summary>
	void Awake()
	{
		instance = this;
	}
	void Start()
	{
	}
	void OnDisable()
	{
		// Clears the shared book reference so Show returns early until SetInfo supplies a book
		// again. Nothing is cleared if the tooltip is disabled before SetInfo ever ran.
		if (_skyBookWith != null)
		{
			_skyBookWith.skybook = null;
		}
	}
	void Update()
	{
		// The mouse position is normalised to the 0..1 viewport range and turned into a world
		// point through uiCamera. The tip hides when that point lies on or beyond any edge set by
		// the corner objects.
		if (gameObject.activeInHierarchy)
		{
			if (Input.GetMouseButtonDown(0))
			{
				Vector3 vec = Input.mousePosition;
				vec.x = Mathf.Clamp01(vec.x / Screen.width);
				vec.y = Mathf.Clamp01(vec.y / Screen.height);
				vec = uiCamera.ViewportToWorldPoint(vec);
				if (vec.x >= bottomRight.transform.position.x || vec.y <= bottomRight.transform.position.y
					|| vec.x <= topLeft.transform.position.x || vec.y >= topLeft.transform.position.y)
				{
					gameObject.SetActive(false);
				}
			}
		}
	}
	/// <summary>
	/// Init sky book informantion
	/// </summary>
	/// <param name="skyBookWith">Sky book with index</param>
	public void SetInfo(ClientSkyBookWithIndex skyBookWith)
	{
		_skyBookWith = skyBookWith;
		// The book reference is stored even when its skybook is null, but then no label or button
		// changes.
		if (_skyBookWith.skybook != null)
		{
			//init item info
			item.SetInfoTip(skyBookWith);

			int nLevel = skyBookWith.skybook.level;
			//set name label
			nameLabel.text = skyBookWith.skybook.Prop.Name + " Lv" + nLevel;
			nameLabel.color = ItemReference.GetColorByQuality(skyBookWith.skybook.Prop.Quality);
			// From the maximum level on, the level label shows the max-level text instead of a
			// number.
			if (skyBookWith.skybook.level >= skyBookWith.skybook.Prop.MaxLevel)
			{
				levelLabel.text = ErrorCodes.GetText(ErrorCodes.SKY_BOOK_MAX_LEVEL);
			}
			else
			{
				//set current level label
				levelLabel.text = skyBookWith.skybook.level.ToString();
			}
			// EffectDictConfig is keyed by level. The current level's entry feeds the addition and
			// experience labels, and the next level's entry feeds the upgrade preview.
			bool bHasThisLevel = skyBookWith.skybook.Prop.EffectDictConfig.ContainsKey(nLevel);
			bool bHasNextLevel = skyBookWith.skybook.Prop.EffectDictConfig.ContainsKey(nLevel + 1);
			if (bHasThisLevel)
			{
				string sAdditon = HoldEffect.GetDisplayCaption(skyBookWith.skybook.Prop.EffectDictConfig[nLevel].funcid) +
									ErrorCodes.GetText(ErrorCodes.SKY_BOOK_ADDITION_ADD) +
									skyBookWith.skybook.Prop.EffectDictConfig[nLevel].p1;
				additionLabel.text = sAdditon;
			}
			else
			{
				additionLabel.text = "无";
			}

			if (bHasNextLevel)
			{
				string sNextAddtion = HoldEffect.GetDisplayCaption(skyBookWith.skybook.Prop.EffectDictConfig[nLevel + 1].funcid) +
										ErrorCodes.GetText(ErrorCodes.SKY_BOOK_ADDITION_ADD) +
										skyBookWith.skybook.Prop.EffectDictConfig[nLevel + 1].p1;
				additionNextLabel.text = sNextAddtion;
				additionNextObj.SetActive(true);
				curExpObj.transform.localPosition = Vector3.zero;
				priceObj.transform.localPosition = Vector3.zero;
			}
			else
			{
				// With no next-level entry the preview row is hidden and the experience and price
				// rows move up 26 local units to fill its place.
				additionNextObj.SetActive(false);
				curExpObj.transform.localPosition = new Vector3(0, 26, 0);
				priceObj.transform.localPosition = new Vector3(0, 26, 0);
			}
			//set experience label
			if (bHasThisLevel)
			{
				// The experience label reads "--/need" at max level and "exp/need" otherwise, for
				// example "30/100". With no config entry for this level it reads "exp/0".
				if (skyBookWith.skybook.level >= skyBookWith.skybook.Prop.MaxLevel)
				{
					curExpLabel.text = "--/" +
										skyBookWith.skybook.Prop.EffectDictConfig[nLevel].needexp;
				}
				else
				{
					curExpLabel.text = skyBookWith.skybook.exp
									+ "/"
									+ skyBookWith.skybook.Prop.EffectDictConfig[nLevel].needexp;
				}
			}
			else
			{
				curExpLabel.text = skyBookWith.skybook.exp
									+ "/0";
			}
			//set sell price label
			sellPriceLabel.text = skyBookWith.skybook.Prop.Price.ToString();
			UpdateButton();
		}
	}
	private void UpdateButton()
	{
		// BagItem follows the open tab of SealedBookUI. Any other tab value leaves the buttons as
		// they were.
		switch (itemType)
		{
			case DragDropItemType.BagItem:
				if (SealedBookUI.CurrentTab == "skybook")
				{
					TabSkyBook();
				}
				else if (SealedBookUI.CurrentTab == "storehouse")
				{
					TabStoreHouse();
				}
				break;
			case DragDropItemType.EquipItem:
				TabSkyBook();
				break;
			case DragDropItemType.StoreItem:
				TabStoreHouse();
				break;
		}
	}
	//TabSkyBook
	private void TabSkyBook()
	{
		takeBtn.SetActive(false);
		lockBtn.SetActive(true);
		// Quality 0 books get no equip button, so the lock button moves to the middle slot.
		// Otherwise the lock button takes the left slot beside equip.
		if (_skyBookWith.skybook.Prop.Quality == 0)
		{
			equipBtn.SetActive(false);
			lockBtn.transform.localPosition = btnMiddleVector3;
		}
		else
		{
			equipBtn.SetActive(true);
			lockBtn.transform.localPosition = btnLeftVector3;
		}
	}
	//TabStoreHouse
	private void TabStoreHouse()
	{
		equipBtn.SetActive(false);
		takeBtn.SetActive(true);
		// A bag item offers Put with the lock button on the left. A store item offers Take
		// centred, and its lock button is hidden.
		if (itemType == DragDropItemType.BagItem)//from TabNormal
		{
			takeBtnLabel.text = ErrorCodes.GetText(ErrorCodes.SKY_BOOK_BTN_LABEL_PUT);
			lockBtn.SetActive(true);
			lockBtn.transform.localPosition = btnLeftVector3;
			takeBtn.transform.localPosition = btnRightVector3;
		}
		else if (itemType == DragDropItemType.StoreItem)//from TabStoreHouse
		{
			takeBtnLabel.text = ErrorCodes.GetText(ErrorCodes.SKY_BOOK_BTN_LABEL_TAKE);
			lockBtn.SetActive(false);
			takeBtn.transform.localPosition = btnMiddleVector3;
		}
	}
	/// <summary>
	/// show tip window
	/// </summary>
	/// <param name="vec3">Vector3</param>
	public void Show(Vector3 vec3)
	{
		//sky book information is empty
		if (_skyBookWith.skybook == null)
		{
			return;
		}
		Vector3	vec = uiCamera.WorldToScreenPoint(vec3);
		// Screen y grows upward. If the tip would reach below the bottom edge, y is raised to its
		// height. If it would pass the right edge, it flips left: a width of 300 at x 900 on a
		// 1024-wide screen moves x to 600.
		if (vec.y - height < 0)
		{
			vec.y = height;
		}
		if (vec.x + width > Screen.width)
		{
			vec.x -= width;
		}
		transform.position = uiCamera.ScreenToWorldPoint(vec);
		Vector3	pos = transform.localPosition;
		// z is forced to -50 in local space after the screen-to-world conversion.
		pos.z = -50;
		transform.localPosition = pos;
		if (itemType == DragDropItemType.BagItem)
		{
			equipBtnLabel.text = ErrorCodes.GetText(ErrorCodes.SKY_BOOK_EQUIP_UP_LABEL);
		}
		else
		{
			equipBtnLabel.text = ErrorCodes.GetText(ErrorCodes.SKY_BOOK_EQUIP_DOWN_LABEL);
		}
		if (_skyBookWith.skybook.locked)
		{
			lockBtnLabel.text = ErrorCodes.GetText(ErrorCodes.SKY_BOOK_BTN_LABEL_UNLOCK);
		}
		else
		{
			lockBtnLabel.text = ErrorCodes.GetText(ErrorCodes.SKY_BOOK_BTN_LABEL_LOCK);
		}

		gameObject.SetActive(true);
		LOG.Trace("[SealeTip] OnLockClick: PropID={0}, index={1}, locked={2}", _skyBookWith.skybook.Prop.ID, _skyBookWith.index, _skyBookWith.skybook.locked);
	}
	/// <summary>
	/// 窗口高度
	/// </summary>
	public float height
	{
		// Height and width are measured in screen pixels from the corner objects through uiCamera,
		// so they follow the current scale of the tip.
		get
		{
			var top = uiCamera.WorldToScreenPoint(topLeft.transform.position);
			var bottom = uiCamera.WorldToScreenPoint(bottomRight.transform.position);
			return top.y - bottom.y;
		}
	}
	/// <summary>
	/// 窗口宽度
	/// </summary>
	public float width
	{
		get
		{
			var top = uiCamera.WorldToScreenPoint(topLeft.transform.position);
			var bottom = uiCamera.WorldToScreenPoint(bottomRight.transform.position);
			return bottom.x - top.x;
		}
	}
	//OnEquipUpOrDown
	private void OnEquipUpOrDown()
	{
		int toIndex = -1;
		if (itemType == DragDropItemType.BagItem)//from TabNormal
		{
			// A bag book goes to the first empty equip slot. With none free (-1) it replaces the
			// slot returned by GetPoorEquipItem. Any other itemType unequips the book.
			toIndex = MainPlayer.Instance.GetSkyBookNullPos();
			if (toIndex == -1)
			{
				SealedBookItem poorBook = SealedBookUI.instance.GetPoorEquipItem();
				toIndex = poorBook.index;
			}
			LOG.Trace("OnEquipUpOrDown() fromIndex={0} toIndex={1}", _skyBookWith.index, toIndex);
			MainPlayer.Instance.EquipSkyBook(_skyBookWith.index, toIndex);
		}
		else
		{
			MainPlayer.Instance.UnEquipSkyBook(_skyBookWith.index);
		}

		gameObject.SetActive(false);
	}
	//OnSell
	private void OnSell()
	{
		// The dialog gets the item type and book before Show(2) so it acts on this item.
		dialogBoxSkyBook.itemType = itemType;
		dialogBoxSkyBook.skyBookWith = _skyBookWith;
		dialogBoxSkyBook.Show(2);
		gameObject.SetActive(false);
	}
	//OnTakeOrPut
	private void OnTakeOrPut()
	{
		if (itemType == DragDropItemType.BagItem)//from TabNormal
		{
			// Locked books cannot be stored. The player gets a prompt and no request is sent.
			if (_skyBookWith.skybook.locked)
			{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_LOCK_NO_SAVE), false);
			}
			else
			{
				MainPlayer.Instance.StoreSkyBook(_skyBookWith.index);
			}
		}
		else if (itemType == DragDropItemType.StoreItem) //from TabStoreHouse
		{
			MainPlayer.Instance.FetchSkyBook(_skyBookWith.index);
		}
		gameObject.SetActive(false);
	}
	private void OnLockClick()
	{
		// Source code passed to the lock calls: 1 for bag, 0 for equipped, 2 for storehouse. Any
		// other itemType keeps 0.
		int from = 0;
		if (itemType == DragDropItemType.BagItem)//from TabNormal
		{
			from = 1;
		}
		else if (itemType == DragDropItemType.EquipItem)//from TabSKyBook
		{
			from = 0;
		}
		else if (itemType == DragDropItemType.StoreItem)//from TabStoreHouse
		{
			from = 2;
		}
		if (_skyBookWith.skybook.locked)
		{
			MainPlayer.Instance.UnLockSkyBook(_skyBookWith.index, from);
		}
		else
		{
			MainPlayer.Instance.LockSkyBook(_skyBookWith.index, from);
		}
		LOG.Trace("[SealeTip] OnLockClick: PropID={0}, index={1}, type={2}, locked={3}", _skyBookWith.skybook.Prop.ID, _skyBookWith.index, from, _skyBookWith.skybook.locked);
		gameObject.SetActive(false);
	}
}
