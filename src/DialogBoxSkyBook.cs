/*
 * Confirmation box for three sky-book actions: swallow by drag and drop, auto swallow, and sell.
 * Show stores the chosen type in _dialogType, fills desValueLabel and activates the object, and
 * OnSure later uses that same stored type to send the matching request through SealedBookUI or
 * MainPlayer before hiding. Before calling Show, callers set dragDropItemInfo for a normal
 * swallow, or skyBookWith and itemType for a sale. OnDisable clears the drop info and the book.
 */
using UnityEngine;

//吞噬对话框
public class DialogBoxSkyBook : MonoBehaviour {
	/// <summary>
	/// These values are passed to Show and kept in _dialogType for OnSure.
	/// </summary>
	public const int SWALLOW_NORMAL	= 0;
	public const int SWALLOW_AUTO	= 1;
	public const int SELL			= 2;
	private int _dialogType;

	public UILabel desValueLabel;

	public DragDropItemInfo dragDropItemInfo;
	public DragDropItemType itemType;
	public ClientSkyBookWithIndex skyBookWith;

	void Start () {
	}
	
	/// <summary>
	/// Clearing on hide stops a later Show or OnSure from reusing the previous drop or book;
	/// skyBookWith itself must stay assigned or this line throws.
	/// </summary>
	void OnDisable()
	{
		dragDropItemInfo	= null;
		skyBookWith.skybook = null;
	}
	public void Show (int swallowType = SWALLOW_NORMAL)
	{	
		bool ifNeedConfirm = false;
		_dialogType = swallowType;
		if(SWALLOW_NORMAL == _dialogType)
		{
			SealedBookItem targetItem 		= null;
			SealedBookItem currentTempItem	= null;
			// SealedBookUI resolves the drop info into the two slots involved; if either comes
			// back null, nothing happens and the box stays as it was.
			SealedBookUI.instance.DragDropItem(dragDropItemInfo,out targetItem,out currentTempItem);
			if(null!=targetItem && null!=currentTempItem)
			{
				ClientSkyBookWithIndex skyBookTarget		= targetItem.clientSkyBookWithIndex;
				ClientSkyBookWithIndex skyBookCurrectTemp	= currentTempItem.clientSkyBookWithIndex;

				string colorStrTargetBook	= ItemReference.GetColorStrByQulity(skyBookTarget.skybook.Prop.Quality);
				string colorStrCurrentBook	= ItemReference.GetColorStrByQulity(skyBookCurrectTemp.skybook.Prop.Quality);
				string desStr = string.Empty;
				string desTarget = string.Empty;
				string deseCurrent = string.Empty;

				int expOut	= 0;
				ClientSkyBook willEatBook = null;

				//白色的天书禁止吞噬
				if(skyBookCurrectTemp.skybook.Prop.Quality == 0)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_WHITE_NOT_SWALLOW),false, 0, 40, 1.5f);
					return ;
				}

