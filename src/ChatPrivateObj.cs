/*
 * Picker for the private-chat recipient: a text input plus four name slots that page through
 * either recent chat partners (list index 0) or online friends (list index 1). OnEnable fills the
 * input from ChatUI.RecvName, shows the recent list and subscribes to relationship changes, and
 * OnDisable removes that subscription. Touching a filled slot copies its name into the input, and
 * OnOK checks that the name is neither empty nor the local player's before passing it to
 * ChatUI.setPrivateChat and hiding the window.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChatPrivateObj : MonoBehaviour
{
    /// <summary>
    /// Last instance to wake; setFriendToInput writes into it and does nothing before any instance
    /// exists.
    /// </summary>
    private static ChatPrivateObj instance_;
    public UIInput input_;
    public UILabel noPlayerPrompt_;
    public UILabel recentCheckboxLabel_;
    public UILabel friendCheckboxLabel_;
    public GameObject buttonUpObject_;
    public GameObject buttonDownObject_;
    public GameObject playerInfoObject_;

    /// <summary>
    /// The slot count sets the page size. Paging and slot-to-player mapping both use
    /// playerNames_.Length, and the four OnHandlePalyer handlers pass slots 0 to 3.
    /// </summary>
    public UILabel[] playerNames_ = new UILabel[4];
    //当前查看的列表类型
    private int currentListIndex_ = 0;
    //当前查看的页面
    private int currentListPage_ = 0;
    /// <summary>
    /// Snapshot of online friends taken by OnHandleFrientList; the page and touch handlers index
    /// this copy, not the live friend table.
    /// </summary>
    private List<ClientRelationMem> onlineFriends = new List<ClientRelationMem>();

    void Awake()
    {
        instance_ = this;
    }

    /// <summary>
    /// Label colour of the active list tab; the other tab's label is grey.
    /// </summary>
    private static Color ChechBoxHighligtColor = new Color32(38, 212, 223, 255);
    void OnEnable()
    {
        if (instance_ != null)
        {
            input_.text = ChatUI.RecvName;
            OnHandleRecentList();

            // Paired with the removal in OnDisable so that repeated enable and disable cycles do
            // not stack handlers.
            MainPlayer.RelationShipChanged += OnRefreshFriendList;
        }
    }

    void OnDisable()
    {
        MainPlayer.RelationShipChanged -= OnRefreshFriendList;
    }

    public static void setFriendToInput(string playerName)
    {
        if (instance_ != null)
        {
            instance_.input_.text = playerName;
        }
    }

    void OnRefreshFriendList()
    {
        // Only the friend view depends on friend data, and a refresh rebuilds the snapshot and
        // jumps back to page 0.
        if (currentListIndex_ == 1)
        {
            OnHandleFrientList();
        }
    }

    #region 功能按钮

    /// <summary>
    /// 发送私聊按钮
    /// </summary>
    void OnOK()
    {
        // Exact string comparison: blank input and the local player's own name are both rejected
        // with a prompt, and the window stays open.
        if (input_.text != string.Empty)
        {
            //不能自言自语
            if (input_.text != MainPlayer.Instance.Name)
            {
                ChatUI.setPrivateChat(input_.text);
                CloseWnd();
            }
            else
            {
                GameMessgeUI.ShowPrompt(ErrorCodes.CHAT_OBJ_NOT_SELF, false, 0,
                    40, 1.5f);
            }
        }
        else
        {
            GameMessgeUI.ShowPrompt(ErrorCodes.CHAT_OBJ_NOT_EMPTY, false, 0,
                        40, 1.5f);
        }
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    void OnCloseWnd()
    {
        CloseWnd();
    }
    void CloseWnd()
    {
        if (gameObject.activeInHierarchy)
        {
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 关闭
    /// </summary>

    void OnCloseBt()
    {
        CloseWnd();
    }

    #endregion

    #region 页面处理
    //处理最近联系人列表
    private void OnHandleRecentList()
    {
        recentCheckboxLabel_.color = ChechBoxHighligtColor;
        friendCheckboxLabel_.color = Color.gray;
        currentListIndex_ = 0;
        // With no recent partners, the slots are hidden behind a prompt and no page is built.
        if (Chat.Instance.RecentChatPlayers.Count == 0)
        {
            noPlayerPrompt_.gameObject.SetActive(true);
            noPlayerPrompt_.text = ErrorCodes.GetText(ErrorCodes.CHAT_PRIVATE_INPUT_NOPLAYER_RECENT);
            playerInfoObject_.SetActive(false);
        }
        else
        {
            noPlayerPrompt_.gameObject.SetActive(false);
            playerInfoObject_.SetActive(true);
            SetRecentListPage(0);
        }

    }


    //处理好友列表
    private void OnHandleFrientList()
    {
        friendCheckboxLabel_.color = ChechBoxHighligtColor;
        recentCheckboxLabel_.color = Color.gray;
        currentListIndex_ = 1;

        onlineFriends.Clear();
        foreach (var item in MainPlayer.Instance.Friends.Values)
        {
            if (item.OnLine) onlineFriends.Add(item);
        }

        if (onlineFriends.Count == 0)
        {
            noPlayerPrompt_.gameObject.SetActive(true);
            noPlayerPrompt_.text = ErrorCodes.GetText(ErrorCodes.CHAT_PRIVATE_INPUT_NOPLAYER_FRIEND);
            playerInfoObject_.SetActive(false);
        }
        else
        {
            noPlayerPrompt_.gameObject.SetActive(false);
            playerInfoObject_.SetActive(true);
            SetFriendListPage(0);
        }
    }

    /// <summary>
    /// 向上翻页
    /// </summary>
    private void OnHandleButtonUp()
    {
        // There is no bounds check here. The page stays in range only because SetRecentListPage
        // and SetFriendListPage hide the up button object on page 0 and the down button object on
        // the last page.
        currentListPage_--;
        if (currentListIndex_ == 0)
        {
            SetRecentListPage(currentListPage_);
        }
        else
        {
            SetFriendListPage(currentListPage_);
        }
    }

    /// <summary>
    /// 向下翻页
    /// </summary>
    private void OnHandleButtonDown()
    {
        currentListPage_++;
        if (currentListIndex_ == 0)
        {
            SetRecentListPage(currentListPage_);
        }
        else
        {
            SetFriendListPage(currentListPage_);
        }
    }

    //设置最近玩家的显示页
    private void SetRecentListPage(int page)
    {
        currentListPage_ = page;
        int _count = Chat.Instance.RecentChatPlayers.Count;
        // Ceiling of count over slots: 9 recent players with 4 slots give 9/4 = 2 plus 1 = 3
        // pages, so page 2 shows entry 8 and three grey no-record slots.
        int maxPage = _count / playerNames_.Length + ((_count % playerNames_.Length) > 0 ? 1 : 0);
        //向上翻页按钮
        buttonUpObject_.SetActive(currentListPage_ != 0);
        //向下翻页按钮
        buttonDownObject_.SetActive(currentListPage_ != maxPage - 1);

        // Keys come in dictionary enumeration order. OnHandleTouchPlayer rebuilds the same key
        // list, so a slot maps to the same player as long as the dictionary is unchanged between
        // display and touch.
        List<int> _sn=new List<int>(Chat.Instance.RecentChatPlayers.Keys);
        int curIndex = 0;
        for (int i = 0; i < playerNames_.Length; i++)
        {
            // For example, page 1 and slot 2 give entry 1 × 4 + 2 = 6.
            curIndex = currentListPage_ * playerNames_.Length + i;
            if (curIndex < _count)
            {
                playerNames_[i].text = Chat.Instance.RecentChatPlayers[_sn[curIndex]].playerName;
                playerNames_[i].color = Color.white;
            }
            else
            {
                playerNames_[i].text = ErrorCodes.GetText(ErrorCodes.CHAT_PRIVATE_INPUT_NORECORD);
                playerNames_[i].color = Color.gray;
            }
        }
    }

    /// <summary>
    /// 设置好友页面
    /// </summary>
    /// <param name="page"></param>
    private void SetFriendListPage(int page)
    {
        currentListPage_ = page;
        int _friendCount = onlineFriends.Count;
        // Same page count as the recent list, taken from the snapshot so it agrees with the names
        // shown.
        int maxPage = _friendCount / playerNames_.Length + ((_friendCount % playerNames_.Length) > 0 ? 1 : 0);

        buttonUpObject_.SetActive(currentListPage_ != 0);
        buttonDownObject_.SetActive(currentListPage_ != maxPage - 1);
        int curIndex = 0;
        for (int i = 0; i < playerNames_.Length; i++)
        {
            curIndex = currentListPage_ * playerNames_.Length + i;
            if (curIndex < _friendCount)
            {
                playerNames_[i].text = onlineFriends[curIndex].YourName;
                playerNames_[i].color = Color.white;
            }
            else
            {
                playerNames_[i].text = ErrorCodes.GetText(ErrorCodes.CHAT_PRIVATE_INPUT_NORECORD);
                playerNames_[i].color = Color.gray;
            }
        }
    }
    #endregion

    #region 玩家的选择

    //玩家的点击事件
    private void OnHandlePalyer1()
    {
        // Each handler passes its fixed slot index, 0 to 3, to OnHandleTouchPlayer.
        OnHandleTouchPlayer(0);
    }

    private void OnHandlePalyer2()
    {
        OnHandleTouchPlayer(1);
    }

    private void OnHandlePalyer3()
    {
        OnHandleTouchPlayer(2);
    }

    private void OnHandlePalyer4()
    {
        OnHandleTouchPlayer(3);
    }

    /// <summary>
    /// 处理选择玩家的回调
    /// </summary>
    /// <param name="index">索引</param>
    private void OnHandleTouchPlayer(int index)
    {
        // The slot is turned back into a list position the same way the page was filled; positions
        // past the end belong to grey no-record slots and are ignored.
        int _curPlayer = currentListPage_ * playerNames_.Length + index;
        if (currentListIndex_ == 0)
        {
            
            List<int> _sn=new List<int>(Chat.Instance.RecentChatPlayers.Keys);
            if (_curPlayer < 0 || _curPlayer >= _sn.Count)
            {
                return;
            }
            input_.text = Chat.Instance.RecentChatPlayers[_sn[_curPlayer]].playerName;
        }
        else
        {
            if (_curPlayer < 0 || _curPlayer >= onlineFriends.Count)
            {
                return;
            }
            input_.text = onlineFriends[_curPlayer].YourName;
        }
    }

    #endregion

}
