using System;

/// <summary>
/// The main player's automatic moves: to a ground position of a map, to an NPC (by its id, or by
/// the function that sends the player to it), or to a place where it fights the monsters by
/// itself. One goal at a time; a new goal replaces the last. On the current map the main player
/// starts walking to the goal at once; a goal on another map waits there (Current) until that map
/// is entered.
/// </summary>
public static class AutoMove
{
    public enum GoalType
    {
        None,
        Goto,
        GotoNpc,
        GotoGround,
        KillMonster,
    }

    /// <summary>Where the player goes, and what it does there.</summary>
    public class Goal
    {
        public GoalType type;
        public int mapId;
        public float x;
        public float z;
        /// <summary>The NPC gone to (GotoNpc), 0 otherwise.</summary>
        public int npcId;
        /// <summary>The monster fought (KillMonster), -1 for any.</summary>
        public int monsterId = -1;
        /// <summary>Fight the monsters there on arriving.</summary>
        public bool autoFight;
        /// <summary>Whether the position is known (an NPC standing on more than one map has none).</summary>
        public bool hasPosition = true;
    }

    /// <summary>A distance to the goal that counts as arrived.</summary>
    public const float ARRIVE_DISTANCE = 1.5f;

    static Goal current_;

    /// <summary>The goal set last; null when none.</summary>
    public static Goal Current
    {
        get { return current_; }
    }

    /// <summary>A new goal was set (null: stopped).</summary>
    public static event Action<Goal> OnGoalChanged;

    /// <summary>Goes to a ground position of a map; fights there on arriving when autoFight.</summary>
    public static void Goto(float x, float z, int mapId, bool autoFight)
    {
        Goal g = new Goal();
        g.type = GoalType.Goto;
        g.x = x;
        g.z = z;
        g.mapId = mapId;
        g.autoFight = autoFight;
        Start(g);
    }

    /// <summary>Goes to an NPC (by role id) of a map (0: the map it stands on).</summary>
    public static void GotoNpc(int mapId, int npcId, bool autoFight)
    {
        Goal g = new Goal();
        g.type = GoalType.GotoNpc;
        g.npcId = npcId;
        g.autoFight = autoFight;
        MapAndPos pos;
        MapRolePositionTable.GetRolePositionIfInSingleMap(npcId, out pos);
        if (pos.MapId != 0 && (mapId == 0 || mapId == pos.MapId))
        {
            g.mapId = pos.MapId;
            g.x = pos.X;
            g.z = pos.Z;
        }
        else
        {
            g.mapId = mapId;
            g.hasPosition = false;
        }
        Start(g);
    }

    /// <summary>Goes to the NPC the chat NPC table names for a function (e.g. 2: where a camp is chosen).</summary>
    public static void GotoNpcByChatType(int chatType)
    {
        int npcId;
        if (ChatNpcPosTable.Get(chatType, out npcId))
        {
            GotoNpc(0, npcId, false);
        }
    }

    /// <summary>Walks to a position of the current map (and so stops fighting by itself).</summary>
    public static void GotoGround(float x, float z)
    {
        Goal g = new Goal();
        g.type = GoalType.GotoGround;
        g.x = x;
        g.z = z;
        g.mapId = World.currentMapRefid;
        Start(g);
    }

    /// <summary>Goes to a position of a map and fights the monsters there (monsterId: one kind, -1 any).</summary>
    public static void Goto_AutoKillMonster(float x, float z, int mapId, int monsterId = -1)
    {
        Goal g = new Goal();
        g.type = GoalType.KillMonster;
        g.x = x;
        g.z = z;
        g.mapId = mapId;
        g.monsterId = monsterId;
        g.autoFight = true;
        Start(g);
    }

    /// <summary>Forgets the goal.</summary>
    public static void Stop()
    {
        if (current_ == null)
            return;
        current_ = null;
        if (OnGoalChanged != null)
            OnGoalChanged(null);
    }

    /// <summary>Whether a position is at the goal.</summary>
    public static bool IsArrived(float x, float z)
    {
        if (current_ == null || !current_.hasPosition)
            return false;
        float dx = current_.x - x, dz = current_.z - z;
        return dx * dx + dz * dz <= ARRIVE_DISTANCE * ARRIVE_DISTANCE;
    }

    /// <summary>
    /// Starts walking to the goal when it is on the current map (called again after a map is
    /// entered). A goal reached ends, unless the player fights there.
    /// </summary>
    public static void Resume()
    {
        Goal g = current_;
        MainPlayer player = MainPlayer.Instance;
        if (g == null || player == null || !g.hasPosition || g.mapId != World.currentMapRefid)
            return;
        if (IsArrived(player.X, player.Z))
        {
            if (!g.autoFight)
                Stop();
            return;
        }
        player.MoveTo(player.X, player.Z, g.x, g.z, player.Speed);
    }

    static void Start(Goal g)
    {
        current_ = g;
        if (OnGoalChanged != null)
            OnGoalChanged(g);
        Resume();
    }
}
