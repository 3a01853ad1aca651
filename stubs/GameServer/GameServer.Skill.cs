// Stands in for the game server: the role's skills (SKILL, Proto.C2SSkill, subid a
// Proto.C2SSkill.Request), kept per role with the role's record. What may be learned, where it
// shows and its cost in skill points come from the misc table's learn_skill row (the list of the
// role's occupation: warrior, mage, warlock), the levels a skill has and the role level each needs
// from the skill table (SkillReference.txt, level_effect study_level): the same rows the client's
// RoleSkillwindow reads. A role has a skill point for each level it has, less those spent (told as
// a property sync, SKILLPOINT, when they change). Its answers are the SKILL messages the client's
// MainPlayer.OnSkill reads (subid a Proto.C2SSkill.Type):
//   entering the game   an Info (success false) per skill the role has;
//   Learn (skill_id)    a skill of the list not yet learned, at the study level of its first level
//                       and for its NeedPoint: it takes the first free slot from 1 (slot 0 is the
//                       normal attack) at level 1: Info (index, skill, success true: a new skill).
//                       A skill already learned goes up a level, as Upgrade (the client's
//                       AutoStudy learns the skills it has);
//   Upgrade (skill_id)  a learned skill below its last level, at the study level of the next one
//                       and for its NeedPoint: a level more: Info (success false);
//   Repoint             every skill but slot 0 back to level 1, the points of the levels above
//                       given back: Clear.
//   UseSkill (skill_index, target_sn or target_x/z)
//                       the role's skill in that slot is cast: a SYNC_EVENT CastSkill {sn, skill,
//                       target, point} to the caster and the roles on its map (the client's
//                       SkillController plays it), and MISC SetCD {CDTYPE_SKILL, the skill, the cd of
//                       its level in level_effect} to the caster. No fight is run: damage and hit
//                       points stay unmodelled, and a cast in its cooldown is not refused.
// A request the role cannot pay, or for a skill it cannot have, is logged and dropped (the client
// reads no refusal; its window checks the points and levels first). Using an item's skill is
// logged and dropped.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace GameServerStandIn
{
    public class SkillRecord
    {
        public int RefId { get; set; }
        public int Level { get; set; }
        public int Index { get; set; }
    }

    public partial class RoleRecord
    {
        public List<SkillRecord> Skills { get; set; } = new List<SkillRecord>();
        public int SkillPointsSpent { get; set; }
    }

    public partial class GameServer
    {
        readonly SkillReferenceManager skillTable_ = ConfigRows.Table<SkillReferenceManager, SkillReference>();
        readonly LearnSkillConfig learnSkill_ = ConfigRows.Misc<LearnSkillConfig>("learn_skill") ?? new LearnSkillConfig();

        /// <summary>The skill points a role has: one a level, less those spent.</summary>
        static int SkillPoints(RoleRecord role)
        {
            return Math.Max(0, role.Level - role.SkillPointsSpent);
        }

        LearnSkill[] LearnList(int occupation)
        {
            LearnSkill[] list = occupation == 0 ? learnSkill_.warrior : occupation == 1 ? learnSkill_.mage : occupation == 2 ? learnSkill_.warlock : null;
            return list ?? new LearnSkill[0];
        }

        void OnSkill(Session session, IntPtr msg)
        {
            Proto.C2SSkill.Request request = (Proto.C2SSkill.Request)Proto.C2SSkill.get_subid(msg);
            int sn = session.InGameSn;
            int skillId = Proto.C2SSkill.get_skill_id(msg);
            if (request == Proto.C2SSkill.Request.Repoint)
            {
                int given = state_.ChangeRole(sn, role =>
                {
                    int back = 0;
                    foreach (SkillRecord s in role.Skills)
                    {
                        if (s.Index == 0 || s.Level <= 1)
                            continue;
                        back += (s.Level - 1) * NeedPoint(role.Occupation, s.RefId);
                        s.Level = 1;
                    }
                    role.SkillPointsSpent -= back;
                    return back;
                });
                if (given <= 0)
                {
                    Log("dropped skill repoint of " + sn + ": no skill above level 1");
                    return;
                }
                SendInGame(session, Proto.PROTOCAL_TYPE.SKILL, Proto.C2SSkill.Create, Proto.C2SSkill.Free, Proto.C2SSkill.Serialize, m =>
                {
                    Proto.C2SSkill.set_subid(m, (int)Proto.C2SSkill.Type.Clear);
                    Proto.C2SSkill.get_clear(m);
                });
                Log("skills of " + sn + " back to level 1: " + given + " points given back");
                return;
            }
            if (request == Proto.C2SSkill.Request.UseSkill)
            {
                CastSkill(session, msg);
                return;
            }
            if (request != Proto.C2SSkill.Request.Learn && request != Proto.C2SSkill.Request.Upgrade)
            {
                Log("dropped skill " + request + " of " + sn + ": no fights are kept here");
                return;
            }
            string refused = null;
            bool isNew = false;
            SkillRecord after = state_.ChangeRole(sn, role =>
            {
                SkillRecord skill = role.Skills.Find(s => s.RefId == skillId);
                SkillReference row = skillTable_.GetReference(skillId);
                int cost = NeedPoint(role.Occupation, skillId);
                int level = skill == null ? 0 : skill.Level;
                if (row == null || cost < 0 || row.level_effect == null)
                    refused = "skill " + skillId + " is not one of occupation " + role.Occupation;
                else if (skill == null && request == Proto.C2SSkill.Request.Upgrade)
                    refused = "skill " + skillId + " is not learned";
                else if (level >= row.level_effect.Length)
                    refused = "skill " + skillId + " is at its last level";
                else if (role.Level < row.level_effect[level].study_level)
                    refused = "skill " + skillId + " level " + (level + 1) + " needs role level " + row.level_effect[level].study_level;
                else if (SkillPoints(role) < cost)
                    refused = "skill " + skillId + " costs " + cost + " points, has " + SkillPoints(role);
                if (refused != null)
                    return null;
                if (skill == null)
                {
                    int index = 1;
                    while (role.Skills.Exists(s => s.Index == index))
                        index++;
                    skill = new SkillRecord { RefId = skillId, Index = index };
                    role.Skills.Add(skill);
                    isNew = true;
                }
                skill.Level++;
                role.SkillPointsSpent += cost;
                return new SkillRecord { RefId = skill.RefId, Level = skill.Level, Index = skill.Index };
            });
            if (after == null)
            {
                Log("dropped skill " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            SendSkill(session, after, isNew);
            Log("skill " + skillId + " of " + sn + " at level " + after.Level + " in slot " + after.Index);
        }

        /// <summary>The skill's NeedPoint in the occupation's learn list; -1 when it is not there.</summary>
        int NeedPoint(int occupation, int skillId)
        {
            foreach (LearnSkill l in LearnList(occupation))
                if (l.SkillRef == skillId)
                    return l.NeedPoint;
            return -1;
        }

        void SendSkill(Session session, SkillRecord skill, bool isNew)
        {
            SendInGame(session, Proto.PROTOCAL_TYPE.SKILL, Proto.C2SSkill.Create, Proto.C2SSkill.Free, Proto.C2SSkill.Serialize, m =>
            {
                Proto.C2SSkill.set_subid(m, (int)Proto.C2SSkill.Type.Info);
                IntPtr info = Proto.C2SSkill.get_skill_info(m);
                Proto.C2SSkill.SkillInfo.set_index(info, skill.Index);
                Proto.C2SSkill.SkillInfo.set_success(info, isNew);
                IntPtr one = Proto.C2SSkill.SkillInfo.get_skill(info);
                Proto.Skill.set_refid(one, skill.RefId);
                Proto.Skill.set_level(one, skill.Level);
                Proto.Skill.set_index(one, skill.Index);
            });
        }

        /// <summary>A cast of the skill in the request's slot, told to the roles on the caster's map; its cooldown to the caster.</summary>
        void CastSkill(Session session, IntPtr msg)
        {
            int sn = session.InGameSn, index = Proto.C2SSkill.get_skill_index(msg), target = Proto.C2SSkill.get_target_sn(msg);
            bool atPoint = Proto.C2SSkill.has_target_x(msg);
            float x = Proto.C2SSkill.get_target_x(msg), z = Proto.C2SSkill.get_target_z(msg);
            int mapId = 0;
            SkillRecord skill = state_.ChangeRole(sn, role =>
            {
                mapId = role.MapId;
                SkillRecord s = role.Skills.Find(k => k.Index == index);
                return s == null ? null : new SkillRecord { RefId = s.RefId, Level = s.Level, Index = s.Index };
            });
            SkillReference row = skill == null ? null : skillTable_.GetReference(skill.RefId);
            if (row == null)
            {
                Log("dropped skill use of " + sn + ": no skill in slot " + index);
                return;
            }
            foreach (KeyValuePair<Session, RoleRecord> r in InGame(role => role.MapId == mapId))
                SendInGame(r.Key, Proto.PROTOCAL_TYPE.SYNC_EVENT, Proto.SyncEvent.Create, Proto.SyncEvent.Free, Proto.SyncEvent.Serialize, m =>
                {
                    Proto.SyncEvent.set_subid(m, (int)Proto.SyncEvent.Action.CastSkill);
                    Proto.SyncEvent.set_sn(m, sn);
                    IntPtr cast = Proto.SyncEvent.get_castskill(m);
                    Proto.SyncEvent.CastSkill.set_skill_refid(cast, skill.RefId);
                    Proto.SyncEvent.CastSkill.set_target_sn(cast, target);
                    if (atPoint)
                    {
                        Proto.SyncEvent.CastSkill.set_x(cast, x);
                        Proto.SyncEvent.CastSkill.set_y(cast, z);
                    }
                });
            int cd = row.level_effect != null && skill.Level >= 1 && skill.Level <= row.level_effect.Length ? row.level_effect[skill.Level - 1].cd : row.CoolDown;
            SendMisc(session, Proto.Misc.Action.SetCD, m =>
            {
                IntPtr set = Proto.Misc.get_set_cd(m);
                Proto.Misc.SetCD.set_type(set, (int)Proto.C2SMisc.ClearCD.CDType.CDTYPE_SKILL);
                Proto.Misc.SetCD.set_kind(set, skill.RefId);
                Proto.Misc.SetCD.set_cd(set, cd);
            });
            Log(sn + " casts skill " + skill.RefId + " at " + (atPoint ? x + "," + z : "sn " + target));
        }

        /// <summary>The role's skills, at entering the game.</summary>
        void SendSkills(Session session, int sn)
        {
            List<SkillRecord> skills = state_.ChangeRole(sn, role => role.Skills.ConvertAll(s => new SkillRecord { RefId = s.RefId, Level = s.Level, Index = s.Index }));
            if (skills == null)
                return;
            foreach (SkillRecord s in skills)
                SendSkill(session, s, false);
        }
    }
}
