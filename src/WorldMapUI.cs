/*
 * Runs the local map window. It scales the current map's texture to ten UI units per map unit and
 * turns world x/z positions into marker positions, measured from the bottom-left anchor, for the
 * main player, the travel target, nearby roles and team members. Warp points and NPCs become
 * clickable rows that start auto-movement, and fixed map IDs offer travel between maps. Awake
 * subscribes to role, quest and team events, which OnDestroy removes. Update calls Init each
 * frame, which rebuilds the warp and role lists only after a map change, then pans the map to
 * follow a moving player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WorldMapUI : MonoBehaviour
{
	/// <summary>
	/// Map IDs run from 1 to 8. OnEnable treats 1 through 8 (this one through WuBorderMapID) as
	/// maps with a world-map slot and reads maptfs[id - 1], so maptfs needs eight entries in ID
	/// order.
	/// </summary>
	private const int TaoYuanCunMapID = 1;
	private const int ChengDuMapID = 2;
	private const int YechengMapID = 3;
	private const int JianYeMapID = 4;
	private const int LuoyangMapID = 5;
	private const int ShuBorderCunMapID = 6;
	private const int WeiBorderMapID = 7;
	private const int WuBorderMapID = 8;

	/// <summary>
	/// Set in Awake and cleared in OnDestroy. The texture load callbacks return early when it is
	/// null, so a late load does not touch a destroyed window.
	/// </summary>
	public static WorldMapUI instance_ { get; private set; }

	// Bottom left corner of the map is used as anchor for warp points and NPCs
	public Transform    mapbottomleft;
    /// <summary>
    /// Top-left and bottom-right map corners. OnEnable places them, and MoveMap uses them to tell
    /// when the shown area already sits at a map edge.
    /// </summary>
    public Transform    maptopleft;
    public Transform    mapbottomright;
    //bottom right corner of show area
    public Transform    bottomright;
    //top left corner of show area
    public Transform    topleft;

	/// <summary>
	/// Template row. Awake puts it in items as the first pooled row, and OnNPCActivate clones it
	/// under the same parent when more rows are needed.
	/// </summary>
	public PlayerQuestItemUI item;
    public UIGrid        grid;
    /// <summary>
    /// Template marker. It is reused as the first nearby-role marker and cloned for further
    /// nearby-role markers and for all team markers.
    /// </summary>
    public UISprite HeadItem;

    public UITexture mapTexture;
    public UIDraggablePanel dragmap;
    /// <summary>
    /// Map size in UI units, set in OnEnable as the map width and height times ten; a 200 by 150
    /// map gives 2000 by 1500.
    /// </summary>
    private float width;
	private float height;

    public GameObject	currentmapMark;
    public GameObject	currentmaphead;

    public UIDraggablePanel dragpanel;
    public UIDragPanelContents dragContent;
    public Transform[] maptfs;
    public Transform worldMapHead;
    public UITexture worldmap;

    public UILabel poslabel;

    public Transform CenterTf;

    public int maxcount;
    /// <summary>
    /// Size limits of the show area. A scaled map larger than these on an axis can be dragged and
    /// panned on that axis.
    /// </summary>
    public float maxHeight;
    public float maxWidth;
	/// <summary>
	/// OnEnable checks the first checkbox each time the window opens.
	/// </summary>
	public UICheckbox[] checks;
    /// <summary>
    /// Each travel handler passes a fixed map ID and the prompt text shown when travel starts.
    /// </summary>
    void GoToTaoYuanCun()
    {
        GoTomapByID(TaoYuanCunMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP1));
    }
    void GoToChengDu()
    {
        GoTomapByID(ChengDuMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP2));
    }
    void GoJianYe()
    {
        GoTomapByID(JianYeMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP3));
    }
    void GoToYecheng()
    {
        GoTomapByID(YechengMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP4));
    }
    void GoToShuBorder()
    {
        GoTomapByID(ShuBorderCunMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP5));
    }
    void GoToWuBorder()
    {
        GoTomapByID(WuBorderMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP6));
    }
    void GoToWeiBorder()
    {
        GoTomapByID(WeiBorderMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP7));
    }
    void GoToLuoyang()
    {
        GoTomapByID(LuoyangMapID,ErrorCodes.GetText(ErrorCodes.MAP_GO_TOMAP8));
    }
	/// <summary>
	/// Resets both the row list and the map panel whenever the window is activated.
	/// </summary>
	void OnActivate(bool active)
	{
		if(active)
		{
			dragpanel.Reset();
			dragmap.Reset();
		}
	}
    /// <summary>
    /// Checks run in order and stop at the first failure: unknown map, map already current, player
    /// level below the map minimum, then camp mismatch. On success the map's position entry 2 is
    /// the destination: the prompt is shown, auto-movement starts toward that point on the target
    /// map, and the window closes.
    /// </summary>
    void GoTomapByID(int mapid,string target)
    {
        MapReference mapr = Global.mapr_mgr.GetReference(mapid);
        if(null == mapr)
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.MAP_INVALID,false);
        }
        else
        {
            if(World.currentMapRefid == mapr.ID)
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.MAP_BEEN,false);
                return;
            }
            if(MainPlayer.Instance.Level < mapr.NeedLevelMin)
            {
                GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.SPECIEL_LEVEL_TO_MAP),mapr.NeedLevelMin,mapr.Name),false);
                return;
            }
            if(!MainPlayer.Instance.MeetCamp(mapr.Camp))
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.CANNOT_TO_OTHER_MAP,false);
                return;
            }
            MapPosConfig warpPos =  mapr.GetMapPos(2);
            GameMessgeUI.ShowPrompt(target,false);
            AutoMove.Goto(warpPos.x, warpPos.y, mapid,false);
            Close();
        }
    }
	/// <summary>
	/// Seeding items and HeadItems with the templates makes index 0 of each pool the template
	/// itself. TeamHeadItems gets no seed, so team markers are always clones.
	/// </summary>
	void Awake()
	{
		instance_ = this;
		
		RoleObject.OnAddRole += OnAddRole;
        RoleObject.OnRemoveRole += OnRemoveRole;
        MainPlayer.OnQuestAcceptEvent += OnQuestChange;
        MainPlayer.OnQuestCancelEvent += OnQuestChange;
        MainPlayer.OnQuestSubmitEvent += OnQuestChange;
        MainPlayer.OnQuestStatusChangeEvent += OnQuestChange;
        MainPlayer.TeamMemberChanged += TeamChanged;
        MainPlayer.TeamDismissed += TeamDismissed;
        MainPlayer.TeamMemberDataChanged += TeamMemberDataChanged;

		items.Add(item);
        HeadItems.Add(HeadItem);
	}

	/// <summary>
	/// Clears the pools and unsubscribes every handler Awake added, so the static events keep no
	/// reference to this destroyed window.
	/// </summary>
	void OnDestroy()
	{
		instance_ = null;
        player.Clear();
		items.Clear();
        HeadItems.Clear();
        TeamHeadItems.Clear();

		RoleObject.OnAddRole -= OnAddRole;
		RoleObject.OnRemoveRole -= OnRemoveRole;
		MainPlayer.OnQuestAcceptEvent -= OnQuestChange;
		MainPlayer.OnQuestCancelEvent -= OnQuestChange;
		MainPlayer.OnQuestSubmitEvent -= OnQuestChange;
		MainPlayer.OnQuestStatusChangeEvent -= OnQuestChange;
        MainPlayer.TeamMemberChanged -= TeamChanged;
        MainPlayer.TeamDismissed -= TeamDismissed;
        MainPlayer.TeamMemberDataChanged -= TeamMemberDataChanged;
	}

    /// <summary>
    /// -1 means no map has been loaded yet, which forces the first Init to build the lists.
    /// </summary>
    int mapid = -1;
	void Init()
	{
        // Returns early while the stored ID still matches the current map, so the per-frame call
        // from Update does real work only after a map change.
        if (mapid == World.currentMapRefid && mapid != -1)
            return;

        mapid = World.currentMap.ID;
        dragmap.Reset();
        dragpanel.Reset();

        // Unavailable warp points are skipped and names are deduplicated, keeping the first
        // available point with each name. Rows and AotumoveWarpPoint address warp points by their
        // index in this list.
        MapWarpPoints.Clear();
        var infos = MapWarpPointTable.GetAllWarpPoints(World.currentMapRefid);
        foreach (var info in infos)
        {
            if (!info.available)
                continue;
            bool contain = false;
            for(int i=0;i<MapWarpPoints.Count;i++)
            {
                if(MapWarpPoints[i].name.Equals(info.name))
                {
                    contain = true;
                    break;
                }
            }
            if (!contain)
            {
                MapWarpPoints.Add(info);
            }
        }
            
        // Nearby roles exclude null slots, team members (drawn by the team markers instead) and
        // the main player. OnAddRole and OnRemoveRole apply the same rule later.
        player.Clear();
        ClientRole[] all = ClientRole.All();
        for (int i = 0; i < all.Length; ++i)
        {
            if (null == all[i])
                continue;
            if (MainPlayer.Instance.IsTeamMember(all[i].Sn))
                continue;
            if(!all[i].IsMainPlayer())
                player.Add(all[i]);
        }
        UpdateNearRoleHeadUI();
		OnNPCActivate();
	}

    /// <summary>
    /// Refuses to open when there is no current map or it has no scene map image, showing a prompt
    /// instead; otherwise window 29 is shown.
    /// </summary>
    public static void OpenWorldMapUI()
    {
        if (World.currentMap == null|| string.IsNullOrEmpty(World.currentMap.SceneMapFilename))
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.MAP_CLOSE,false);
        }
        else
        {
            WindowControl.ShowWindowWithCheckCoExist(29);
        }
    }

    /// <summary>
    /// True only when both scaled dimensions exceed the limits, whereas OnEnable enables dragging
    /// when either one does.
    /// </summary>
    bool CanDragMap()
    {
        return World.currentMap.Width * 10 > maxWidth && World.currentMap.Height * 10 > maxHeight;
    }

	void OnEnable()
	{
		checks[0].isChecked = true;
        // Resizes the map for the current scene and places the three corners at plus or minus half
        // the size around the parent origin. With width 2000 and height 1500, bottom-left sits at
        // (-1000, -750).
        width = World.currentMap.Width * 10;
        height = World.currentMap.Height * 10;
        mapTexture.transform.localScale = new Vector3(width,height,0);
        mapbottomleft.localPosition = new Vector3( -width / 2, -height / 2, 0);
        maptopleft.localPosition = new Vector3(-width / 2, height / 2, 0);
        mapbottomright.localPosition = new Vector3(width / 2, -height / 2, 0);

        UpdateTeamHeadUI();

        if (RoleObject.mainPlayer && RoleObject.mainPlayer.Transform)
        {
            CalculateUIMarkPos(currentmaphead.transform, RoleObject.mainPlayer.Transform.position);
        }
        poslabel.text = string.Format("{0},{1}",(int)RoleObject.mainPlayer.Transform.position.x, (int)RoleObject.mainPlayer.Transform.position.z);
        CalculateUIMarkPos(currentmapMark.transform, GameData.curTargetPos);
        UpdateNearRoleHeadUI();

        // Both textures stay hidden until their asynchronous loads finish; OnmapLoad and
        // OnWorldmapLoad turn them back on.
        mapTexture.enabled = false;
        worldmap.enabled = false;
        if(!string.IsNullOrEmpty(World.currentMap.SceneMapFilename))
            XYSingleAssetLoader.AsyncLoad(string.Format("res/gui/{0}.tex",World.currentMap.SceneMapFilename), OnmapLoad);
		XYSingleAssetLoader.AsyncLoad("res/gui/worldmap.tex",OnWorldmapLoad);

        // Dragging is on if either axis is too large. A per-axis scale of 0 locks the axis that
        // fits, while 0.5 lets the other axis move.
        dragmap.enabled = width > maxWidth || height > maxHeight;
        dragmap.scale.x = width > maxWidth ? 0.5f : 0;
        dragmap.scale.y = height > maxHeight ? 0.5f : 0;

        // The world-map marker appears only for IDs 1 through 8 and moves onto that map's slot,
        // keeping its own z.
        if(World.currentMapRefid < TaoYuanCunMapID || World.currentMapRefid > WuBorderMapID)
        {
            worldMapHead.gameObject.SetActive( false);
        }
        else
        {
            worldMapHead.gameObject.SetActive( true);
            Vector3 pos = worldMapHead.position;
            pos.x = maptfs[World.currentMapRefid - 1].position.x;
            pos.y = maptfs[World.currentMapRefid - 1].position.y;
            worldMapHead.position = pos;


        }
        // Centres the map on the player half a second after opening; SetHeadCenter itself cancels
        // any further pending call.
        Invoke("SetHeadCenter", 0.5f);

		// While the main player stands still, any checked row is unchecked and sent Set(false), so
		// no row stays selected from an earlier move.
		if(RoleObject.mainPlayer && !RoleObject.mainPlayer.IsMoving())
		{
			for(int i=0;i<items.Count;++i)
			{
				if(items[i] && items[i].check && items[i].check.isChecked)
				{
					items[i].check.isChecked = false;
					items[i].SendMessage("Set",false,SendMessageOptions.DontRequireReceiver);
				}
			}
		}
    }

    /// <summary>
    /// The loaded asset becomes the map texture; an asset that is not a texture gives null through
    /// the as cast.
    /// </summary>
    void OnmapLoad(object context, UnityEngine.Object res)
    {
        if (!instance_)
            return;
        mapTexture.enabled = true;
        mapTexture.mainTexture = res as Texture;
    }
    void OnWorldmapLoad(object context, UnityEngine.Object res)
    {
        if (!instance_)
            return;
        worldmap.enabled = true;
        worldmap.mainTexture = res as Texture;
    }
    /// <summary>
    /// Converts a world position to a marker position. World x maps to UI x and world z to UI y,
    /// scaled by UI size over map size and offset from the bottom-left anchor. With map width 200,
    /// UI width 2000 and world x 50, x becomes -1000 + 50 / 200 * 2000 = -500. The marker keeps its
    /// own z, and the result is both applied and returned.
    /// </summary>
    Vector3 CalculateUIMarkPos(Transform tf, Vector3 position)
    {
        Vector3 uipos = mapbottomleft.localPosition;
        uipos.x += position.x / World.currentMap.Width * width;
        uipos.y += position.z / World.currentMap.Height * height;
        uipos.z = tf.localPosition.z;
        tf.localPosition = uipos;
        return uipos;
    }

    /// <summary>
    /// Inverse of CalculateUIMarkPos: the UI offset from bottom-left is scaled back to map units
    /// and returned as world x/z with y 0. In the example above, -500 gives back 50.
    /// </summary>
    Vector3 CalculateRoletargetPos(Transform uitf)
    {
        Vector3 uipos = uitf.localPosition - mapbottomleft.localPosition;
        Vector3 target = new Vector3(uipos.x / width * World.currentMap.Width, 0, uipos.y / height * World.currentMap.Height);
        return target;
    }

    /// <summary>
    /// Any quest change can change which quest an NPC row shows, so all rows are rebuilt.
    /// </summary>
    void OnQuestChange(object sender, MainPlayer.QuestEventArgs args)
    {
        OnNPCActivate();
    }

    /// <summary>
    /// Puts the target mark at the world point of the last UI hit, keeping the mark's depth. It
    /// then converts that point to map coordinates and auto-moves there on the current map.
    /// </summary>
    void AotumoveClick()
    {
        Vector3 pos = UICamera.lastHit.point;
        pos.z = currentmapMark.transform.position.z;
        currentmapMark.transform.position = pos;
        Vector3 target = CalculateRoletargetPos(currentmapMark.transform);
        AutoMove.Goto(target.x, target.z, World.currentMapRefid,false);
    }

    /// <summary>
    /// Pools of marker and row objects that only grow; surplus entries are hidden rather than
    /// destroyed.
    /// </summary>
    List<UISprite> HeadItems = new List<UISprite>();
    List<UISprite> TeamHeadItems = new List<UISprite>();

	List<PlayerQuestItemUI> items = new List<PlayerQuestItemUI>();

    List<MapWarpPointTable.Info> MapWarpPoints = new List<MapWarpPointTable.Info>();
    /// <summary>
    /// MapWarpPoints is filled by Init. player holds the nearby roles and is index-aligned with
    /// HeadItems, which Update relies on when moving markers.
    /// </summary>
    List<ClientRole> player = new List<ClientRole>();

    /// <summary>
    /// Lays out warp points first, at indices 0 to W-1, and NPCs after them at W + n, reusing
    /// pooled rows and cloning the template when the pool is short. Every row is first marked
    /// inactive and only the used rows are marked active again; visibility then follows that flag.
    /// </summary>
    public void OnNPCActivate()
    {
        for(int i=0;i<items.Count;++i)
        {
            items[i].active_ = false;
        }
        for (int i = 0; i < MapWarpPoints.Count; ++i)
        {
            PlayerQuestItemUI panel = null;
			if (items.Count >= i+1)
            {
                panel = items[i];
            }
            else
            {
                GameObject go = NGUITools.AddChild(item.transform.parent.gameObject, item.gameObject);
                panel = go.GetComponent<PlayerQuestItemUI>();
                panel.transform.localScale = item.transform.localScale;
                items.Add(panel);
            }
            panel.active_ = true;
            // Warp rows call AotumoveWarpPoint with their index in MapWarpPoints.
            panel.SetQuest(null, i, this.gameObject, "AotumoveWarpPoint", MapWarpPoints[i].name, PlayerQuestItemUI.ItemType.WarpPoint);
        }
        int index = 0;
        IEnumerable<NpcPosList.Entry> entries = NpcPosList.Get(World.currentMapRefid);
        if (entries != null)
        {
            foreach (NpcPosList.Entry entry in entries)
            {
                // Null entries are skipped here and also when AotumoveNpc counts entries, which
                // keeps the NPC counter passed to each row in step with that count.
                if (entry.Equals(null))
                    continue;
                QuestReference qr = null;
                List<QuestReference> canSubmitQuestList=NpcQuestList.GetCanSubmitQuestList(entry.Role.ID);
                List<QuestReference> unfinishedQuestList = NpcQuestList.GetUnFinishQuestList(entry.Role.ID);
                List<QuestReference> canAcceptQuestList = NpcQuestList.GetCanAcceptQuestList(entry.Role.ID);
                   
               // Quest shown for the NPC: the first quest it can give, else the first it can take
               // back, else the first unfinished one, else none.
               if (canAcceptQuestList != null && canAcceptQuestList.Count > 0)
               {
                   qr = canAcceptQuestList[0];
               }
               else if (canSubmitQuestList != null && canSubmitQuestList.Count > 0)
               {
                   qr = canSubmitQuestList[0];
               }
               else if (unfinishedQuestList != null && unfinishedQuestList.Count > 0)
               {
                   qr = unfinishedQuestList[0];
               }

                PlayerQuestItemUI panel = null;
				int itemIndex = index+MapWarpPoints.Count;
                if (items.Count >= itemIndex+1)
                {
                    panel = items[itemIndex];
                }
                else
                {
                    GameObject go = NGUITools.AddChild(item.transform.parent.gameObject, item.gameObject);
                    panel = go.GetComponent<PlayerQuestItemUI>();
                    panel.transform.localScale = item.transform.localScale;
                    items.Add(panel);
                }
                panel.active_ = true;
                // NPC rows get the NPC counter, not the row index, and call AotumoveNpc with it.
                panel.SetQuest(qr, index, this.gameObject, "AotumoveNpc", entry.Role.Name, PlayerQuestItemUI.ItemType.Quest);
                index++;
            }
        }
		for(int i = 0;i<items.Count;++i)
		{		
			items[i].gameObject.SetActive(items[i].active_);
		}
        grid.repositionNow = true;
        grid.Reposition();
        // Scrolling is enabled only past seven rows; 3 warp points plus 5 NPCs gives 8 and turns
        // it on.
        dragpanel.enabled = index + MapWarpPoints.Count > 7;
    }
    /// <summary>
    /// Walks the NPC entries of the stored map, counting non-null ones, until the count equals
    /// index. It then auto-moves to that NPC and places the target mark at its listed position,
    /// with the entry's y becoming world z. When no entry matches, nothing happens.
    /// </summary>
    void AotumoveNpc(int index)
    {
        // This number will be negative if the entry could not be found
        Vector3 pos = Vector3.zero;
        pos.x = -1f;
        int curindex = 0;

        IEnumerable<NpcPosList.Entry> entries = NpcPosList.Get(mapid);
        if (entries != null)
        {
            foreach (NpcPosList.Entry entry in entries)
            {
                if (entry.Equals(null))
                    continue;
                if (index == curindex)
                {
                    AutoMove.GotoNpc(mapid, (int)entry.Role.ID, false);
                    pos.x = entry.Pos.x;
                    pos.z = entry.Pos.y;
                    // The mark moves only for a non-negative x.
                    if (pos.x >= 0)
                    {
                        CalculateUIMarkPos(currentmapMark.transform, pos);
                    }
                    return;
                }
                else
                {
                    curindex++;
                }
            }
        }
    }
    /// <summary>
    /// Auto-moves to the warp point at index in MapWarpPoints, which must match the row built by
    /// OnNPCActivate. The mark is placed when the point's X is not negative.
    /// </summary>
    void AotumoveWarpPoint(int index)
    {
        Vector3 pos = Vector3.zero;
        pos.x = -1f;
        AutoMove.Goto(MapWarpPoints[index].X, MapWarpPoints[index].Z, mapid,false);
        pos.x = MapWarpPoints[index].X;
        pos.z = MapWarpPoints[index].Z;
        if (pos.x >= 0)
        {
            CalculateUIMarkPos(currentmapMark.transform, pos);
        }
    }

    /// <summary>
    /// Uses Init's filter, so team members and the main player are never in player; only other
    /// roles are removed, and then the markers are redrawn.
    /// </summary>
    void OnRemoveRole(RoleObject role)
    {
        if (null == role)
            return;
        ClientRole cr = role.cr;
        if (null == cr)
            return;

        if (MainPlayer.Instance.IsTeamMember(cr.Sn))
            return;

        if (!cr.IsMainPlayer())
        {
            player.Remove(cr);
            UpdateNearRoleHeadUI();
        }
    }

    /// <summary>
    /// Adds other non-team roles using the same filter as Init and redraws the markers.
    /// </summary>
    void OnAddRole(RoleObject role)
    {
        if (null == role)
            return;
        ClientRole cr = role.cr;
        if (null == cr)
            return;
        if (MainPlayer.Instance.IsTeamMember(cr.Sn))
            return;

        if(!cr.IsMainPlayer())
        {
            player.Add(cr);
            UpdateNearRoleHeadUI();
        }
    }

    /// <summary>
    /// Hides markers beyond the role count, then gives each role a marker, cloning HeadItem when
    /// the pool is short. Enemies are red, other players green and other roles white. Players use
    /// size 25 and other roles 18, which overrides the scale copied from the row template. A marker
    /// is positioned only when its role has a live RoleObject.
    /// </summary>
    void UpdateNearRoleHeadUI()
    {
        for(int i = player.Count;i < HeadItems.Count;++i)
        {
            HeadItems[i].gameObject.SetActive(false);
        }
        UISprite us = null;
        for (int i = 0; i < player.Count; ++i)
        {
            if (HeadItems.Count >= i+1)
            {
                us = HeadItems[i];
            }
            else
            {
                GameObject go = NGUITools.AddChild(HeadItem.transform.parent.gameObject, HeadItem.gameObject);
                us = go.GetComponent<UISprite>();
                us.transform.localScale = item.transform.localScale;
                HeadItems.Add(us);
            }
            us.gameObject.SetActive(true);
            if (MainPlayer.Instance.IsDefinitelyEnemy(player[i]))
            {
                us.spriteName = "dian_red";
                if (player[i].IsPlayer)
                    us.transform.localScale = Vector3.one * 25;
                else
                    us.transform.localScale = Vector3.one * 18;
            }
            else
            {
                if (player[i].IsPlayer)
                {
                    us.spriteName = "dian_green";
                    us.transform.localScale = Vector3.one * 25;
                }
                else
                {
                    us.spriteName = "dian_white";
                    us.transform.localScale = Vector3.one * 18;
                }
            }
            RoleObject role = RoleObject.Getrole(player[i]);
            if (role)
            {
                CalculateUIMarkPos(us.transform, role.Transform.position);
            }
        }
    }
    /// <summary>
    /// Hides every team marker; it is also the first step of UpdateTeamHeadUI.
    /// </summary>
    void TeamDismissed()
    {
        for (int i = 0; i < TeamHeadItems.Count; ++i)
        {
            TeamHeadItems[i].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Both team-change events redraw all team markers.
    /// </summary>
    void TeamChanged()
    {
        UpdateTeamHeadUI();
    }

    void TeamMemberDataChanged(TeamMember member)
    {
        UpdateTeamHeadUI();
    }

    /// <summary>
    /// Starts with all team markers hidden and shows one per online team member other than the main
    /// player, in member order. Markers are reused by a separate counter, so skipped members leave
    /// no gaps. New clones are named after the member and sized 30. Positions come from the
    /// member's x and y, with y taken as world z.
    /// </summary>
    void UpdateTeamHeadUI()
    {
        TeamDismissed();
        UISprite us = null;

        List<TeamMember> members = MainPlayer.Instance.GetAllTeamMember();
        int index = 0;
        for (int i = 0; i < members.Count; ++i)
        {
            if (!members[i].online || members[i].Sn == MainPlayer.Instance.Sn)
                continue;
            if (TeamHeadItems.Count >= index + 1)
            {
                us = TeamHeadItems[index];
            }
            else
            {
                GameObject go = NGUITools.AddChild(HeadItem.transform.parent.gameObject, HeadItem.gameObject);
                go.name = "TeamMember_" + members[i].Name;
                us = go.GetComponent<UISprite>();
                us.transform.localScale = Vector3.one * 30;
                TeamHeadItems.Add(us);
            }
            us.gameObject.SetActive(true);
            us.spriteName = "dian_green";
            Vector3 TeamMemberPos = Vector3.zero;
            TeamMemberPos.x = members[i].x;
            TeamMemberPos.z = members[i].y;
            CalculateUIMarkPos(us.transform, TeamMemberPos);
            index++;
        }
    }
    /// <summary>
    /// Each frame runs Init, which does nothing unless the map changed. Then, if the main player
    /// and its animator exist, it follows the player while moving or restores dragging when still,
    /// and moves the nearby player and monster markers.
    /// </summary>
    void Update()
    {
        Init();
        if (!RoleObject.mainPlayer || !RoleObject.mainPlayer.xyRoleMotionAnimator)
            return;
        if (RoleObject.mainPlayer.IsMoving())
        {
            // While the player moves, the map pans to follow the head, and the target mark and
            // coordinates label stay current.
            MoveMap();
            if(!currentmapMark.activeInHierarchy)
                currentmapMark.SetActive(true);
            CalculateUIMarkPos(currentmaphead.transform, RoleObject.mainPlayer.Transform.position);
            poslabel.text = string.Format("{0},{1}", (int)RoleObject.mainPlayer.Transform.position.x, (int)RoleObject.mainPlayer.Transform.position.z);
        }
        else
        {
            // MoveMap turns dragContent off while following, so it is turned back on once the
            // player stops.
            if(!dragContent.enabled)
                dragContent.enabled = true;
			if(currentmapMark.activeInHierarchy)
				currentmapMark.SetActive(false);
        }

        for (int i = 0;i < player.Count;++i)
        {
            if (player[i] == null)
                continue;
            if (player[i].IsPlayer || player[i].IsMonster)
            {
                RoleObject role = RoleObject.Getrole(player[i]);
                if (role)
                {
                    // Uses HeadItems[i] for player[i], relying on UpdateNearRoleHeadUI having kept
                    // the two lists aligned.
                    CalculateUIMarkPos(HeadItems[i].transform,role.Transform.position);
                }
            }
        }
    }

    /// <summary>
    /// Corners of a 2-unit box around the player head, rebuilt on each MoveMap call.
    /// </summary>
    Vector3 headMin_;
    Vector3 headMax;
    public void MoveMap()
    {
        // No panning when the map fits on both axes.
        if (width < maxWidth && height < maxHeight)
            return;

        Vector3 pos = currentmaphead.transform.position;
        // The box spans one unit on each side of the head, with min above and to the left and max
        // below and to the right, matching the topleft and bottomright order.
        headMin_ = pos;
        headMin_.x -= 1;
        headMin_.y += 1;

        headMax = pos;
        headMax.x += 1;
        headMax.y -= 1;

        // ConstrainRect gives the shift that keeps the box inside the show area.
        Vector2 v = NGUIMath.ConstrainRect(headMin_, headMax, topleft.position, bottomright.position);
        Vector3 v3 = currentmaphead.transform.position - maptopleft.position;
        Vector3 v4 = currentmaphead.transform.position - mapbottomright.position;
        Vector3 v5 = topleft.position - maptopleft.position;
        Vector3 v6 = bottomright.position - mapbottomright.position;
        // An axis gets no shift if the map fits on it. It also gets none if the head is within one
        // unit of a map edge and the show area already sits within 0.05 of that same edge, so the
        // view stops at the map border.
        if (width < maxWidth || (((Mathf.Abs(v3.x) <= 1 && Mathf.Abs(v5.x) <= 0.05f) || (Mathf.Abs(v4.x) <= 1 && Mathf.Abs(v6.x) <= 0.05f))))
        {
            v.x = 0;
        }
        if (height < maxHeight || (((Mathf.Abs(v3.y) <= 1 && Mathf.Abs(v5.y) <= 0.05f) || (Mathf.Abs(v4.y) <= 1 && Mathf.Abs(v6.y) <= 0.05f))))
        {
            v.y = 0;
        }

        if (v != Vector2.zero)
        {
            // The shift is multiplied by 100 before moving the panel, and the panel is then
            // clamped to its bounds.
            dragmap.MoveRelative(v * 100);
            dragmap.RestrictWithinBounds(true);
        }
        // Disabled so the user can't drag while the map follows; Update re-enables it when the
        // player stops.
        if(dragContent.enabled)
            dragContent.enabled = false;
    }

    /// <summary>
    /// Shifts the map by the world offset from the head to CenterTf, dropping the z part and any
    /// axis on which the map fits. It then clamps and releases the panel. Nothing moves if the map
    /// fits on both axes.
    /// </summary>
    void SetHeadCenter()
    {
        CancelInvoke("SetHeadCenter");
        if(width > maxWidth || height > maxHeight)
        {
            Vector3 offset = CenterTf.position - currentmaphead.transform.position;
            if (width < maxWidth)
            {
                offset.x = 0;
            }
            if (height < maxHeight)
            {
                offset.y = 0;
            }
            offset.z = 0;
            dragmap.MoveAbsolute(offset);
            dragmap.RestrictWithinBounds(true);
            dragmap.Press(false);
        }
    }


    void Close()
    {
        gameObject.SetActive(false);
    }
}
