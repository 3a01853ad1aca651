using UnityEngine;

/// <summary>
/// One dungeon of the elite dungeon list (EliteDumplicate): the map's name, its recommended level,
/// the level it opens at and the free entries left today. Clicking it asks the server for the
/// map's team rooms; the room list opens when they arrive (TeamView). A map the player's level
/// has not reached is shown locked and says so when clicked.
/// </summary>
public class DungeonItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel LevelLabel;
    public UILabel CountLabel;
    /// <summary>Shown while the player's level is below the map's opening level.</summary>
    public GameObject LockMark;

    int mapId_;

    public void setEliteItemInfo(EliteDungeon elite)
    {
        mapId_ = elite.dungeon;
        MapReference map = Global.mapr_mgr.GetReference(mapId_);
        if (map == null)
        {
            gameObject.SetActive(false);
            return;
        }
        bool open = MainPlayer.Instance.Level >= map.NeedLevelMin;
        if (NameLabel != null)
            NameLabel.text = map.Name;
        if (LevelLabel != null)
            LevelLabel.text = open
                ? string.Format("{0}" + ErrorCodes.GetText(ErrorCodes.COMMON_LEVEL), map.RecommendLevel)
                : ErrorCodes.GetText(ErrorCodes.TEAM_PROMPT_LEVEL_LABEL) + map.NeedLevelMin;
        if (CountLabel != null)
        {
            int free;
            int extra;
            int enter = MainPlayer.Instance.GetDungeonEnterCount(mapId_, out free, out extra);
            CountLabel.text = string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_TODAY_FREE_TIME) + ": {0}/{1}", Mathf.Max(free + extra - enter, 0), free + extra);
        }
        if (LockMark != null)
            LockMark.SetActive(!open);
    }

    void OnClick()
    {
        MapReference map = Global.mapr_mgr.GetReference(mapId_);
        if (map == null)
            return;
        if (MainPlayer.Instance.Level < map.NeedLevelMin)
        {
            GameMessgeUI.ShowPrompt(string.Format(ErrorCodes.GetText(ErrorCodes.NEED_LEVEL), map.NeedLevelMin), false);
            return;
        }
        TeamView.RequestList(mapId_);
    }
}
