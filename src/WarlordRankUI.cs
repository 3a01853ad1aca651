/*
 * Ranking window for the warlord activity. Initialize hooks OpenUI to the ranking response, so the
 * window opens when data arrives. OnEnable picks the title sprite from the current map's index,
 * destroys old rows and builds one row per rank entry from the template. CloseUI removes the rows,
 * hides the window, and opens the award window if the dungeon is finished.
 */
using UnityEngine;

public class WarlordRankUI : MonoBehaviour,IUIEntry 
{
	public GameObject ItemTemplate; 
	public GameObject ItemContainer; 
	public UISprite   TitleSprite;
	
	public const int MAX_ITEM = 11;
	
	public int GetDefineID()
	{
		return 0;
	}
	
	public static void Initialize()
	{
		ActivityData.OnWarlordRankResponed += OpenUI;
	}
	
	public static void OpenUI()
	{
		WindowControl.ShowWindowWithCheckCoExist(65,false,true,true);
	}
	
	public void CloseUI()
	{
		// Removes every row by destroying the first child until none remain, so the next open
		// starts empty.
		while(ItemContainer.transform.GetChildCount() > 0)
			NGUITools.Destroy(ItemContainer.transform.GetChild(0).gameObject);
		gameObject.SetActive(false);
		
		if(World.IsDungeonFinished){
			WarlordAward.OpenUI(16);
		}
	}
	
	void OnEnable () 
	{
		// Indexes 0 to 2 choose a title sprite; any other value keeps the current one.
		int i = MiscWarlords.GetIndexByMapId(World.currentMap.ID);
		if(i == 0) TitleSprite.spriteName = "T_chu";
		else if(i == 1) TitleSprite.spriteName = "T_zhong";
		else if(i == 2) TitleSprite.spriteName = "T_gao";
		
		while(ItemContainer.transform.GetChildCount() > 0)
			NGUITools.Destroy(ItemContainer.transform.GetChild(0).gameObject);
		
		for(int k = 0; k < ActivityData.Instance.WarlordRanksData.Count; k++)
		{
			GameObject iteObj = NGUITools.AddChild(ItemContainer,ItemTemplate);
			iteObj.SetActive(true);
			WarlordRankListItem item  = iteObj.GetComponent<WarlordRankListItem>();
			if(item != null)
				item.setItemValue(ActivityData.Instance.WarlordRanksData[k]) ;
			// Rows are placed 35 units apart going down: row 3 sits at y = -105.
			iteObj.transform.localPosition = new Vector3(0f, (float)-35 * k, 0);
		}
	}
}
