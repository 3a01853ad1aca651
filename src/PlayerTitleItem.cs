/*
 * Drives one title entry. setValues stores the entry's id and name, colours it as owned or not,
 * and sets its checked state; checking the entry shows the selected mask and the highlighted label
 * and sends the id to eventReciever.
 */
using UnityEngine;

public class PlayerTitleItem : MonoBehaviour
{
	public DisAbleButton itemSelf;
	public UILabel LblName;
	public UILabel LblNameCheck;
	public UISprite spriteBG;
	
	public GameObject eventReciever;
	public string recieverFunName = "OnChoose";
	public GameObject selectedMask;

	private int id_ = -1;
	public int id
	{
		get {return id_;}
		private set {id_ = value;}
	}

	void OnEnable()
	{
		// Recolours the entry each time it is shown, based on whether the main player owns this
		// title id.
		if (MainPlayer.Instance.HasTitle(id_))
			setCanEquip(true);
		else
			setCanEquip(false);
	}

	public void setCanEquip(bool canEquip)
	{
		if(canEquip)
		{
			spriteBG.color = new Color(1f,1f,1f);
			LblName.color = new Color(234/255f, 187/255f, 125/255f);
			LblNameCheck.color = new Color(1,250/255f,105/255f);
		}
		else
		{
			spriteBG.color = new Color(125/255f,125/255f,125/255f);
			LblName.color = new Color(150/255f, 150/255f, 150/255f);
			LblNameCheck.color = new Color(150/255f, 150/255f, 150/255f);
		}
	}

	public void setValues(int id, string name, bool canEquip = true, bool selectThis = false , string nameReciever = "OnChoose")
	{
		// A negative id or a null name turns the entry into placeholder id -1 with the text
		// "null"; the parameter id shadows the property, so this changes only the local value.
		if (id < 0|| null == name)
		{
			id = -1;
			name = "null";
		}

		id_ = id;
		LblName.text = name;
		LblNameCheck.text = name;
		recieverFunName = nameReciever;
		setCanEquip(canEquip);
		OnActivate(selectThis);
	}
	
	public void OnActivate (bool isActive)
	{
		gameObject.GetComponent<UICheckbox>().isChecked = isActive;
		if(isActive)
		{
			selectedMask.SetActive(true);
			LblName.gameObject.SetActive(false);
			LblNameCheck.gameObject.SetActive(true);
			// When eventReciever is set, the id is sent to its recieverFunName method, and
			// DontRequireReceiver avoids an error if no such method exists.
			if(eventReciever != null)
				eventReciever.SendMessage(recieverFunName,id_,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			selectedMask.SetActive(false);
			LblName.gameObject.SetActive(true);
			LblNameCheck.gameObject.SetActive(false);
		}
	}
}
