/*
 * Window listing VIP discount scales and the discount period. Awake builds the list once from misc
 * reference 6, so later openings reuse those items. OnEnable refreshes the period label from the
 * player's open and close times.
 */
using System.Collections.Generic;
using UnityEngine;

class VipIbSacle : MonoBehaviour, IUIEntry
{
	public UILabel BeginEndTimeLabel;
	public GameObject VipSacleList;
	public GameObject ScaleListItemTemplate;
	static VipIbSacle instance_ = null;
	public int GetDefineID()
	{
		return 0;
	}
	#region property
	public static VipIbSacle Instance
	{
		get
		{
			return instance_;
		}
	}
	#endregion
	public static void ShowUI()
	{
		WindowControl.ShowWindowWithCheckCoExist((int)WindowID.WindowID_VipIB, true, true, true);
	}
	void Awake()
	{
		instance_ = this;
		ShowVipScale();
	}
	void OnDestroy()
	{
		instance_ = null;
	}
	void OnEnable()
	{
		ShowBeginEndTime();
	}
	void OnEnter()
	{
		MianFaceUI.ReqShopData();
	}
	void ShowBeginEndTime()
	{
		BeginEndTimeLabel.text = XYTime.SecondsToMouthString(MainPlayer.Instance.vipdiscount_open_time) + "-" + XYTime.SecondsToMouthString(MainPlayer.Instance.vipdiscount_close_time);
		LOG.Trace("开始时间{0}", MainPlayer.Instance.vipdiscount_open_time);
		LOG.Trace("结束时间{0}", MainPlayer.Instance.vipdiscount_close_time);
	}
	/// <summary>
	/// Entries start at index 1, and that index becomes the level passed to each item; entries
	/// whose p10 is 10000 get no item. Items go two per row, 143 apart across and 70 down per row,
	/// so the fifth item sits at (0, -140). At most 20 items are placed, and placing stops at the
	/// first missing one.
	/// </summary>
	void ShowVipScale()
	{
		var vipLimtItem = Global.misc_mgr.GetMiscReference(6);
		if (vipLimtItem == null)
			return;
		List<GameObject> gameObjectList = new List<GameObject>();
		for (int i = 1; i < vipLimtItem.misc_conf.Length; i++)
		{
			var vipMiscConfig = vipLimtItem.misc_conf[i];
			if(vipMiscConfig.p10 == 10000)
				continue;
			var vipItem = NGUITools.AddChild(VipSacleList, ScaleListItemTemplate);
			var vipScaleItem = vipItem.GetComponent<VipIbScaleListItem>();
			vipScaleItem.SetInfo(i, vipMiscConfig.p10);
			gameObjectList.Add(vipItem);
		}
		for (int i = 0; i < 10; i++)
		{
			for (int j = 0; j < 2; j++)
			{
				int gameList = i * 2 + j;
				if (gameList >= gameObjectList.Count)
					return;
				gameObjectList[gameList].transform.localPosition = new Vector3(j * 143, -1 * i * 70, gameObjectList[gameList].transform.localPosition.z);
			}
		}
	}
	void OnClose()
	{
		gameObject.SetActive(false);
	}
}
