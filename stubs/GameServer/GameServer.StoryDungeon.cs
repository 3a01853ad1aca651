// Stands in for the game server: the military orders of a role and what a wipe of a story dungeon
// costs in them (WipeDungeon, GameServer.Dungeon.cs). A story dungeon is one of the config
// story_dungeon's stories; a wipe of it costs, each time, as the client's MiscStoryProxy.GetWipeCost
// counts it: the map's MilitaryOrderPay (MapReference.txt) and the config's wipe_cost at the role's
// VIP sweep rate (the p5 of its VIP level's row of misc row 6, MiscConfType.VIP; full without a VIP
// level). A role short of it is refused. A role begins with the MaxOrders of the config
// military_order_config; its orders go out at entering (PlayerBase military_orders) and, after a
// wipe, as a property sync (MILITARY_ORDERS).
namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The military orders left (null: a new role's, MaxOrders).</summary>
        public int? MilitaryOrders { get; set; }
    }

    public partial class GameServer
    {
        const int FullRate = 10000;

        static readonly StoryDungeonConfig story_ = ConfigRows.Misc<StoryDungeonConfig>("story_dungeon") ?? new StoryDungeonConfig();
        static readonly MilitaryOrderConfig orders_ = ConfigRows.Misc<MilitaryOrderConfig>("military_order_config") ?? new MilitaryOrderConfig();

        static int MilitaryOrdersOf(RoleRecord role)
        {
            return role.MilitaryOrders ?? orders_.MaxOrders;
        }

        /// <summary>The military orders a wipe of the dungeon costs the role; 0 when it is no story dungeon.</summary>
        int StoryWipeCost(RoleRecord role, int dungeonId)
        {
            bool story = false;
            foreach (DungeonSection section in story_.story ?? new DungeonSection[0])
                story |= System.Array.IndexOf(section.dungeons ?? new int[0], dungeonId) >= 0;
            MapReference map = mapRefs_.GetReference(dungeonId);
            if (!story || map == null)
                return 0;
            int rate = FullRate;
            foreach (MiscConfig row in ConfigRows.MiscConf(MiscConfType.VIP))
                if (role.VipLevel > 0 && row.p1 == role.VipLevel && row.p5 > 0)
                    rate = row.p5;
            return map.MilitaryOrderPay + story_.wipe_cost * rate / FullRate;
        }
    }
}
