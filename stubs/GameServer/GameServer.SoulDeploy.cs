// Stands in for the game server: the soul deploy positions' levels and spirit (MISC SpiritDeploy,
// Proto.Misc), kept per role, with the rows of SoulDeployReference.txt that the client reads (one
// row a position and level). A position is open once the role's level reaches the OpenLevel of its
// lowest row; the open positions go out at entering, in ExtData deploy_data.
//   SpiritDeploy (deploy_pos, one_key)
//                 CostMoney of the role's money for AddSpirit spirit (twice as much, DoubleRate in
//                 10000 of the times); at NextLevelSpirit the position rises a level (spirit 0),
//                 while the next level has a row. one_key goes on while the money pays (as the
//                 client's SoulDeploy.MoneyToLevelAndCost counts it): SetDeploy (pos, level, spirit).
// A position that is not open or at its last level, or money short of one step, is logged and
// dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class DeployRecord
    {
        public int Pos { get; set; }
        public int Level { get; set; }
        public int Spirit { get; set; }
    }

    public partial class RoleRecord
    {
        public List<DeployRecord> Deploys { get; set; } = new List<DeployRecord>();
    }

    public partial class GameServer
    {
        static readonly Random deployRandom_ = new Random();
        SoulDeployManager deployRows_;

        SoulDeployManager DeployRows
        {
            get { return deployRows_ ?? (deployRows_ = ConfigRows.Table<SoulDeployManager, SoulDeployReference>()); }
        }

        /// <summary>The row of a position at a level; null when there is none.</summary>
        SoulDeployReference DeployRow(int pos, int level)
        {
            SoulDeployReference found = null;
            DeployRows.Find(r =>
            {
                if (r.DeployPos != pos || r.Level != level)
                    return false;
                found = r;
                return true;
            });
            return found;
        }

        /// <summary>The role's deploy at pos, opened at its lowest row when the role's level reaches it; null when closed.</summary>
        DeployRecord OpenDeploy(RoleRecord role, int pos)
        {
            DeployRecord deploy = role.Deploys.Find(d => d.Pos == pos);
            if (deploy != null)
                return deploy;
            SoulDeployReference lowest = null;
            DeployRows.ForEach(r =>
            {
                if (r.DeployPos == pos && (lowest == null || r.Level < lowest.Level))
                    lowest = r;
            });
            if (lowest == null || role.Level < lowest.OpenLevel)
                return null;
            deploy = new DeployRecord { Pos = pos, Level = lowest.Level };
            role.Deploys.Add(deploy);
            return deploy;
        }

        void MiscSpiritDeploy(Session session, int sn, IntPtr msg)
        {
            int pos = Proto.Misc.get_deploy_pos(msg);
            bool oneKey = Proto.Misc.get_one_key(msg);
            string refused = null;
            DeployRecord changed = state_.ChangeRole(sn, role =>
            {
                DeployRecord d = pos < 0 || pos >= Proto.ClientData.SOUL_DEPLOY_COUNT ? null : OpenDeploy(role, pos);
                SoulDeployReference row = d == null ? null : DeployRow(pos, d.Level);
                if (row == null || DeployRow(pos, d.Level + 1) == null)
                {
                    refused = d == null ? "position " + pos + " is not open" : "position " + pos + " is at its last level";
                    return null;
                }
                if (role.Money < row.CostMoney)
                {
                    refused = "a step costs " + row.CostMoney + " money, has " + role.Money;
                    return null;
                }
                do
                {
                    role.Money -= row.CostMoney;
                    d.Spirit += deployRandom_.Next(10000) < row.DoubleRate ? row.AddSpirit * 2 : row.AddSpirit;
                    if (d.Spirit >= row.NextLevelSpirit)
                    {
                        d.Level++;
                        d.Spirit = 0;
                        row = DeployRow(pos, d.Level);
                    }
                }
                while (oneKey && DeployRow(pos, d.Level + 1) != null && role.Money >= row.CostMoney);
                return new DeployRecord { Pos = d.Pos, Level = d.Level, Spirit = d.Spirit };
            });
            if (changed == null)
            {
                Log("dropped SpiritDeploy of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            SendMisc(session, Proto.Misc.Action.SetDeploy, m =>
            {
                IntPtr set = Proto.Misc.get_set_deploy(m);
                Proto.Misc.SetDeploy.set_pos(set, changed.Pos);
                Proto.Misc.SetDeploy.set_level(set, changed.Level);
                Proto.Misc.SetDeploy.set_spirit(set, changed.Spirit);
            });
            SendFightValue(session, sn);
            Log("SpiritDeploy of " + sn + ": position " + changed.Pos + " level " + changed.Level + " spirit " + changed.Spirit);
        }

        /// <summary>The role's open deploy positions, in the enter-game ExtData deploy_data (as MainPlayer.DeployReadAll reads them).</summary>
        void FillDeploys(IntPtr ext, int sn)
        {
            List<DeployRecord> open = state_.ChangeRole(sn, role =>
            {
                List<DeployRecord> found = new List<DeployRecord>();
                for (int pos = 0; pos < Proto.ClientData.SOUL_DEPLOY_COUNT; pos++)
                {
                    DeployRecord d = OpenDeploy(role, pos);
                    if (d != null)
                        found.Add(new DeployRecord { Pos = d.Pos, Level = d.Level, Spirit = d.Spirit });
                }
                return found;
            });
            if (open == null)
                return;
            IntPtr data = Proto.ExtData.get_deploy_data(ext);
            foreach (DeployRecord d in open)
            {
                IntPtr one = Proto.DeployArray.add_deploys(data);
                Proto.Deploy.set_pos(one, d.Pos);
                Proto.Deploy.set_level(one, d.Level);
                Proto.Deploy.set_spirit(one, d.Spirit);
            }
        }
    }
}
