using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The map the player is on, its state flags and the dungeon result. The enter-game and
/// map-change messages call EnterMap; the map-state and dungeon messages call SetMapState,
/// OnDungeonFinished and OnDungeonCardResult, which raise the events the windows listen to.
/// </summary>
public static class World
{
    /// <summary>
    /// Opens the result window of a finished dungeon: each window registers its opener for the
    /// result types it shows; InvokeOpen opens the one of the last result.
    /// </summary>
    public class ResultUIOpener
    {
        private readonly Dictionary<int, Action<int>> openers_ = new Dictionary<int, Action<int>>();

        /// <summary>Result type of the last finished dungeon; -1 none.</summary>
        public int ResultType { get; internal set; }

        public ResultUIOpener()
        {
            ResultType = -1;
        }

        /// <summary>A later opener for the same type takes its place.</summary>
        public void RegisterOpener(int resultType, Action<int> opener)
        {
            openers_[resultType] = opener;
        }

        /// <summary>
        /// Opens the window of the last result after delay seconds; nothing when no result is
        /// waiting or no opener is registered for it.
        /// </summary>
        public void InvokeOpen(float delay)
        {
            int type = ResultType;
            Action<int> opener;
            if (type < 0 || !openers_.TryGetValue(type, out opener))
            {
                return;
            }
            ResultType = -1;
            XYCoroutineEngine.Execute(OpenLater(opener, type, delay));
        }

        private static System.Collections.IEnumerator OpenLater(Action<int> opener, int type, float delay)
        {
            if (delay > 0)
            {
                yield return new WaitForSeconds(delay);
            }
            opener(type);
        }
    }

    public const int MapStateCount = 32;

    private static readonly int[] map_state_ = new int[MapStateCount];

    public static MapReference currentMap { get; private set; }
    public static int currentMapRefid { get; private set; }
    public static int lastMapRefid { get; private set; }
    public static bool IsDungeonFinished { get; private set; }

    public static readonly ResultUIOpener DungeonResultUIOpener = new ResultUIOpener();

    /// <summary>(index, state) of a changed map state.</summary>
    public static event Action<int, int> MapStateChanged;
    public static event Action DungeonFinished;
    /// <summary>(role sn, item id, count, vip) of a card turned at the end of a dungeon.</summary>
    public static event Action<int, int, int, bool> DungeonCardResult;

    /// <summary>
    /// The player is now on the map mapRefid: its reference is looked up, its states cleared.
    /// </summary>
    public static void EnterMap(int mapRefid)
    {
        lastMapRefid = currentMapRefid;
        currentMapRefid = mapRefid;
        currentMap = Global.mapr_mgr.GetReference(mapRefid);
        Array.Clear(map_state_, 0, map_state_.Length);
        IsDungeonFinished = false;
        DungeonResultUIOpener.ResultType = -1;
    }

    /// <summary>0 for an index out of range.</summary>
    public static int GetMapState(int index)
    {
        if (index < 0 || index >= map_state_.Length)
        {
            return 0;
        }
        return map_state_[index];
    }

    public static void SetMapState(int index, int state)
    {
        if (index < 0 || index >= map_state_.Length || map_state_[index] == state)
        {
            return;
        }
        map_state_[index] = state;
        if (MapStateChanged != null)
        {
            MapStateChanged(index, state);
        }
    }

    /// <summary>
    /// The dungeon is over; resultType picks the result window, opened after the wait DialogueUI
    /// gives it, unless a story dialogue runs (DialogueUI opens it when the dialogue ends).
    /// </summary>
    public static void OnDungeonFinished(int resultType)
    {
        IsDungeonFinished = true;
        DungeonResultUIOpener.ResultType = resultType;
        if (DungeonFinished != null)
        {
            DungeonFinished();
        }
        if (!DialogueUI.IsDoDialogueUI())
        {
            DungeonResultUIOpener.InvokeOpen(0.33f);
        }
    }

    public static void OnDungeonCardResult(int roleSn, int itemRefid, int count, bool isVip)
    {
        if (DungeonCardResult != null)
        {
            DungeonCardResult(roleSn, itemRefid, count, isVip);
        }
    }

    private static int MapType_
    {
        get { return currentMap != null ? currentMap.Type : -1; }
    }

    /// <summary>A city, the new-player village included.</summary>
    public static bool IsCity()
    {
        return MapType_ == MapType.CITY || MapType_ == MapType.BORN_CITY;
    }

    /// <summary>An open map: a city or the border, not an instance.</summary>
    public static bool IsNormal()
    {
        return IsCity() || IsBorder();
    }

    public static bool IsBorder()
    {
        return MapType_ == MapType.BORDER;
    }

    public static bool IsDungeon()
    {
        return MapType_ == MapType.DUNGEON;
    }

    public static bool IsBattleField()
    {
        return MapType_ == MapType.BATTLEFIELD;
    }

    public static bool IsArena()
    {
        return MapType_ == MapType.ARENA;
    }

    public static bool IsCountryWar()
    {
        return MapType_ == MapType.COUNTRY_WAR;
    }
}
