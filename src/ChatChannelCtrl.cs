/*
 * Channel tab button: a click runs ChatUI's reset calls for check buttons, menu and window, marks
 * this tab's index and label text as checked, then selects the channel by index.
 */
using UnityEngine;

/// <summary>
/// 聊天频道管理
/// </summary>
public class ChatChannelCtrl : MonoBehaviour 
{
    public UICheckbox checkBox_;
    public UILabel Label_;
    public int index;
    private string _channelName;

    public string channelName
    {
        get
        {
            return Label_.text;
        }
        set
        {
            _channelName = value;
        }
    }

    void Start()
    {
        channelName = Label_.text;
    }
    void OnClick()
    {
        ChatUI.setCheckButtonState();
        ChatUI.MenuClear();
        ChatUI.ClearWnd();
        ChatUI.setCheckChannel(index, channelName);

        ChatUI.selectChannel(index);
    }
}
