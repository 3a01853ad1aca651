using UnityEngine;

/// <summary>
/// One row of a list of quests or places (the quest window's quest list, the world map's list of
/// exits and NPCs): its name, a mark on rows that have a quest and a mark on exits. Choosing the
/// row sends functionName with the row's index to the target: when the row's check box turns on
/// (OnActivate), or on a click for a row without one. active_ marks the rows of the pool
/// the list uses.
/// </summary>
public class PlayerQuestItemUI : MonoBehaviour
{
    public enum ItemType
    {
        /// <summary>A quest, or an NPC with the quest shown beside it (none when it has none).</summary>
        Quest,
        /// <summary>An exit of the map.</summary>
        WarpPoint,
    }

    public UILabel NameLabel;
    public GameObject QuestMark;
    public GameObject WarpPointMark;
    /// <summary>The row's check box (on the row itself); rows of one list form a radio group.</summary>
    public UICheckbox check;

    public bool active_ = false;

    int index_;
    GameObject target_;
    string functionName_;

    public void SetQuest(QuestReference quest, int index, GameObject target, string functionName, string name, ItemType type)
    {
        index_ = index;
        target_ = target;
        functionName_ = functionName;
        if (NameLabel != null)
            NameLabel.text = name;
        if (QuestMark != null)
            QuestMark.SetActive(type == ItemType.Quest && quest != null);
        if (WarpPointMark != null)
            WarpPointMark.SetActive(type == ItemType.WarpPoint);
    }

    public void OnActivate(bool isActive)
    {
        if (isActive)
            Choose();
    }

    void OnClick()
    {
        if (check == null)
            Choose();
    }

    void Choose()
    {
        if (target_ != null && !string.IsNullOrEmpty(functionName_))
            target_.SendMessage(functionName_, index_, SendMessageOptions.DontRequireReceiver);
    }
}
