/*
 * Fills one row of the warlord ranking. The color starts white, turns orange for the local
 * player's row, and is replaced by red, green or blue for ranks 1 to 3, so a top-three rank
 * overrides the orange. All six labels share that color.
 */
using UnityEngine;

public class WarlordRankListItem : MonoBehaviour 
{
	public UILabel	 rank_;
	public UILabel	 Name_;
	public UILabel	 record_;
	public UILabel	 camp_;
	public UILabel	 field_;
	public UILabel	 evencut_;
	
	public void setItemValue(WarlordRankData data)
	{
		if(data == null) return;
		
		Color c = WorldBossRankListItem.white;
		if(MainPlayer.Instance.Sn == data.Sn) c = WorldBossRankListItem.orange;
		if(data.Rank == 1) c = WorldBossRankListItem.red;
		else if(data.Rank == 2) c = WorldBossRankListItem.green;
		else if(data.Rank == 3) c = WorldBossRankListItem.blue; 
		rank_.color = c;
		Name_.color = c;
		record_.color = c;
		camp_.color = c;
		field_.color = c;
		evencut_.color = c;
		
		// Rank 0 is shown as a dash.
		if(data.Rank == 0)
			rank_.text = "-";
		else
			rank_.text = data.Rank.ToString();
		
		Name_.text = data.Name;
		record_.text = data.Score.ToString();
		camp_.text = GetWarlordsCampName(data.Camp);
		evencut_.text = data.EvenCut.ToString();
		// The field label is set only when a map reference is found; otherwise it keeps its
		// previous text.
		MapReference mr = Global.mapr_mgr.GetReference(data.Field);
		if(mr != null) field_.text = mr.Name;
		Debug.Log("data.Rank : " + data.Rank);
		
	}
	
	/// <summary>
	/// Camp 0 and 1 map to localized names; any other value gives an empty string.
	/// </summary>
	public static string GetWarlordsCampName(int camp)
	{
		if(camp == 0)return ErrorCodes.GetText(ErrorCodes.WARLORD_DONGZHUO);
		else if(camp == 1)return ErrorCodes.GetText(ErrorCodes.WARLORD_ZHUHOU);
		
		return string.Empty;
	}
	
}
