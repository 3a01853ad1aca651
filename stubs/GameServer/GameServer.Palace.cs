// Stands in for the game server: the palace treasure (DUNGEON PalaceTreasureDungeon). Its game
// runs on the client (the slide and select phases of the config palace_treasure_config); the
// request starts it: MISC SetCD {type CDTYPE_ACTIVITY, kind SLIDE_BOTTLE, cd the config's SlideCD},
// whose handler opens the game.
using System;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        const int CdTypeActivity = 2, CdKindSlideBottle = 2;

        bool PalaceTreasure(Session session, int sn, Proto.C2SDungeon.Request request)
        {
            if (request != Proto.C2SDungeon.Request.PalaceTreasureDungeon)
                return false;
            int cd = MiscTable.Int(misc_.Json("palace_treasure_config"), "SlideCD");
            SendMisc(session, Proto.Misc.Action.SetCD, m =>
            {
                IntPtr set = Proto.Misc.get_set_cd(m);
                Proto.Misc.SetCD.set_type(set, CdTypeActivity);
                Proto.Misc.SetCD.set_kind(set, CdKindSlideBottle);
                Proto.Misc.SetCD.set_cd(set, cd);
            });
            Log(sn + " starts the palace treasure: " + cd + " seconds to slide");
            return true;
        }
    }
}
