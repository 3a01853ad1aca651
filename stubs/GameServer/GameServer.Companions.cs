// Stands in for the game server: the enter-game ExtData of the role's farm and companions (each
// filled by its own part).
using System;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        void FillCompanionExtData(IntPtr ext, RoleRecord role)
        {
            FillFarm(ext, role);
            FillSoulTemple(ext, role);
            FillSkyBooks(ext, role);
            FillDeploys(ext, role.Sn);
            FillStars(ext, role);
        }
    }
}
