/*
 * World boss ranking window. Awake builds a fixed set of MAX_ITEM rows. Ranking data is stored
 * earlier by the static preLoadItem in a shared list of up to MAX_ITEM rows, and OnEnable draws
 * that list into the rows. The top three ranks are red, green and blue and the player's row is
 * orange. A rank-0 row goes in the last slot with the not-in-charts text.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldBossRankListItem : MonoBehaviour
{
	public UILabel rank_;
	public UILabel Name_;
	public UILabel record_;
	public enum COLOR
	{
		WHITE,
		RED,
		GREEN,
		BLUE,
		ORANGE,
	};
	public static Color white = new Color(1.0f, 1.0f, 1.0f);
	public static Color red = new Color(1.0f, 0.0f, 0.0f);
	public static Color green = new Color(0.0f, 1.0f, 0.0f);
	public static Color blue = new Color(0.0f, 0.6f, 1.0f);
	public static Color orange = new Color(1.0f, 0.6f, 0.0f);
	public void setItemValue(string rank, string name, string record, WorldBossRankListItem.COLOR clr)
	{
		// Returns without changes if rank, record or the Name_ label is null; a null name is still
		// written.
		if (rank == null || Name_ == null || record == null)
			return;

		// Any colour value outside the switch falls back to white.
		Color temColor = white;
		switch (clr)
		{
			case WorldBossRankListItem.COLOR.WHITE:
				temColor = white;
				break;
			case WorldBossRankListItem.COLOR.RED:
				temColor = red;
				break;
			case WorldBossRankListItem.COLOR.BLUE:
				temColor = blue;
				break;
			case WorldBossRankListItem.COLOR.GREEN:
				temColor = green;
				break;
			case WorldBossRankListItem.COLOR.ORANGE:
				temColor = orange;
				break;
		}
		rank_.color = temColor; Name_.color = temColor; this.record_.color = temColor;
		rank_.text = rank;
		Name_.text = name;
		this.record_.text = record;
	}

}
public class WorldBossRankListUI : MonoBehaviour
{
	public GameObject itemTemplate;
	public UIGrid grid;
	public List<GameObject> items;
	public const int MAX_ITEM = 11;
	private List<WorldBossRankListItem> itemList = new List<WorldBossRankListItem>();
	/// <summary>
	/// One row as stored by preLoadItem: display texts and the chosen colour.
	/// </summary>
	public class Charts
	{
		public string rank;
		public string name;
		public string score;
		public WorldBossRankListItem.COLOR clr;
		public Charts(string rank_, string name_, string score_, WorldBossRankListItem.COLOR clr_)
		{
			rank = rank_; name = name_; score = score_; clr = clr_;
		}
	};
	/// <summary>
	/// Static, so rows can be loaded while no window exists.
	/// </summary>
	static List<Charts> charts = new List<Charts>();
	
	void Awake()
	{
		InitItem(MAX_ITEM);
	}
	void OnEnable()
	{
		UpdateInfo(charts);
	}
	static public void OpenUI()
	{
		WindowControl.ShowWindowWithCheckCoExist((int)WindowID.WindowID_worldBossChart, false, true, true);
	}
	static public void preLoadItem(int rank, string name, int record)
	{
		// The colour is chosen by rank first, then replaced by orange when the name equals the
		// player's name.
		WorldBossRankListItem.COLOR clr = WorldBossRankListItem.COLOR.WHITE;
		if (rank == 1) clr = WorldBossRankListItem.COLOR.RED;
		if (rank == 2) clr = WorldBossRankListItem.COLOR.GREEN;
		if (rank == 3) clr = WorldBossRankListItem.COLOR.BLUE;
		if (string.Equals(name, MainPlayer.Instance.Name))
			clr = WorldBossRankListItem.COLOR.ORANGE;
		string rank_ = rank.ToString();
		// 超过11的截断
		if (charts.Count >= WorldBossRankListUI.MAX_ITEM)
			return;
		charts.Add(new Charts(rank_, name, record.ToString(), clr));
	}

	static public void ClearPreItem()
	{
		charts.Clear();
	}

	/// <summary>
	/// Hides the template and spawns n placeholder rows named 000, 001 and so on. If the template
	/// or the grid is missing, nothing is built and itemList stays empty.
	/// </summary>
	void InitItem(int n)
	{
		if (itemTemplate == null || grid == null)
			return;
		itemTemplate.SetActive(false);
		for (int i = 0; i < n; i++)
		{
			GameObject item = NGUITools.AddChild(grid.gameObject, itemTemplate.gameObject);
			item.name = i.ToString("000");
			item.SetActive(true);
			WorldBossRankListItem item_ = item.GetComponent<WorldBossRankListItem>();
			item_.setItemValue((i + 1).ToString(), "_", "_", WorldBossRankListItem.COLOR.WHITE);
			itemList.Add(item_);
		}
		grid.Reposition();
	}

	void UpdateInfo(List<Charts> charts)
	{
		{
			// Resets every row to its position number with placeholder text and the top-three
			// colours before the stored rows are written over them.
			WorldBossRankListItem.COLOR clr = WorldBossRankListItem.COLOR.WHITE;
			for (int i = 0; i < itemList.Count; i++)
			{
				clr = WorldBossRankListItem.COLOR.WHITE;
				if (i == 0) clr = WorldBossRankListItem.COLOR.RED;
				if (i == 1) clr = WorldBossRankListItem.COLOR.GREEN;
				if (i == 2) clr = WorldBossRankListItem.COLOR.BLUE;
				itemList[i].setItemValue((i + 1).ToString(), "_", "_", clr);
			}
		}
		string str = ErrorCodes.GetText(ErrorCodes.WORLD_BOSS_NOTIN_CHARTS);
		bool isendLater = false;
		// Each row is written at its list index, except a rank of "0", which goes in the last
		// slot. For example, 10 ranked rows plus the player's rank-0 row fill slots 0 to 9 and
		// slot 10.
		for (int i = 0; i < charts.Count; i++) 
		{
			if (string.Equals(charts[i].rank, "0"))
			{
				itemList[WorldBossRankListUI.MAX_ITEM - 1].setItemValue(str, charts[i].name, charts[i].score, charts[i].clr);
				isendLater = true;
			}
			else
			{
				itemList[i].setItemValue(charts[i].rank, charts[i].name, charts[i].score, charts[i].clr);
			}
		}
		// The last slot is shown only when it holds data: either a rank-0 row or a full list of
		// MAX_ITEM rows.
		if (charts.Count == WorldBossRankListUI.MAX_ITEM || isendLater)
		{
			itemList[WorldBossRankListUI.MAX_ITEM - 1].gameObject.SetActive(true);
		}
		else // 不足10个 but false
		{
			itemList[WorldBossRankListUI.MAX_ITEM - 1].gameObject.SetActive(false);
		}
		grid.Reposition();
	}

	public void CloseUI()
	{
		gameObject.SetActive(false);
	}
}
