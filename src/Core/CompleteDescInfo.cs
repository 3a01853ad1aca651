namespace QuestCompleteCondition
{
    // The quest conditions' base class; its other members are declared with it.
    partial class Base
    {
        /// <summary>
        /// One condition of a quest as the quest tracker shows it: its text, whether it is met, and
        /// where the tracker's automatic move takes the player for it (a map point, an NPC, a kind
        /// of dungeon, an activity or the group), with the time left for a timed condition.
        /// </summary>
        public class CompleteDescInfo
        {
            public enum GotoType
            {
                None,
                MapPos,
                TalkNpc,
                DungeonType,
                Activity,
                Group,
            }

            /// <summary>The time left of a timed condition, in the condition's unit (e.g. "秒").</summary>
            public class RemainTimeInfo
            {
                public readonly int Remain;
                public readonly string Unit;

                public RemainTimeInfo(int remain, string unit)
                {
                    Remain = remain;
                    Unit = unit ?? string.Empty;
                }

                public override string ToString()
                {
                    return Remain + Unit;
                }
            }

            public readonly Base Condition;
            public readonly bool IsComplete;
            public readonly string Text;
            public GotoType Goto = GotoType.None;
            /// <summary>The map and point gone to (MapPos); -1 none.</summary>
            public int MapId = -1;
            public float X = -1f;
            public float Y = -1f;
            /// <summary>The NPC talked to (TalkNpc).</summary>
            public int NpcId;
            /// <summary>The activity (Activity) or kind of dungeon (DungeonType) joined.</summary>
            public int ActivityId;
            /// <summary>Null for a condition without a time limit.</summary>
            public readonly RemainTimeInfo RemainTime;

            public CompleteDescInfo(Base condition, bool isComplete, string text)
            {
                Condition = condition;
                IsComplete = isComplete;
                Text = text;
            }

            /// <summary>A condition with a map point (mapId -1: none) and its time left.</summary>
            public CompleteDescInfo(Base condition, bool isComplete, string text, int mapId, float x, float y, RemainTimeInfo remainTime)
                : this(condition, isComplete, text)
            {
                if (mapId >= 0)
                {
                    Goto = GotoType.MapPos;
                }
                MapId = mapId;
                X = x;
                Y = y;
                RemainTime = remainTime;
            }

            /// <summary>A dungeon entered from a point of a map (x, y: the point's ground x and z).</summary>
            public static CompleteDescInfo CreateWithDungeon(Base condition, bool isComplete, string text, int mapId, float x, float y)
            {
                return new CompleteDescInfo(condition, isComplete, text, mapId, x, y, null);
            }

            public static CompleteDescInfo CreateWithTalkNpc(Base condition, bool isComplete, string text, int npcId)
            {
                CompleteDescInfo info = new CompleteDescInfo(condition, isComplete, text);
                info.Goto = GotoType.TalkNpc;
                info.NpcId = npcId;
                return info;
            }

            public static CompleteDescInfo CreateWithDungeonType(Base condition, bool isComplete, string text, int dungeonType)
            {
                CompleteDescInfo info = new CompleteDescInfo(condition, isComplete, text);
                info.Goto = GotoType.DungeonType;
                info.ActivityId = dungeonType;
                return info;
            }

            public static CompleteDescInfo CreateWithActivity(Base condition, bool isComplete, string text, int activityId)
            {
                CompleteDescInfo info = new CompleteDescInfo(condition, isComplete, text);
                info.Goto = GotoType.Activity;
                info.ActivityId = activityId;
                return info;
            }

            public static CompleteDescInfo CreateWithGroup(Base condition, bool isComplete, string text)
            {
                CompleteDescInfo info = new CompleteDescInfo(condition, isComplete, text);
                info.Goto = GotoType.Group;
                return info;
            }
        }
    }
}
