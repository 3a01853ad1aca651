// Stands in for the game server: the palace treasure (DUNGEON PalaceTreasureDungeon). Its game
// runs on the client (the slide and select phases of the config palace_treasure_config); the
// request starts it: MISC SetCD {type CDTYPE_ACTIVITY, kind SLIDE_BOTTLE, cd the config's SlideCD},
// whose handler opens the game. The starts of a day are counted against the activity's
// FreeEnterCount and PayEnterCount (ActivityReference.txt, activity 14; no table holds a price of
// a paid start, so it is free), told at once (MISC EnterCount {type 1, id 14, count}) and at
// entering in ExtData; a start past them is dropped. A request with id (the item) and count is an
// item the player picked (SlideBottleOper): which items the bottles hold is the scene's and no
// table's, so the stand-in puts what was picked, an item of the item table, into the bag (ITEM_MAIN
// AddItem) on the day of a start (no message tells the game's end).
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class RoleRecord
    {
        /// <summary>The day (UTC, days since 1970) of the last palace treasure start (0: none).</summary>
        public int PalaceDay { get; set; }
    }

    public partial class GameServer
    {
        const int CdTypeActivity = 2, CdKindSlideBottle = 2, PalaceActivity = 14;

        bool PalaceTreasure(Session session, int sn, Proto.C2SDungeon.Request request, IntPtr msg)
        {
            if (request != Proto.C2SDungeon.Request.PalaceTreasureDungeon)
                return false;
            int item = Proto.C2SDungeon.get_id(msg), count = Proto.C2SDungeon.get_count(msg);
            if (item > 0)
            {
                List<KeyValuePair<int, int>> picked = new List<KeyValuePair<int, int>> { new KeyValuePair<int, int>(item, count) };
                List<ItemRecord> added = state_.ChangeRole(sn, r => r.PalaceDay == Today() && items_.GetReference(item) != null ? GiveItemsLocked(r, picked) : null);
                if (added == null)
                    Log("dropped a palace treasure pick of " + sn + ": no game open, no such item or no room");
                else
                    SendAddedItems(session, added);
                return true;
            }
            ActivityReference entries = activities_.GetReference(PalaceActivity) ?? new ActivityReference();
            int starts = state_.ChangeRole(sn, r =>
            {
                int n = ActivityEntersLocked(r, PalaceActivity);
                if (n >= entries.FreeEnterCount + entries.PayEnterCount)
                    return -1;
                r.PalaceDay = Today();
                return r.ActivityEnters[PalaceActivity] = n + 1;
            });
            if (starts < 0)
            {
                Log("dropped a palace treasure start of " + sn + ": the day's starts are used");
                return true;
            }
            SendEnterCount(session, ActivityEnterType, PalaceActivity, starts);
            int cd = MiscTable.Int(misc_.Json("palace_treasure_config"), "SlideCD");
            SendMisc(session, Proto.Misc.Action.SetCD, m =>
            {
                IntPtr set = Proto.Misc.get_set_cd(m);
                Proto.Misc.SetCD.set_type(set, CdTypeActivity);
                Proto.Misc.SetCD.set_kind(set, CdKindSlideBottle);
                Proto.Misc.SetCD.set_cd(set, cd);
            });
            Log(sn + " starts the palace treasure (" + starts + " today): " + cd + " seconds to slide");
            return true;
        }
    }
}
