/*
 * Shows the player's name, level, fight value and camp emblem above the equipment slots, and keeps
 * only one slot selected. Awake fills the labels, maps each EquipItemUI in EquipList by its ik3
 * value, subscribes to each slot's click event, and registers for fight value, level and camp
 * changes. OnDestroy undoes both the click subscriptions and the registration. A click selects the
 * slot whose key equals the clicked index and unselects all the others.
 */
using UnityEngine;
using System.Collections.Generic;


class PlayerEquip : MonoBehaviour 
{
	public UILabel Name;
	public UILabel Level;
	public UILabel FightValue;
	public UISprite MPConutry;

	/// <summary>
	/// Keyed by each slot's ik3; two slots with the same ik3 make Dictionary.Add throw in Awake.
	/// </summary>
	public Dictionary<int,EquipItemUI> EquipItems = new Dictionary<int, EquipItemUI>();
	public List<GameObject> EquipList;
	void Awake()
	{
		Name.text = MainPlayer.Instance.Name;
		// For example, level 12 gives "LV 12".
		Level.text = "LV "+MainPlayer.Instance.Level.ToString();
		FightValue.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_FIGHT_VALUE , MainPlayer.Instance.FightValue );
		ShowCamp();
		
		for(int i =0 ; i < EquipList.Count ; ++i)
		{
			EquipItemUI eq = EquipList[i].GetComponent<EquipItemUI>();
			EquipItems.Add (eq.ik3,eq);
			eq.OnEquipClick += OnEquipClick;
		}

		if (MainPlayer.Instance != null)
		{
			MainPlayer.Instance.RegBasePropertyHandler(OnBasePropertyChanged
			                                           , (int)CreatureStateDefine.SM_FIGHTVALUE
			                                           , (int)CreatureStateDefine.SM_LEVEL
			                                           , (int)CreatureStateDefine.SM_CAMP
			                                           );
		}
	}

	void OnDestroy()
	{
		foreach(int id in EquipItems.Keys)
		{
			EquipItemUI er = EquipItems[id];
			er.OnEquipClick -= OnEquipClick;
		}

		if (MainPlayer.Instance != null)
		{
			MainPlayer.Instance.UnregBasePropertyHandler(OnBasePropertyChanged
			                                             , (int)CreatureStateDefine.SM_FIGHTVALUE
			                                             , (int)CreatureStateDefine.SM_LEVEL
			                                             , (int)CreatureStateDefine.SM_CAMP
			                                             );
		}
	}
	
	void ShowCamp()
	{
		// The sprite is shown again first, because an unknown camp hides it and a later camp
		// change must bring it back.
		if (!MPConutry.gameObject.activeSelf)
		{
			MPConutry.gameObject.SetActive(true);
		}

		// Camps 0, 1 and 2 each pick a sprite; any other value hides the emblem.
		switch(MainPlayer.Instance.Camp)
		{
		case 0:
			MPConutry.spriteName = "guo_shu";
			break;
		case 1:
			MPConutry.spriteName = "guo_wei";
			break;
		case 2:
			MPConutry.spriteName = "guo_wu";
			break;
        default:
			if (MPConutry.gameObject.activeInHierarchy)
			{
				MPConutry.gameObject.SetActive(false);
			}
            break;
		}
	}

	void OnEquipClick(int index)
	{
		foreach(int id in EquipItems.Keys)
		{
			EquipItemUI er = EquipItems[id];
			if(index == id)
			{
				er.Select();
			}
			else
			{
				er.UnSelect();	
			}
		}
	}

	/// <summary>
	/// Only the three registered types are handled, and the labels read the current MainPlayer
	/// values rather than the passed role or value.
	/// </summary>
	void OnBasePropertyChanged(ClientRole role, int type, object value)
	{
		if (type == (int)CreatureStateDefine.SM_FIGHTVALUE)
		{
			FightValue.text = ErrorCodes.GetTextFormat(ErrorCodes.COMMON_FIGHT_VALUE , MainPlayer.Instance.FightValue );
		}
		else if (type == (int)CreatureStateDefine.SM_LEVEL)
		{
			Level.text = "LV "+MainPlayer.Instance.Level.ToString();
		}
		else if (type == (int)CreatureStateDefine.SM_CAMP)
		{
			ShowCamp();
		}
	}
}
