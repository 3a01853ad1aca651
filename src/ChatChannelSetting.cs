/*
 * Channel filter panel: when shown, it loads the Chat filter flag of six channels into its
 * checkboxes, and when hidden, it writes each checkbox state back through Chat.SetChatFilter.
 */
using UnityEngine;

public class ChatChannelSetting : MonoBehaviour {
    
    private static ChatChannelSetting instance_;
    /// <summary>
    /// Slots 0 to 5 map in order to world, camp, nation, team, private and system, so the inspector
    /// array needs at least six entries in that order.
    /// </summary>
    public UICheckbox[] checkBoxs_;

    void Awake()
    {
        instance_ = this;
    }

    void OnEnable()
    {

        if (instance_ != null)
        {
            checkBoxs_[0].isChecked = Chat.Filter((int)ChatUI.CHANNEL_WORLD);
            checkBoxs_[1].isChecked = Chat.Filter((int)ChatUI.CHANNEL_CAMP);
            checkBoxs_[2].isChecked = Chat.Filter((int)ChatUI.CHANNEL_NATION);
            checkBoxs_[3].isChecked = Chat.Filter((int)ChatUI.CHANNEL_TEAM);
            checkBoxs_[4].isChecked = Chat.Filter((int)ChatUI.CHANNEL_PRIVATE);
            checkBoxs_[5].isChecked = Chat.Filter((int)ChatUI.CHANNEL_SYSTEM);
        }
    }

    void OnDisable()
    {
        if (instance_ != null)
        {
            Chat.SetChatFilter((int)ChatUI.CHANNEL_WORLD, checkBoxs_[0].isChecked);
            Chat.SetChatFilter((int)ChatUI.CHANNEL_CAMP, checkBoxs_[1].isChecked);
            Chat.SetChatFilter((int)ChatUI.CHANNEL_NATION, checkBoxs_[2].isChecked);
            Chat.SetChatFilter((int)ChatUI.CHANNEL_TEAM, checkBoxs_[3].isChecked);
            Chat.SetChatFilter((int)ChatUI.CHANNEL_PRIVATE, checkBoxs_[4].isChecked);
            Chat.SetChatFilter((int)ChatUI.CHANNEL_SYSTEM, checkBoxs_[5].isChecked);
        }
    }

}
