using System;

/// <summary>
/// GameLogin: entering the game. The main player is made from the enter-game messages
/// (PlayerInfo, PlayerBase, ExtData), the world is put on the map of PlayerBase.cur_map_sn (the
/// map's reference id) and the game scene is loaded; leaving the game drops the main player, the
/// activity data and the chat lines, so that the next role keeps none of them.
/// </summary>
public static partial class GameLogin
{
    static partial void EnterGame(IntPtr playerInfo, IntPtr playerBase, IntPtr extData)
    {
        MainPlayer player = MainPlayer.Create(playerInfo, playerBase, extData);
        player.Account = Account;
        World.EnterMap((int)Proto.PlayerBase.get_cur_map_sn(playerBase));
        LoadGameLevel();
    }

    static partial void LeaveGame()
    {
        MainPlayer.Release();
        ActivityData.Reset();
        Chat.Reset();
    }
}
