// Stands in for the game server: the character's requests.
//   QUERY_PLAYER [Proto.PlayerInfo: sn]   the role of that sn, of any account, in the game or not:
//                                         its PlayerInfo (as at entering, with its group's name),
//                                         which the client's QueryPlayer.OnQueryResult reads. An
//                                         unknown sn is logged and dropped (the client reads no
//                                         refusal: its window opens only on an answer).
using System;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        void OnQueryPlayer(Session session, IntPtr msg)
        {
            int sn = Proto.PlayerInfo.get_sn(msg);
            RoleRecord role = state_.FindRole(sn);
            if (role == null)
            {
                Log("dropped query of " + session.InGameSn + " for player " + sn + ": no such role");
                return;
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.QUERY_PLAYER, Proto.PlayerInfo.Create, Proto.PlayerInfo.Free, Proto.PlayerInfo.Serialize, m =>
            {
                FillPlayerInfo(m, role);
                Proto.PlayerInfo.set_group_name(m, GroupNameOf(role.Sn));
            });
            Log(session.InGameSn + " looked at '" + role.Name + "' (" + sn + ")");
        }
    }
}
