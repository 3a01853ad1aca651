/*
 * Drives one sky book slot in the sealed book panel. SetInfo fills the icon, frame, name and level
 * from a ClientSkyBookWithIndex, and keeps that value for later clicks, drags and index lookups.
 * Clicks and double clicks record a trigger, then OperatorType acts on it: it shows the tip, or
 * asks MainPlayer to store or fetch the book, depending on slot type and SealedBookUI.CurrentTab.
 * Drag callbacks hide the labels and write the slot type and grid index into the shared
 * DragDropItemInfo that the panel reads on drop. The isLock property switches the slot between its
 * locked look and its normal frame.
 */
using System.Collections;
using UnityEngine;

public class SealedBookItem : MonoBehaviour
{
	public int gridIndex;
	public UISprite frameIcon;
	public UISprite icon;
	public UISprite lockBgIcon;
	public UISprite lockFixIcon;
	public UILabel nameLabel;
	public UILabel levelLabel;
	public UILabel openLevelLabel;
	public DragDropItemType itemType;
	public EnchanceItemEffect itemEffect;

	private bool _isLock;
	/// <summary>
	/// The last value passed to SetInfo; OperatorType, HasSkyBook and index all read it, and a null
	/// skybook marks the slot as empty.
	/// </summary>
	private ClientSkyBookWithIndex _skyBookWith;
	/// <summary>
	/// Set by the click handlers and put back to None at the end of OperatorType, so each recorded
	/// gesture is acted on at most once.
	/// </summary>
	private SealedBookItem.TriggerType trigger = SealedBookItem.TriggerType.None;

	private void OnDestroy()
	{
		this._skyBookWith.skybook = null;
	}

	private void OnDoubleClick()
	{
		this.trigger = SealedBookItem.TriggerType.OnDoubleClick;
		this.OperatorType();
	}

	private void OnClick()
	{
		this.trigger = SealedBookItem.TriggerType.OnClick;
		if (SealedBookUI.CurrentTab == "skybook")
		{
			this.OperatorType();
		}
		else if (SealedBookUI.CurrentTab == "storehouse")
		{
			// On the storehouse tab a click waits 0.32 seconds before acting. If OnDoubleClick
			// runs in that window, its OperatorType call resets trigger to None, and the delayed
			// call then matches no case and does nothing.
			base.StartCoroutine("DoClick");
		}
	}

	private IEnumerator DoClick()
	{
		yield return new WaitForSeconds(0.32f);
		this.OperatorType();
		yield break;
	}