				// Whichever book ends up as food is consumed, so these checks reject every case
				// where a locked book would be eaten, e.g. a locked target whose quality is not
				// above the dragged book's.
				if(skyBookTarget.skybook.locked && skyBookCurrectTemp.skybook.locked)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_LOCK_NO_MERGE),false, 0, 40, 1.5f);
					return ;
				}

				if(skyBookTarget.skybook.Prop.Quality <= skyBookCurrectTemp.skybook.Prop.Quality && skyBookTarget.skybook.locked)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_LOCK_NO_MERGE),false, 0, 40, 1.5f);
					return ;
				}

				if(skyBookTarget.skybook.Prop.Quality > 0 && skyBookTarget.skybook.Prop.Quality > skyBookCurrectTemp.skybook.Prop.Quality && skyBookCurrectTemp.skybook.locked)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_LOCK_NO_MERGE),false, 0, 40, 1.5f);
					return ;
				}

				// The higher-quality book eats the other; on equal quality the dragged book eats
				// the target. Example: target quality 3 and dragged quality 2, unlocked, takes
				// this branch, gives the dragged book's experience, and asks for confirmation
				// because 2 > 0.
				if(skyBookTarget.skybook.Prop.Quality > skyBookCurrectTemp.skybook.Prop.Quality && !skyBookCurrectTemp.skybook.locked)
				{
                    deseCurrent	= colorStrTargetBook +skyBookTarget.skybook.Prop.Name + "Lv" + skyBookTarget.skybook.level;
					desTarget	= colorStrCurrentBook +skyBookCurrectTemp.skybook.Prop.Name +"Lv" + skyBookCurrectTemp.skybook.level;
					expOut		= skyBookCurrectTemp.skybook.GetExpOut();
					willEatBook = skyBookTarget.skybook;

                    ifNeedConfirm = skyBookCurrectTemp.skybook.Prop.Quality > 0;
				}
				else if(skyBookTarget.skybook.Prop.Quality < skyBookCurrectTemp.skybook.Prop.Quality && !skyBookTarget.skybook.locked)
				{
					deseCurrent	= colorStrCurrentBook +skyBookCurrectTemp.skybook.Prop.Name + "Lv" + skyBookCurrectTemp.skybook.level;
					desTarget	= colorStrTargetBook + skyBookTarget.skybook.Prop.Name +"Lv" + skyBookTarget.skybook.level;
					expOut		= skyBookTarget.skybook.GetExpOut();
					willEatBook = skyBookCurrectTemp.skybook;

                    // A target of quality 0 reaches this branch and is eaten without a
                    // confirmation box.
                    ifNeedConfirm = skyBookTarget.skybook.Prop.Quality > 0;
				}
				else
				{
					deseCurrent	= colorStrCurrentBook +skyBookCurrectTemp.skybook.Prop.Name + "Lv" + skyBookCurrectTemp.skybook.level;
					desTarget	= colorStrTargetBook + skyBookTarget.skybook.Prop.Name +"Lv" + skyBookTarget.skybook.level;
					expOut		= skyBookTarget.skybook.GetExpOut();
					willEatBook = skyBookCurrectTemp.skybook;

                    ifNeedConfirm = skyBookTarget.skybook.Prop.Quality > 0;
				}

				// A book already at MaxLevel cannot gain more, so the swallow is refused.
				if(null != willEatBook && willEatBook.level >= willEatBook.Prop.MaxLevel)
				{
					GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_NOT_EAT),false, 0, 40, 1.5f);
					return ;
				}

				// These are written before the box opens, so they stay set even if the user then
				// cancels.
				MainPlayer.Instance.eatBook	= willEatBook;
				MainPlayer.Instance.outExp	= expOut;

				// The arguments are the eating book's text, the eaten book's text and the
				// experience, in that order.
				desStr	= string.Format(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_SWALLOW),deseCurrent,desTarget,expOut);

				desValueLabel.text	= desStr;

				// Without a confirmation, OnSure runs at once, sending the drop and hiding the
				// object.
				if(ifNeedConfirm)
				{
					gameObject.SetActive(ifNeedConfirm);
				}
				else
				{
                    OnSure();
				}
			}

		}
		else if(SWALLOW_AUTO == _dialogType)
		{
            ClientSkyBook minQuailtyBook;
			// The box opens only when a book comes back and the experience is positive; otherwise
			// a prompt is shown and the object is left as it was.
			int expOut		= MainPlayer.Instance.GetAutoSwallowExpOut(out minQuailtyBook);

			if(null != minQuailtyBook && expOut > 0)
			{
				string colorStrMinquailtyBook 	= ItemReference.GetColorStrByQulity(minQuailtyBook.Prop.Quality) + minQuailtyBook.Prop.Name;
                string desStr = string.Format(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_SWALLOW_AUTO), colorStrMinquailtyBook, expOut);

				desValueLabel.text	= desStr;
				gameObject.SetActive(true);
			}
			else
			{
				GameMessgeUI.ShowPrompt(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_SWALLOW_AUTO_NO),false,0, 40, 1.5f);
			}		
		}
		else if(SELL == _dialogType)
		{
			// Needs skyBookWith.skybook to be set by the caller before Show.
			string colorSellStr = ItemReference.GetColorStrByQulity(skyBookWith.skybook.Prop.Quality) + skyBookWith.skybook.Prop.Name;
			int lvl		= skyBookWith.skybook.level;
			string desStr = string.Format(ErrorCodes.GetText(ErrorCodes.SKY_BOOK_SELL_PROMPT), colorSellStr,lvl);

			desValueLabel.text	= desStr;
			gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Acts on the _dialogType saved by the last Show, so Show must have run first.
	/// </summary>
	private void OnSure()
	{
		if(SWALLOW_NORMAL == _dialogType)
		{
			SealedBookUI.instance.SendDropOperate(dragDropItemInfo);
		}
		else if(SWALLOW_AUTO == _dialogType)
		{
			MainPlayer.Instance.FusionAllSkyBook();
		}
		else if(SELL == _dialogType)
		{
			// The first SellSkyBook argument is 1 for consumables and 0 otherwise; the second is
			// the book's slot index.
			if(itemType == DragDropItemType.consume)
			{
				MainPlayer.Instance.SellSkyBook(1,skyBookWith.index);
			}
			else
			{
				MainPlayer.Instance.SellSkyBook(0,skyBookWith.index);
			}
		}
        Close();
	}

	/// <summary>
	/// Only hides the box; eatBook and outExp on MainPlayer keep the values Show stored.
	/// </summary>
	private void OnCancel()
	{
		gameObject.SetActive(false);
	}

	private void Close()
	{
		gameObject.SetActive(false);
    }
}
