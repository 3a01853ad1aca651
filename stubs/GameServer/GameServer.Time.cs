// Stands in for the game server: the day change. At each midnight (UTC, the day Today() counts) every
// role in the game is told of the new day with the server's time (MISC [Proto.Misc: subid
// DayChanged, server_tick]), which the client's MainPlayer.OnDayChanged reads. The server's time
// also goes out with each role list (DBPlayerList.time, GameServer.cs).
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        Timer dayTimer_;

        /// <summary>Starts the midnight timer (called by Start).</summary>
        void StartDayTimer()
        {
            dayTimer_ = new Timer(state => DayChanged(), null, TimeSpan.FromSeconds(86400 - ServerState.Now() % 86400), TimeSpan.FromDays(1));
        }

        /// <summary>A new day has begun: each role in the game is told, with the server's time.</summary>
        public void DayChanged()
        {
            uint tick = ServerState.Now();
            foreach (KeyValuePair<Session, RoleRecord> r in InGame(null))
            {
                SendInGame(r.Key, Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
                {
                    Proto.Misc.set_subid(m, (int)Proto.Misc.Action.DayChanged);
                    Proto.Misc.set_server_tick(m, tick);
                });
            }
            Log("day changed");
        }
    }
}
