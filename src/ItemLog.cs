/*
 * Wraps a native item log message holding a Type code from the enum below, player serial number
 * and level, item serial number and reference id, a change count, a new-item flag, a free int
 * param and a nested item message. It follows the static pattern of the other log wrappers. An
 * IntPtr from Create is passed as obj to every accessor, Parse, Serialize, Clear and CopyFrom
 * until Free. Scalar fields use has_/set_/get_ triples. The bool flag adds a managed translation
 * to and from a native int, and the nested item can only be read as a handle.
 */
using System;
using System.Runtime.InteropServices;

public partial class Proto
{
    public partial class Log
    {
        public class ItemLog
        {
            /// <summary>
            /// The values are not contiguous: nothing is named 15 or 41 to 46. Mail at 0 is also
            /// what default(Type) yields. get_type casts the native int directly, so gap values or
            /// unknown codes still arrive as unnamed Type values, and a switch over the result
            /// needs a default branch.
            /// </summary>
            public enum Type
            {
                Mail = 0,
                IBStore = 1,
                Item = 2,
                TurnCard = 3,
                Pickup = 4,
                Quest = 5,
                StoreItem = 6,
                FetchItem = 7,
                Trade = 8,
                GM = 9,
                Split = 10,
                Move = 11,
                Drop = 12,
                Sell = 13,
                Use = 14,
                Relation = 16,
                AccountCard = 17,
                SysMail = 18,
                Sign = 19,
                Recast = 20,
                /// <summary>
                /// SoulLevelUp (21) and SoulLevelup (66) differ only in the case of one letter. C#
                /// treats them as separate members, so picking the other spelling writes a
                /// different code.
                /// </summary>
                SoulLevelUp = 21,
                SoulSeal = 22,
                ChooseCamp = 23,
                FinishDungeon = 24,
                DungeonAwardBox = 25,
                ActiveReward = 26,
                VipReward = 27,
                EquipConvertCost = 28,
                CountryVote = 29,
                CountryPay = 30,
                LevelGiftBag = 31,
                PalaceTreasureKey = 32,
                PalaceTreasureAward = 33,
                Maze = 34,
                WorldBoss_KillMonster = 35,
                EquipQuality = 36,
                EquipStar = 37,
                RepointSkill = 38,
                Product = 39,
                GroupWeal = 40,
                GroupPray = 47,
                GroupFete = 48,
                MapObject = 49,
                SoulTemple = 50,
                OpenServerGift = 51,
                LimitTimeLevelUp = 52,
                LimitTimeFightVal = 53,
                LimitTimeGift = 54,
                OfflineDayAward = 55,
                OfflineFightAward = 56,
                GroupTreeAward = 57,
                SoulObtain = 58,
                GroupTerritory = 59,
                Compensate = 60,
                LimitTimeLevelRank = 61,
                LTCostAmount = 62,
                LTLucklyBag = 63,
                FirstPayGift = 64,
                PayAmount = 65,
                SoulLevelup = 66,
                OnlineGift = 67,
                HorseEquipEnchance = 68,
                HorseAdvance = 69,
                LTPayAmount = 70,
                LTVipLvUp = 71,
                CountryCandidate = 72,
                CountryKingGiftBag = 73,
                HorseTrain = 74,
                WipeRiding = 75,
                MarsTower = 76,
                ActHorseTrain = 77,
                ActFightVal = 78,
                NewLimitTimeLevelUp = 79,
                EquipmentVal = 80,
                Stars = 81,
                LoginGift = 82,
                QuickBuy = 83,
                WingAdvance = 84,
                EquipCompose = 85,
                SoulStoneLevelUp = 86,
                InsetSoulStone = 87,
                GodWeaponLevelUp = 88,
                GodWeaponRecast = 89,
                SwordPool = 90,
                SinglePay = 91,
            }
            /// <summary>
            /// The returned handle is the only managed reference to the message. The garbage
            /// collector does not track it, so the message stays alive until Free is called with
            /// it.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "create_Proto_Log_ItemLog")]
            public static extern IntPtr Create();
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "free_Proto_Log_ItemLog")]
            public static extern void Free(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_Proto_Log_ItemLog")]
            public static extern void Clear(IntPtr obj);
            /// <summary>
            /// The target comes first as obj and the source second as from. Both are untyped IntPtr
            /// values, and nothing on the C# side checks that they point to the same message type.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "copyfrom_Proto_Log_ItemLog")]
            public static extern void CopyFrom(IntPtr obj, IntPtr from);
            /// <summary>
            /// Parse and Serialize have the same shape: a pointer to caller-owned unmanaged memory,
            /// its size in bytes as an int, and an int result passed back untouched. A managed
            /// byte[] has to be pinned or copied into unmanaged memory to supply buf.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_parse_from_buf")]
            public static extern int Parse(IntPtr obj, IntPtr buf, int size);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_serialize_to_buf")]
            public static extern int Serialize(IntPtr obj, IntPtr buf, int size);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_type")]
            private static extern int _has_type(IntPtr obj);

            /// <summary>
            /// Only a native 1 counts as present; any other value, including a negative one, reads
            /// as absent. Each has_ wrapper below uses the same rule.
            /// </summary>
            public static bool has_type(IntPtr obj)
            {
                return _has_type(obj) == 1;
            }
            /// <summary>
            /// Type crosses the boundary as its underlying 32-bit int, in both directions.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_type")]
            public static extern void set_type(IntPtr obj, Type val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_type")]
            public static extern Type get_type(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_param")]
            private static extern int _has_param(IntPtr obj);

            public static bool has_param(IntPtr obj)
            {
                return _has_param(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_param")]
            public static extern void set_param(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_param")]
            public static extern int get_param(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_player_sn")]
            private static extern int _has_player_sn(IntPtr obj);

            public static bool has_player_sn(IntPtr obj)
            {
                return _has_player_sn(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_player_sn")]
            public static extern void set_player_sn(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_player_sn")]
            public static extern int get_player_sn(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_new_item")]
            private static extern int _has_new_item(IntPtr obj);

            public static bool has_new_item(IntPtr obj)
            {
                return _has_new_item(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_new_item")]
            private static extern void _set_new_item(IntPtr obj, int val);
            /// <summary>
            /// The native setter takes an int, so true is sent as 1 and false as 0. get_new_item
            /// reverses this by testing for exactly 1, so a native value such as 2 reads back as
            /// false.
            /// </summary>
            public static void set_new_item(IntPtr obj, bool val)
            {
                _set_new_item(obj, val ? 1 : 0);
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_new_item")]
            private static extern int _get_new_item(IntPtr obj);
            public static bool get_new_item(IntPtr obj)
            {
                return _get_new_item(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_item_sn")]
            private static extern int _has_item_sn(IntPtr obj);

            public static bool has_item_sn(IntPtr obj)
            {
                return _has_item_sn(obj) == 1;
            }
            /// <summary>
            /// item_sn is passed as a 64-bit long. Every other scalar field in this class uses a
            /// 32-bit int.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_item_sn")]
            public static extern void set_item_sn(IntPtr obj, long val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_item_sn")]
            public static extern long get_item_sn(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_item_refid")]
            private static extern int _has_item_refid(IntPtr obj);

            public static bool has_item_refid(IntPtr obj)
            {
                return _has_item_refid(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_item_refid")]
            public static extern void set_item_refid(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_item_refid")]
            public static extern int get_item_refid(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_item")]
            private static extern int _has_item(IntPtr obj);

            /// <summary>
            /// item has no setter in this class. get_item returns a handle to the nested message
            /// rather than a value, so reading its fields needs that message's own wrappers.
            /// </summary>
            public static bool has_item(IntPtr obj)
            {
                return _has_item(obj) == 1;
            }
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_item")]
            public static extern IntPtr get_item(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_change_count")]
            private static extern int _has_change_count(IntPtr obj);

            public static bool has_change_count(IntPtr obj)
            {
                return _has_change_count(obj) == 1;
            }
            /// <summary>
            /// change_count is a signed int, so negative amounts pass through. Nothing here
            /// restricts the sign or range.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_change_count")]
            public static extern void set_change_count(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_change_count")]
            public static extern int get_change_count(IntPtr obj);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint ="Proto_Log_ItemLog_has_player_level")]
            private static extern int _has_player_level(IntPtr obj);

            public static bool has_player_level(IntPtr obj)
            {
                return _has_player_level(obj) == 1;
            }
            /// <summary>
            /// Like the other int fields, player_level is forwarded unchanged in both directions.
            /// </summary>
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_set_player_level")]
            public static extern void set_player_level(IntPtr obj, int val);
            [DllImport("libproto", CallingConvention = CallingConvention.Cdecl, EntryPoint = "Proto_Log_ItemLog_get_player_level")]
            public static extern int get_player_level(IntPtr obj);
        }
    }
}
