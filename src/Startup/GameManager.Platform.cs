using System;
using UnityEngine;

/// <summary>
/// GameManager: the sales-channel platform. GamePL calls back when it has set up (at once when
/// there is no channel). On a machine without the channel's device service the set-up call fails;
/// the game then goes on as with no channel, which is what GamePL does for a missing platform.
/// </summary>
public partial class GameManager
{
    partial void InitPlatform(ref bool waiting)
    {
        waiting = true;
        try
        {
            GamePL.OnInit(OnPlatformReady);
        }
        catch (Exception e)
        {
            Debug.Log("GameManager: no channel platform on this machine (" + e.Message + ")");
            OnPlatformReady(true);
        }
    }
}
