// Stands in for the game server: the wing (WING, Proto.Wing, subid a Proto.Wing.Type), kept per
// role, with the misc row wing_config that the client reads (MiscWing: the row of a level is the
// entry of that index). Its answers are the WING messages MainPlayer.OnWing reads:
//   Advance   advanceConfig[advance level]'s itemCount of itemId from the bag; the wing rises a
//             level when probability (in 10000) draws it or the luck reaches lukcyMax, else the
//             luck grows by one. The bag's item counts, then Advance with the new look (apprid,
//             the advance level, which indexes apprConfig) when it rose.
//   LevelUp   the star the same way, for starConfig[star]'s money (luckyMax, probability): LevelUp.
// A request past the table's last row or that the role cannot pay is logged and dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class WingRecord
    {
        public int Advance { get; set; }
        public int AdvanceLucky { get; set; }
        public int Star { get; set; }
        public int StarLucky { get; set; }
    }

    public partial class RoleRecord
    {
        public WingRecord Wing { get; set; } = new WingRecord();
    }

    public partial class GameServer
    {
        static readonly Random wingRandom_ = new Random();
        WingConfig wingRows_;

        void OnWing(Session session, IntPtr msg)
        {
            if (wingRows_ == null)
                wingRows_ = ConfigRows.Misc<WingConfig>("wing_config") ?? new WingConfig();
            Proto.Wing.Type type = (Proto.Wing.Type)Proto.Wing.get_subid(msg);
            int sn = session.InGameSn;
            SortedDictionary<int, int> taken = new SortedDictionary<int, int>();
            string refused = null;
            bool rose = false;
            WingRecord wing = state_.ChangeRole(sn, role =>
            {
                WingRecord w = role.Wing;
                if (type == Proto.Wing.Type.Advance)
                {
                    WingAdvanceConfig row = wingRows_.advanceConfig != null && w.Advance < wingRows_.advanceConfig.Length ? wingRows_.advanceConfig[w.Advance] : null;
                    if (row == null || !TakeItems(role, row.itemId, row.itemCount, taken))
                    {
                        refused = row == null ? "no advance past level " + w.Advance : "costs " + row.itemCount + " of item " + row.itemId;
                        return null;
                    }
                    rose = wingRandom_.Next(10000) < row.probability || w.AdvanceLucky + 1 >= row.lukcyMax;
                    w.Advance += rose ? 1 : 0;
                    w.AdvanceLucky = rose ? 0 : w.AdvanceLucky + 1;
                }
                else if (type == Proto.Wing.Type.LevelUp)
                {
                    WingStarConfig row = wingRows_.starConfig != null && w.Star < wingRows_.starConfig.Length ? wingRows_.starConfig[w.Star] : null;
                    if (row == null || role.Money < row.money)
                    {
                        refused = row == null ? "no star past level " + w.Star : "costs " + row.money + " money, has " + role.Money;
                        return null;
                    }
                    role.Money -= row.money;
                    rose = wingRandom_.Next(10000) < row.probability || w.StarLucky + 1 >= row.luckyMax;
                    w.Star += rose ? 1 : 0;
                    w.StarLucky = rose ? 0 : w.StarLucky + 1;
                }
                else
                {
                    refused = "no request " + type;
                    return null;
                }
                return new WingRecord { Advance = w.Advance, AdvanceLucky = w.AdvanceLucky, Star = w.Star, StarLucky = w.StarLucky };
            });
            if (wing == null)
            {
                Log("dropped wing " + type + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            foreach (KeyValuePair<int, int> one in taken)
                SendItemCount(session, one.Key, one.Value);
            SendInGame(session, Proto.PROTOCAL_TYPE.WING, Proto.Wing.Create, Proto.Wing.Free, Proto.Wing.Serialize, m =>
            {
                Proto.Wing.set_subid(m, (int)type);
                if (type == Proto.Wing.Type.Advance && rose)
                    Proto.Wing.set_apprid(m, wing.Advance);
            });
            Log("wing " + type + " of " + sn + (rose ? " rose" : " tried") + ": advance " + wing.Advance + " (luck " + wing.AdvanceLucky + "), star " + wing.Star + " (luck " + wing.StarLucky + ")");
        }
    }
}
