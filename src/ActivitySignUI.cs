/*
 * Tabbed activity window held as a static single instance, set in Awake and cleared in OnDestroy.
 * OpenActiveSignUI opens it through WindowControl and then checks one tab by index. The badge
 * numbers on the first three tabs are refreshed on enable or through UpdateNumber. The class also
 * routes item tips and submits a CD key.
 */
using UnityEngine;

public class ActivitySignUI : MonoBehaviour
{
	public const int SignUI = 0;
	public const int LevelGift = 1;
	public const int Degree = 2;
	public const int OffLine = 3;
	static ActivitySignUI instance_ = null;
	public UITabCheckbox[] checkBox_;
	public UISprite titleSprite_;
	
	public UILabel lblCDKey;

	void Awake()
	{
		instance_ = this;
	}

	void OnEnable()
	{
		UpdateCheckBoxNumber();
	}

	void OnDestroy()
	{
		instance_ = null;
	}

	void Close()
	{
		gameObject.SetActive(false);
	}

	static public void OpenActiveSignUI(int index)
	{
		WindowControl.ShowWindowWithCheckCoExist((int)WindowID.WindowID_ActivitySignin, true, true, true);
		// SetItem runs on instance_, so the window's Awake must already have run by the time the
		// call above returns.
		instance_.SetItem(index);
	}

	/// <summary>
	/// Checks only the tab whose position equals index and unchecks the rest; an index outside the
	/// array leaves every tab unchecked.
	/// </summary>
	public void SetItem(int index)
	{
		for (int i = 0; i < instance_.checkBox_.Length; i++)
		{
			if (index == i)
			{
				checkBox_[i].isChecked = true;
				checkBox_[i].startsChecked = true;
			}
			else
			{
				checkBox_[i].isChecked = false;
				checkBox_[i].startsChecked = false;
			}
		}
	}

	/// <summary>
	/// An IK1 of 1 gets a plain item tip. Otherwise the item is treated as equipment: a compare tip
	/// is shown if the player wears an equip with the same IK3, else a single equip tip. Each tip
	/// is placed at the mouse.
	/// </summary>
	static public void ShowItemTips(ClientItem items)
	{
		if (items.reference.IK1 == 1)
		{
			var tip = MianFaceUI.ShowItemTip();
			var itemTip = tip.GetComponent<ItemTipUI>();
			itemTip.UpdateItemInfo(items, 0, "UseInChat");
			var  itemTipControl= tip.GetComponent<TipControl>();
			itemTipControl.SetTipPos(Input.mousePosition);
		}
		else
		{
			var equipItem = MainPlayer.Instance.GetEquipByIK3FromEquips(items.reference.IK3);
			GameObject go;
			if (null != equipItem)
			{
				//装备互动
				go = MianFaceUI.ShowCompareEquipTip();
				var compareEquipTipUI = go.GetComponent<CompareEquipTipUI>();
				compareEquipTipUI.UpdateEquipsInfo(items, equipItem, 0, "UseInChat");
			}
			else
			{
				//装备互动
				go = MianFaceUI.ShowEquipTip();
				EquipTipUI equipTipUI = go.GetComponent<EquipTipUI>();
				equipTipUI.UpdateEquipInfo(items, 0, "UseInChat");
			}
			var tipControl = go.GetComponent<TipControl>();
			tipControl.SetTipPos(Input.mousePosition);
		}
	}

	public void UpdateCheckBoxNumber()
	{
		// The sign-in tab shows 1 until today's sign-in is done, then 0.
		checkBox_[0].SetNumber(MainPlayer.Instance.signIn_.isToday_ ? 0 : 1);
		checkBox_[1].SetNumber(MainPlayer.Instance.GetLevelGiftCanRcvCount());
		checkBox_[2].SetNumber(MainPlayer.Instance.GetDegreeAwardNumber());
	}

	static public void UpdateNumber()
	{
		// Outside code may call this while no window exists; it then does nothing.
		if(instance_ != null)
			instance_.UpdateCheckBoxNumber();
	}

	private void OnChangeCDKey()
	{
		if (lblCDKey && !string.IsNullOrEmpty(lblCDKey.text))
		{
			LOG.Trace("领取CDKey");
			MainPlayer.Instance.ChangeCDKeyCard(lblCDKey.text);
		}
	}
}
