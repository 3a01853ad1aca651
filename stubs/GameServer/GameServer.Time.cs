// Stands in for the game server: its time. Once a second every role in the game is told the
// server's time (MISC [Proto.Misc: subid ServerTime, server_tick]), which the client's
// MainPlayer.OnMisc hands to XYTime.OnServerNotifyTime. At each midnight (UTC, the day Today()
// counts) every role in the game is told of the new day with the server's time (MISC
// [Proto.Misc: subid DayChanged, server_tick]), which the client's MainPlayer.OnDayChanged reads.
// The server's time also goes out with each role list (DBPlayerList.time, GameServer.cs).
// A test's own call, PassTime, stands in for time passing: it holds the clock (ServerState.Now)
// and moves it on, telling the roles in the game at once; Dispose lets the clock run again.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        Timer dayTimer_;
        Timer timeTimer_;
        /// <summary>Held while the time is read and told, so the roles are told it in its order.</summary>
        readonly object timeLock_ = new object();
        bool timeHeld_;

        /// <summary>Starts the midnight timer and the time told once a second (called by Start).</summary>
        void StartDayTimer()
        {
            dayTimer_ = new Timer(state => DayChanged(), null, TimeSpan.FromSeconds(86400 - ServerState.Now() % 86400), TimeSpan.FromDays(1));
            timeTimer_ = new Timer(state => TellTime(), null, 1000, 1000);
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

        /// <summary>Each role in the game is told the server's time.</summary>
        void TellTime()
        {
            lock (timeLock_)
            {
                uint tick = ServerState.Now();
                foreach (KeyValuePair<Session, RoleRecord> r in InGame(null))
                {
                    SendInGame(r.Key, Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free, Proto.Misc.Serialize, m =>
                    {
                        Proto.Misc.set_subid(m, (int)Proto.Misc.Action.ServerTime);
                        Proto.Misc.set_server_tick(m, tick);
                    });
                }
            }
        }

        /// <summary>
        /// A test's own call standing in for time passing: the clock, held from the first call on
        /// (until Dispose), moves on by seconds, and every role in the game is told at once. The
        /// server's time after it.
        /// </summary>
        public uint PassTime(uint seconds)
        {
            lock (timeLock_)
            {
                ServerState.HeldNow = ServerState.Now() + seconds;
                timeHeld_ = true;
                TellTime();
                return ServerState.HeldNow;
            }
        }

        /// <summary>Stops telling the time and lets a held clock run again (called by Dispose).</summary>
        void StopTime()
        {
            dayTimer_?.Dispose();
            timeTimer_?.Dispose();
            if (timeHeld_)
                ServerState.HeldNow = 0;
        }
    }
}