	private void OperatorType()
	{
		// An empty slot ignores both clicks and double clicks.
		if (this._skyBookWith.skybook == null)
		{
			return;
		}
		switch (this.trigger)
		{
		case SealedBookItem.TriggerType.OnClick:
			SealedTip.instance.itemType = this.itemType;
			SealedTip.instance.SetInfo(this._skyBookWith);
			SealedTip.instance.Show(base.transform.position);
			break;
		case SealedBookItem.TriggerType.OnDoubleClick:
			// A double click moves books between bag and storehouse. A bag slot stores its book
			// only on the storehouse tab and only when the book is unlocked, while a storehouse
			// slot always fetches. Equip slots do nothing here.
			if (this.itemType == DragDropItemType.BagItem && SealedBookUI.CurrentTab == "storehouse")
			{
				if (this._skyBookWith.skybook == null)
				{
					return;
				}
				if (this._skyBookWith.skybook.locked)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_LOCK_NO_SAVE), false, 0, 40, 1.5f);
				}
				else
				{
					MainPlayer.Instance.StoreSkyBook(this._skyBookWith.index);
				}
			}
			else if (this.itemType == DragDropItemType.StoreItem)
			{
				MainPlayer.Instance.FetchSkyBook(this._skyBookWith.index);
			}
			break;
		}
		this.trigger = SealedBookItem.TriggerType.None;
	}

	private void OnPreDrag()
	{
		if (null != this.nameLabel && null != this.levelLabel)
		{
			this.nameLabel.gameObject.SetActive(false);
			this.levelLabel.gameObject.SetActive(false);
		}
		DragDropItemInfo instance = DragDropItemInfo.GetInstance();
		instance.drapItemType = this.itemType;
		// The panel's OnDrop and ResetPosition look this index up in the slot list that matches
		// drapItemType.
		instance.drapItemIndex = this.gridIndex;
		Debug.Log("SealedBookItem OnPreDrag() gridIndex=" + this.gridIndex);
	}

	private void OnAfterDrag()
	{
		if (null != this.nameLabel && null != this.levelLabel)
		{
			this.nameLabel.gameObject.SetActive(true);
			this.levelLabel.gameObject.SetActive(true);
		}
	}

	public void SetInfo(ClientSkyBookWithIndex skyBookWith)
	{
		if (skyBookWith.skybook != null)
		{
			// Icon, frame and drag state are rebuilt only when the book's Ref differs from the one
			// shown before; name, level and the lock icon are refreshed on every call.
			if (this._skyBookWith.skybook == null || this._skyBookWith.skybook.Ref != skyBookWith.skybook.Ref)
			{
				ClientSkyBook skybook = skyBookWith.skybook;
				this.icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(skybook.Prop.IconPath));
				this.icon.spriteName = UIManager.GetUISprintname(skybook.Prop.IconPath);
				this.icon.gameObject.SetActive(true);
				this.frameIcon.color = ItemReference.GetColorByQuality(skybook.Prop.Quality);
				this.frameIcon.gameObject.SetActive(true);
				// Books of quality 0 cannot be dragged.
				if (skyBookWith.skybook.Prop.Quality == 0)
				{
					base.GetComponent<DragDropItem>().enabled = false;
				}
				else
				{
					base.GetComponent<DragDropItem>().enabled = true;
				}
			}
			this.nameLabel.text = skyBookWith.skybook.Prop.Name;
			this.levelLabel.text = "Lv" + skyBookWith.skybook.level.ToString();
			this.nameLabel.gameObject.SetActive(true);
			this.levelLabel.gameObject.SetActive(true);
		}
		else
		{
			this.frameIcon.gameObject.SetActive(false);
			this.icon.gameObject.SetActive(false);
			this.nameLabel.gameObject.SetActive(false);
			this.levelLabel.gameObject.SetActive(false);
			base.GetComponent<DragDropItem>().enabled = false;
		}
		if (null != this.lockFixIcon)
		{
			this.lockFixIcon.gameObject.SetActive(skyBookWith.skybook != null && skyBookWith.skybook.locked);
		}
		// Stored last, so the Ref comparison above sees the previous book rather than the new one.
		this._skyBookWith = skyBookWith;
	}

	public void SetInfoTip(ClientSkyBookWithIndex skyBookWith)
	{
		if (skyBookWith.skybook != null)
		{
			ClientSkyBook skybook = skyBookWith.skybook;
			this.icon.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(skybook.Prop.IconPath));
			this.icon.spriteName = UIManager.GetUISprintname(skybook.Prop.IconPath);
			this.icon.gameObject.SetActive(true);
			this.frameIcon.color = ItemReference.GetColorByQuality(skybook.Prop.Quality);
			this.frameIcon.gameObject.SetActive(true);
			base.GetComponent<DragDropItem>().enabled = false;
		}
	}

	public bool isLock
	{
		get
		{
			return this._isLock;
		}
		set
		{
			// A locked slot shows the lock background and the open-level text in place of the
			// frame. lockBgIcon may be null, but openLevelLabel and frameIcon must be assigned.
			this._isLock = value;
			if (null != this.lockBgIcon)
			{
				this.lockBgIcon.gameObject.SetActive(this._isLock);
			}
			this.openLevelLabel.gameObject.SetActive(this._isLock);
			this.frameIcon.gameObject.SetActive(!this._isLock);
		}
	}

	public void SetOpenLevel(int level)
	{
		this.openLevelLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.SKY_BOX_OPEN_LEVEL), level);
	}

	public bool HasSkyBook()
	{
		return !(null == this._skyBookWith.skybook);
	}

	public ClientSkyBookWithIndex clientSkyBookWithIndex
	{
		get
		{
			return this._skyBookWith;
		}
	}

	public int index
	{
		get
		{
			return this._skyBookWith.index;
		}
	}

	private enum TriggerType
	{
		None,
		OnClick,
		OnDoubleClick
	}
}
