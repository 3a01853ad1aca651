// Stands in for the game server: chat (CHAT, Proto.Chat). A line said (Action.Message) goes out as
// a Message filled with the sender's sn, name and camp from the server's state, to:
//   world   every role in the game;
//   camp    every role in the game of the sender's camp;
//   private the role named (when it is in the game) and the sender, with the receiver's sn and name.
//   team    every member of the sender's team in the game (GameServer.Team.cs);
//   group   every member of the sender's group in the game (GameServer.Group.cs).
// A team or group line of a role in none is dropped. GM commands are dropped too.
// An item asked for from a link in a line (Action.EquipInfo: receiver_sn the owner, item_sn the
// item) is answered to the asker with sender_sn the owner, the item from the owner's bag (with
// what was done to it, GameServer.Equip.cs) and button_type as sent; an item not in the owner's
// bag is dropped.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public partial class GameServer
    {
        void OnChat(Session session, IntPtr msg)
        {
            Proto.Chat.Action action = (Proto.Chat.Action)Proto.Chat.get_subid(msg);
            if (action == Proto.Chat.Action.EquipInfo)
            {
                OnEquipInfo(session, msg);
                return;
            }
            if (action != Proto.Chat.Action.Message)
            {
                Log("dropped chat " + action + " of " + session.InGameSn + ": not kept here");
                return;
            }
            RoleRecord sender = state_.FindRole(session.InGameSn);
            int channel = Proto.Chat.get_channel(msg);
            string content = Proto.Chat.get_content(msg);
            if (sender == null || string.IsNullOrEmpty(content) || Muted(sender.Sn))
            {
                Log("dropped an empty chat line, or one of a role banned from chat today, of " + session.InGameSn);
                return;
            }

            RoleRecord receiver = null;
            List<KeyValuePair<Session, RoleRecord>> to;
            switch (channel)
            {
            case Chat.WORLD:
                to = InGame(null);
                break;
            case Chat.CAMP:
                to = InGame(r => r.Camp == sender.Camp);
                break;
            case Chat.PRIVATE:
                receiver = state_.FindRoleByName(Proto.Chat.get_receiver_name(msg));
                int receiverSn = receiver == null ? 0 : receiver.Sn;
                to = InGame(r => r.Sn == receiverSn || r.Sn == sender.Sn);
                if (receiver == null || !to.Exists(p => p.Value.Sn == receiverSn))
                {
                    Log("dropped a private line of '" + sender.Name + "' to '" + Proto.Chat.get_receiver_name(msg) + "': not in the game");
                    return;
                }
                break;
            case Chat.TEAM:
            case Chat.GROUP:
                List<int> mates = channel == Chat.TEAM ? TeamMatesOf(sender.Sn) : GroupMatesOf(sender.Sn);
                if (mates.Count == 0)
                {
                    Log("dropped a chat line of '" + sender.Name + "' on channel " + channel + ": in no team or group");
                    return;
                }
                to = InGame(r => mates.Contains(r.Sn));
                break;
            default:
                Log("dropped a chat line of '" + sender.Name + "' on channel " + channel + ": not kept here");
                return;
            }

            foreach (KeyValuePair<Session, RoleRecord> one in to)
            {
                SendInGame(one.Key, Proto.PROTOCAL_TYPE.CHAT, Proto.Chat.Create, Proto.Chat.Free, Proto.Chat.Serialize, m =>
                {
                    Proto.Chat.set_subid(m, (int)Proto.Chat.Action.Message);
                    Proto.Chat.set_channel(m, channel);
                    Proto.Chat.set_channel_type(m, channel);
                    Proto.Chat.set_content(m, content);
                    Proto.Chat.set_sender_sn(m, sender.Sn);
                    Proto.Chat.set_sender_name(m, sender.Name);
                    Proto.Chat.set_sender_camp(m, sender.Camp);
                    if (receiver != null)
                    {
                        Proto.Chat.set_receiver_sn(m, receiver.Sn);
                        Proto.Chat.set_receiver_name(m, receiver.Name);
                    }
                });
            }
            Log("chat of '" + sender.Name + "' on channel " + channel + " to " + to.Count + " roles");
        }

        void OnEquipInfo(Session session, IntPtr msg)
        {
            int owner = Proto.Chat.get_receiver_sn(msg);
            long itemSn = Proto.Chat.get_item_sn(msg);
            int buttonType = Proto.Chat.get_button_type(msg);
            EquipStateRecord done = null;
            ItemRecord item = state_.ChangeRole(owner, role =>
            {
                ItemRecord found = role.Bag == null ? null : role.Bag.Find(i => i.Sn == itemSn);
                if (found == null)
                    return null;
                EquipStateRecord st;
                if (role.EquipStates.TryGetValue(itemSn, out st))
                    done = new EquipStateRecord { Stars = st.Stars, Quality = st.Quality, Random = (int[])st.Random.Clone() };
                return CopyItem(found);
            });
            if (item == null)
            {
                Log("dropped the query of " + session.InGameSn + " for item " + itemSn + ": not in the bag of " + owner);
                return;
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.CHAT, Proto.Chat.Create, Proto.Chat.Free, Proto.Chat.Serialize, m =>
            {
                Proto.Chat.set_subid(m, (int)Proto.Chat.Action.EquipInfo);
                Proto.Chat.set_sender_sn(m, owner);
                Proto.Chat.set_button_type(m, buttonType);
                FillItem(Proto.Chat.get_item(m), item, done);
            });
            Log("item " + item.RefId + " (" + itemSn + ") of " + owner + " shown to " + session.InGameSn);
        }
    }
}
