/*
 * Drives one slot of the compound window's item grid. It shows an item's icon, quality-coloured
 * background and count, and turns presses, drags and clicks into calls on the static CompoundUI
 * methods. A press clears the panel's previous selection and checks this slot. A release with no
 * drag starts a 0.32-second wait, after which the last recorded click type decides between opening
 * the quantity input and sending the whole stack to the panel. CompoundUI fills the slot through
 * SetCompoundItem and empties it by passing null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CompoundItem : MonoBehaviour {

	public UISprite itemBg_;
	public UISprite itemIcon_;
	public UISprite checkMark_;
	public UILabel itemNumber_;
	public ClientItem clientItem_;

	public int BagIndex_;

	private enum ClickType{
		None,
		Click,
		Double,
		Drag
	}

	/// <summary>
	/// Written by the input handlers and read by DoClick once its wait ends; None means the slot is
	/// idle, so the next release starts a new wait.
	/// </summary>
	private ClickType clickType_ = ClickType.None;

	void Start () {
	
	}

    public int BagIndex
    {
        get
        {
            return this.BagIndex_;
        }
        set
        {
            this.BagIndex_ = value;
        }
    }

	void OnDoubleClick(){
		clickType_ = ClickType.Double;
	}

	void OnClick(){
		clickType_ = ClickType.Click;
		if(clientItem_ != null){
			// Registers this slot as the panel's single selection, so the next press anywhere in
			// the grid can uncheck it.
			CompoundUI.SelectItem(this);
		}
	}

	public void SelectIt(){
		if(!checkMark_.gameObject.activeInHierarchy){
			checkMark_.gameObject.SetActive(true);	
		}
	}

	public void UnSelect(){
		if(checkMark_.gameObject.activeInHierarchy){
			checkMark_.gameObject.SetActive(false);
		}
	}

	void OperatorType(ClickType type){
		if(clientItem_ != null){
			switch(type){
				case ClickType.Click:
				CompoundUI.ShowInputTip(clientItem_);
				break;
				case ClickType.Double:
				CompoundUI.SetItemToCompound(clientItem_, clientItem_.count);
					break;
			}
		}
		clickType_ = ClickType.None;
	}

	/// <summary>
	/// On release, only the idle state starts the delayed action; after a drag or an already
	/// pending click the state goes back to None and the check mark is removed.
	/// </summary>
	void OnPress(bool isDown){
		if(isDown){
            CompoundUI.UnSelectItem();
			if(clientItem_ != null){
				SelectIt();
			}
		}else if(clickType_!= ClickType.Drag && clickType_ == ClickType.None){
			StartCoroutine("DoClick");
			clickType_ = ClickType.Click;
		}else{
			clickType_ = ClickType.None;
			UnSelect();
		}
	}

	void OnDrag(){
		clickType_ = ClickType.Drag;
	}

	IEnumerator DoClick(){
		yield return new WaitForSeconds(0.32f);
		// Whichever handler last wrote clickType_ during the wait decides the action, and
		// OperatorType resets it to None afterwards.
		OperatorType(clickType_);
	}


	//SetCompoundItem
	public void SetCompoundItem(ClientItem item){
		// A null item hides icon and count, paints the background white and forgets the held item,
		// leaving an empty slot that ignores clicks.
		if(item != null){
			this.clientItem_ = item;
			this.itemBg_.color = ItemReference.GetColorByQuality(item.quality);
			if(!this.itemIcon_.gameObject.activeInHierarchy){
				this.itemIcon_.gameObject.SetActive(true);
			}
			if(!this.itemNumber_.gameObject.activeInHierarchy){
				this.itemNumber_.gameObject.SetActive(true);
			}
			this.itemIcon_.atlas = UIManager.GetUIAtlas(UIManager.Getatlaname(item.reference.IconFile));
			this.itemIcon_.spriteName = UIManager.GetUISprintname(item.reference.IconFile);
		    this.itemNumber_.text = item.count.ToString();

		}else{
			this.itemBg_.color = Color.white;
			if(this.itemIcon_.gameObject.activeInHierarchy){
				this.itemIcon_.gameObject.SetActive(false);
			}
			if(this.itemNumber_.gameObject.activeInHierarchy){
				this.itemNumber_.gameObject.SetActive(false);
			}
			if(this.clientItem_ != null){
				this.clientItem_ = null;
			}
		}
	}
}
