/*
 * Lists elite dungeon entries in a draggable grid. Initialize registers OpenEliteDumplicate under
 * activity key 1; each enable fills the container from the elite dungeon config, and each disable
 * empties it through OnClose, so the list is rebuilt on every open.
 */
using UnityEngine;

public class EliteDumplicate : MonoBehaviour, IUIEntry 
{	
	static EliteDumplicate instance_ = null;
	
	public static EliteDumplicate Instance
	{
		get{ return instance_;}
	}
	
	public UILabel		promptLabel;
	
	///////////////////////////////////////////////////////////////////////////////////////////////////////////////
	private int MaxMemberCount;
	///////////////////////////////////////////////////////////////////////////////////////////////////////////////
	
	public int GetDefineID ()
	{
		return 0;
	}
	
	public static void Initialize()
	{
		ActivityUIOpener.RegOpener (1, OpenEliteDumplicate);
	}

	public UIDraggablePanel ScorePannel;
	
	public GameObject DungeonContainer;
	
	public GameObject DungeonItemTemplate;
	
	void Awake()
	{
		instance_ = this;
		
		if(null != promptLabel)
		{
			promptLabel.text = ErrorCodes.GetText(ErrorCodes.ELITE_DUMPLICATE_BOTTOM_PROMPT);
		}
	}
	
	void OnDestroy()
	{
		instance_ = null;
	}

	void OnEnable()
	{
		SetEliteDumplicate (0);
	}
	
	public static GameObject OpenEliteDumplicate ()
	{
		return WindowControl.ShowWindowWithCheckCoExist(10, true, true, true);
	}

	public void OnClose()
	{
		// The loop ends because NGUITools.Destroy unparents each child at once, while Unity's own
		// destroy only takes effect later.
		while(DungeonContainer.transform.GetChildCount() > 0)
		{
			NGUITools.Destroy(DungeonContainer.transform.GetChild(0).gameObject);
		}
		instance_.gameObject.SetActive(false);
	}
	
	void OnDisable()
	{
		OnClose ();
	}

	void SetEliteDumplicate(int index)
	{
		EliteDungeonConfig config = Global.config.elite_dungeon;
		// With no config entries there is nothing to list.
		if(config.elite == null || config.elite.Length == 0) return;
		int dungeonCount = config.elite.Length;
		int npcCount = 4;// 最多四个副本
		// Keeps a four-entry window inside the list: 10 entries with index 8 gives 10 - 8 = 2 < 4,
		// so index becomes 6; with fewer than four entries index is 0.
		if(dungeonCount < npcCount) {index = 0;}
		else if(dungeonCount - index < npcCount) {index = dungeonCount - npcCount;};
		updateDungeon (index) ;
	}

	public void updateDungeon(int startIndex)
	{
		// Builds only into an empty container, so repeated calls while open add no duplicates.
		if(DungeonContainer.transform.GetChildCount() == 0)
		{
			EliteDungeonConfig config = Global.config.elite_dungeon;
			if(config.elite == null || config.elite.Length == 0) return;
			for(int i = 0; i < config.elite.Length; i++)
			{
				GameObject obj = NGUITools.AddChild(DungeonContainer,DungeonItemTemplate);
				DungeonItem item = obj.GetComponent<DungeonItem>();
				if(item)
				{
					item.setEliteItemInfo(config.elite[i]);
				}
				// The drag forwarder lets dragging an entry scroll ScorePannel.
				UIDragPanelContents uiDrag = obj.AddComponent<UIDragPanelContents>();
				uiDrag.draggablePanel = ScorePannel;
			}
			UIGrid go = DungeonContainer.GetComponent<UIGrid>();
			// Lays the new children out in the grid.
			go.Reposition();
		}
		
	}
};
