/*
 * Formats chat records for display. OnChatContent builds a header from the channel name, camp and
 * VIP tags for world and team, then a sender link or the private-chat direction text, and appends
 * the message. ForEquipParam then rewrites each five-field item token, such as
 * [1001:Sword:55:3:0], into link markup with a quality-coloured name. getProtoTextBySn and
 * FormatEquipProto produce tokens in that same layout, and the remaining helpers map channels to
 * colours and check names against the blacklist.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Text.RegularExpressions;

/// <summary>
/// 处理聊天特殊显示的中间层
/// </summary>
public static class ChatMiddle
{
#region Old Codes
    private enum Special_Type
    {
        Equip = 0,
        Face = 1
    }

    #region 聊天标题显示
    
    /// <summary>
    /// Scratch string for setChatRecordHead; each listed channel case reassigns it before the camp
    /// and VIP tags are appended.
    /// </summary>
    static string cur_string = string.Empty;
    
    /// <summary>
    /// 类型,阵营,VIP等级
    /// </summary>
    private static string setChatRecordHead(int type,int camp,bool is_vip, int vip_level)
    {
        // Camp, nation, private and system return just the channel name, while world and team
        // break out to get the suffixes. For example, world with Wei camp and VIP level 3 gives
        // the world text, then the Wei text in brackets, then [v3].
        switch (type)
        {
                
            case (int)ChatUI.CHANNEL_WORLD:
                cur_string = ErrorCodes.GetText(ErrorCodes.CHAT_WORLD);
                break;
            case (int)ChatUI.CHANNEL_CAMP:
                cur_string = ErrorCodes.GetText(ErrorCodes.CHAT_CAMP);
                return cur_string;
            case (int)ChatUI.CHANNEL_NATION:
                cur_string = ErrorCodes.GetText(ErrorCodes.CHAT_NATION);
                return cur_string;
            case (int)ChatUI.CHANNEL_TEAM:
                cur_string = ErrorCodes.GetText(ErrorCodes.CHAT_TEAM);
                break;
            case (int)ChatUI.CHANNEL_PRIVATE:
                cur_string = ErrorCodes.GetText(ErrorCodes.CHAT_PRIVATE);
                return cur_string;
            case (int)ChatUI.CHANNEL_SYSTEM:
                cur_string = ErrorCodes.GetText(ErrorCodes.CHAT_SYSTEM);
                return cur_string;
            default:
                break;
        }
        if (camp != (int)PlayerMode.CAMP.NONE)
        {
            switch (camp)
            {
                case (int)PlayerMode.CAMP.SHU:
                    cur_string += string.Format("[{0}]", ErrorCodes.GetText(ErrorCodes.CAMP_SHU));
                    break;
                case (int)PlayerMode.CAMP.WEI:
                    cur_string += string.Format("[{0}]", ErrorCodes.GetText(ErrorCodes.CAMP_WEI));
                    break;
                case (int)PlayerMode.CAMP.WU:
                    cur_string += string.Format("[{0}]", ErrorCodes.GetText(ErrorCodes.CAMP_WU));
                    break;
                default:
                    break;
            }
        }
        if (is_vip)
        {
            cur_string += string.Format("[v{0}]", vip_level);
        }
        return cur_string;
    }
#endregion

    /// <summary>
    /// 具体的消息处理
    /// </summary>
    private static void ChatMsgDeal(ref string text, GroupCollection g, int index)
    {
        // Groups come from the ForEquipParam pattern: 1 is the player sn, 2 the item name, 3 the
        // item sn and 4 the quality, while g[0] is the whole bracketed token.
        string dealText = g[0].Value; //需要替换的字符
        int color = 0;
        // A non-numeric or out-of-range quality field leaves the colour at 0.
        int.TryParse(g[4].Value, out color);   //品质
        string hh = string.Format("[link=name=chatitem&itemsn={0}&playersn={1}]",
        g[3].Value, g[1].Value);
        string displayText = hh + ItemReference.GetColorByQulityEn(color, g[2].Value) + "[/link]";
        // Replace swaps every copy of this token at once, so identical repeated tokens are all
        // handled by one match.
        text = text.Replace(dealText, displayText);
    }

    /// <summary>
    /// 替换特殊格式的内容
    /// </summary>
    public static void ForEquipParam(ref string text)
    {
        //正确的表达式
        string sPattern = @"\[(\w+)\:(.{0,20})\:(\w+)\:(\w+)\:(\w+)\]";

        // The name field takes up to 20 characters of anything, colons included, but backtracking
        // lets the last three word fields anchor the match; for [1001:Sword:55:3:0], group 2 is
        // Sword.
        Regex re = new Regex(sPattern);
        Match math = re.Match(text);
        while (math.Success)
        {
            //处理装备部分
            ChatMsgDeal(ref text, math.Groups, math.Index);


            // Each pass rescans from the start, so the loop ends only once no token of this shape
            // is left; the inserted link begins with [link=, which the pattern cannot match
            // because = is not a word character.
            math = re.Match(text);
        }

    }

    private static string CurHeadString(MaintainChat chat, int type)
    {
        if (chat == null)
        {
            return null;
        }

        string retHeadString = setChatRecordHead(type, chat.senderCamp, chat.isVip, chat.vipLevel);
        //不显示系统消息头像
        if(type == ChatUI.CHANNEL_SYSTEM)
        {
            // System messages get only the channel name, with no sender link.
            return retHeadString;
        }
        // [玩家名套超链接]
        string senderNameHyperLink = string.Format("[link=name=chatname&playersn={0}&playername={1}]{2}[/link]",
            chat.senderSN,chat.senderName, chat.senderName);
        // Private messages read as someone to you when another player sent them. When the local
        // player is the sender, the link points to the receiver instead, and that receiver is
        // added to the recent contacts that ChatPrivateObj lists.
        if (type == ChatUI.CHANNEL_PRIVATE)
        {
            if (chat.senderName != MainPlayer.Instance.Name)
            {
                retHeadString += string.Format(ErrorCodes.GetText(ErrorCodes.CHAT_SAY_PLAYER_TO_YOU), senderNameHyperLink);
            }
            else
            {
                senderNameHyperLink = string.Format("[link=name=chatname&playersn={0}&playername={1}]{2}[/link]", 
                    chat.receiverSn, chat.receiverName, chat.receiverName);
                retHeadString += string.Format(ErrorCodes.GetText(ErrorCodes.CHAT_SAY_YOU_TO_PLAYER), senderNameHyperLink);
                Chat.Instance.AddRecentPlayer(chat.receiverSn, chat.receiverName);
            }

        }
        else if (type == ChatUI.CHANNEL_TEAM)
        {
            // Team and every other channel get the same white sender link followed by a colon.
            retHeadString += string.Format("[ffffff]{0}[-]:", senderNameHyperLink);
        }
        else
        {
            retHeadString += string.Format("[ffffff]{0}[-]:", senderNameHyperLink);
        }
        return retHeadString;
    }


    /// <summary>
    /// 获取聊天记录的内容
    /// </summary>
    /// <param name="chat">聊天记录</param>
    /// <param name="type">聊天类型</param>
    public static void OnChatContent(MaintainChat chat, int type, ref string textcontent)
    {
        textcontent = string.Empty;
        if (chat == null)
        {
            return;
        }
        string headString = string.Empty;
        headString = CurHeadString(chat, type);
        // Item tokens are expanded after the header is joined, so the header and the message are
        // scanned together.
        textcontent = headString + chat.content;
        ChatMiddle.ForEquipParam(ref textcontent);
    }

    /// <summary>
    /// 获得聊天颜色
    /// </summary>
    public static Color GetChannelColor(int type)
    {
        // These RGB values match the hex tags in GetChannelColorText after rounding, for example
        // 0.89 × 255 ≈ 227 = e3 and 0.75 × 255 ≈ 192 = c0. Keep both switches in step when a
        // channel colour changes.
        Color cur;
        switch (type)
        {
            case (int)ChatUI.CHANNEL_WORLD:
                cur = new Color(0.5f, 1.0f, 0.5f);
                break;
            case (int)ChatUI.CHANNEL_CAMP:
                cur = new Color(1, 0.5f, 0);
                break;
            case (int)ChatUI.CHANNEL_NATION:
                cur = new Color(0.89f, 0.89f, 0);
                break;
            case (int)ChatUI.CHANNEL_TEAM:
                cur = new Color(0.5f, 1f, 1f);
                break;
            case (int)ChatUI.CHANNEL_PRIVATE:
                cur = new Color(1, 0.5f, 0.75f);
                break;
            case (int)ChatUI.CHANNEL_SYSTEM:
                cur = new Color(1, 1, 1);
                break;
            default:
                cur = new Color(1, 1, 1);
                break;
        }
        return cur;
    }

    public static string GetChannelColorText(int type, string content)
    {
        String retString;
        switch (type)
        {
            case (int)ChatUI.CHANNEL_WORLD:
                retString = string.Format("[80ff80]{0}[-]", content);
                break;
            case (int)ChatUI.CHANNEL_CAMP:
                retString = string.Format("[ff8000]{0}[-]", content);
                break;
            case (int)ChatUI.CHANNEL_NATION:
                retString = string.Format("[e3e300]{0}[-]", content);
                break;
            case (int)ChatUI.CHANNEL_TEAM:
                retString = string.Format("[80ffff]{0}[-]", content);
                break;
            case (int)ChatUI.CHANNEL_PRIVATE:
                retString = string.Format("[ff80c0]{0}[-]", content);
                break;
            case (int)ChatUI.CHANNEL_SYSTEM:
                retString = string.Format("[ffffff]{0}[-]", content);
                break;
            default:
                // Unknown channels get an empty colour tag, unlike GetChannelColor, which falls
                // back to white.
                retString = string.Format("[]{0}[-]", content);
                break;
        }
        return retString;
    }

    /// <summary>
    /// 检测Black的表里面是否有这个名字
    /// </summary>
    public static bool CheckBlackListInChat(string name)
    {
        //循环字典
        string curPlayer = string.Empty;
        // Linear scan over every blacklist entry, comparing YourName with ordinal, case-sensitive
        // equality; it returns true on the first match and false for an empty list.
        Dictionary<int, ClientRelationMem> _infos = MainPlayer.Instance.Blacks;
        foreach (int dic in _infos.Keys)
        {
            curPlayer = _infos[dic].YourName;
            if (string.Equals(name, curPlayer))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 装备协议
    /// </summary>
    private static string formatEquipProto(string equipName, long plSn, long ItemSn, short qulity)
    {
        // Five fields in the order ForEquipParam reads them: player sn, name, item sn, quality and
        // a fixed 0 in the last slot.
        return string.Format("[{0}:{1}:{2}:{3}:{4}]", plSn, equipName, ItemSn, qulity, 0);
    }

    public static string FormatEquipProto(string equipName, int plSn, long ItemSn, short qulity)
    {
        return formatEquipProto(equipName, plSn, ItemSn, qulity);
    }

    //获取物品的聊天协议
    private static string getProtoTextBySn(long pSn)
    {
        string result=null;
        ClientItem item;
        //遍历物品栏
        for (int i = 0; i < MainPlayer.Instance.bagSize; i++)
        {
            item = MainPlayer.Instance.BagGetByIndex(i);
            if (item != null && item.sn == pSn)
            {
                // The fifth field records where the item was found: BAG here and INHERENT for
                // equipped items.
                result = string.Format("[{0}:{1}:{2}:{3}:{4}]",
                MainPlayer.Instance.Sn, item.reference.Name, item.sn, item.quality, (int)ClientItem.ItemSourceType.BAG);
            }
        }
        // Neither loop stops on a match, so a later hit overwrites an earlier one and an equipped
        // item wins over a bag item with the same sn; the result is null when the sn appears in
        // neither.
        for (int i = 0; i < MainPlayer.Instance.Equip.Length; i++)
        {
            item = MainPlayer.Instance.Equip[i];
            if (item != null && item.sn == pSn)
            {
                result = string.Format("[{0}:{1}:{2}:{3}:{4}]",
                MainPlayer.Instance.Sn, item.reference.Name, item.sn, item.quality, (int)ClientItem.ItemSourceType.INHERENT);
            }
        }
        return result;
    }

    public static string DisplayItemInChat(long sn)
    {
        return getProtoTextBySn(sn);
    }
#endregion
}
