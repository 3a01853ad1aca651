/*
 * Window listing incoming PVP invitations. While enabled it listens for invitation-data changes
 * and fills its rows at once; each row is bound to one invitation key and spare rows are hidden.
 * Update runs timeout processing once each time the server tick advances.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPRequestUI : MonoBehaviour {

	public PVPRequestItem[] items;
	private uint lastTick = 0;

	void OnEnable () {
		MainPlayer.OnPVPDataChg += new System.Action<int>(OnPVPDataChg);
		OnPVPDataChg(MainPlayer.Instance.PVPGetInvitedInfo().Count);
	}

	void OnDisable() {
		MainPlayer.OnPVPDataChg -= new System.Action<int>(OnPVPDataChg);
	}

	void OnDestroy()
	{
		MainPlayer.OnPVPDataChg -= new System.Action<int>(OnPVPDataChg);
	}

	public static void OpenUI()
	{
		WindowControl.ShowWindowWithCheckCoExist((int)WindowControl.WindowID.Window_pvp_request, true, true, true);
	}

	public void CloseUI()
	{
		gameObject.SetActive(false);
	}

	public void OnPVPDataChg(int infos)
	{
		// A count of zero or less hides the window, but the row loop below still runs and hides
		// every row.
		if (infos <= 0)
		{
			gameObject.SetActive(false);
		}

		Dictionary<int, PVPInfo> d = MainPlayer.Instance.PVPGetInvitedInfo();
		int i = 0;
		int itemCount = items.Length;
		foreach (KeyValuePair<int, PVPInfo> kv in d) 
		{
			// Fills min(rows, infos) rows in dictionary enumeration order; for example, five
			// invitations and three rows show the first three enumerated.
			if(i < itemCount && i < infos)
			{
				items[i].SetItem(kv.Key, kv.Value.name);
				items[i].gameObject.SetActive(true);
				++i;
			}
		}
		for(;i< itemCount; ++i)
		{
			items[i].gameObject.SetActive(false);
		}
	}

	public void OnBtnRefuseAll()
	{
		MainPlayer.Instance.PVPRefuseAll();
	}

	void Update()
	{
		if(XYTime.ServerTick > lastTick)
		{
			lastTick = XYTime.ServerTick;
			MainPlayer.Instance.PVPUpdateTimeOut();
		}
	}
}
