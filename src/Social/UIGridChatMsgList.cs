using UnityEngine;

/// <summary>
/// The grid that lays out the chat window's lines (one line a row).
/// </summary>
public class UIGridChatMsgList : UIGrid
{
}
