// Stands in for the game server: the sky books (SKYBOOK, Proto.SkyBook, subid a
// Proto.SkyBook.Request), kept per role in three lists as the client keeps them (type 0 the worn
// books, 1 the book bag, 2 the book storehouse), with the books of SkyBookReference.txt and the
// misc row sky_book_config that the client reads. Its answers are the SKYBOOK messages
// MainPlayer.OnSkyBook reads: an update (subid 6: each slot changed, ref_id -1 an emptied one) or
// an exchange (subid 7: two slots swapped).
//   Grasp                 for sky_book_config.money of the role's money, the next book of the
//                         table (in turn) at level 1 into the first free bag slot: update.
//   Equip (from, to)      the bag's book into a worn slot that the role's level opens
//                         (SkyBookHoleOpen): exchange.
//   UnEquip (index)       the worn book back into the first free bag slot: exchange.
//   Fusion (from, to)     the unlocked book from is eaten: its experience (the book's Exp, the
//                         needexp of each level below its own, its exp) goes to to, which rises
//                         while its exp reaches its level's needexp, up to MaxLevel: update.
//   FusionAll             (no pick) as Fusion, by the client's own rule (GetAutoSwallowExpOut):
//                         the bag's book of the highest Quality below its MaxLevel (then the
//                         higher level, then the later slot) eats every other unlocked bag book
//                         of level 1 and Quality 1 to 3.
//   SellOne (type, index) the unlocked book is sold for its Price in money: update.
//   Lock, UnLock (index, type)   the book's lock: update.
//   Store, Fetch (index)  the bag's book into the first free storehouse slot, and back: exchange.
// The lists go out at entering, in ExtData sky_book, sky_book_store and sky_book_storehouse. A
// request the role cannot pay, on an empty or closed slot, or with no free slot is logged and
// dropped; so is SellAll, which the client sends only for bag books of Quality 0 (IsAutoSell),
// none of which SkyBookReference.txt ships.
using System;
using System.Collections.Generic;

namespace GameServerStandIn
{
    public class SkyBookRecord
    {
        public int Type { get; set; }
        public int Index { get; set; }
        public int RefId { get; set; }
        public int Level { get; set; } = 1;
        public int Exp { get; set; }
        public bool Locked { get; set; }
    }

    public partial class RoleRecord
    {
        public List<SkyBookRecord> SkyBooks { get; set; } = new List<SkyBookRecord>();
        /// <summary>The grasps made, which picks the next book of the table.</summary>
        public int SkyBookGrasps { get; set; }
    }

    public partial class GameServer
    {
        const int SkyBookWorn = 0, SkyBookBag = 1, SkyBookStorehouse = 2;
        const int SkyBookUpdate = 6, SkyBookExchange = 7;

        SkyBookReferenceManager skyBooks_;
        SkyBookGraspConfig skyBookGrasp_;

        static int SkyBookSlots(int type)
        {
            return type == SkyBookWorn ? Proto.PropertyType.MAX_REFINING_SKYBOOK_NUM : type == SkyBookBag || type == SkyBookStorehouse ? Proto.StoreData.SKYBOOK_STORE_COUNT : 0;
        }

        static int FreeSkyBookSlot(RoleRecord role, int type)
        {
            for (int i = 0; i < SkyBookSlots(type); i++)
                if (!role.SkyBooks.Exists(b => b.Type == type && b.Index == i))
                    return i;
            return -1;
        }

        void OnSkyBook(Session session, IntPtr msg)
        {
            if (skyBooks_ == null)
            {
                skyBooks_ = ConfigRows.Table<SkyBookReferenceManager, SkyBookReference>();
                skyBookGrasp_ = ConfigRows.Misc<SkyBookGraspConfig>("sky_book_config") ?? new SkyBookGraspConfig { SkyBookHoleOpen = new int[0] };
            }
            Proto.SkyBook.Request request = (Proto.SkyBook.Request)Proto.SkyBook.get_subid(msg);
            int sn = session.InGameSn;
            int fromType = Proto.SkyBook.get_from_type(msg), from = Proto.SkyBook.get_from_index(msg);
            int toType = Proto.SkyBook.get_to_type(msg), to = Proto.SkyBook.get_to_index(msg);
            int type = Proto.SkyBook.get_type(msg), index = Proto.SkyBook.get_index(msg);
            string refused = null;
            // What goes back: the slots changed (a record with RefId -1 for an emptied one), or the two slots swapped.
            List<SkyBookRecord> updated = new List<SkyBookRecord>();
            int[] swapped = null;
            state_.ChangeRole(sn, role =>
            {
                Func<int, int, SkyBookRecord> at = (t, i) => role.SkyBooks.Find(b => b.Type == t && b.Index == i);
                Func<SkyBookRecord, SkyBookRecord> copy = b => new SkyBookRecord { Type = b.Type, Index = b.Index, RefId = b.RefId, Level = b.Level, Exp = b.Exp, Locked = b.Locked };
                SkyBookRecord book;
                switch (request)
                {
                case Proto.SkyBook.Request.Grasp:
                    {
                        int free = FreeSkyBookSlot(role, SkyBookBag);
                        if (skyBooks_.Count == 0 || free < 0 || role.Money < skyBookGrasp_.money)
                        {
                            refused = free < 0 ? "the book bag is full" : "grasping costs " + skyBookGrasp_.money + " money, has " + role.Money;
                            return false;
                        }
                        SkyBookReference drawn = null;
                        int turn = role.SkyBookGrasps % skyBooks_.Count, seen = 0;
                        skyBooks_.Find(r =>
                        {
                            if (seen++ < turn)
                                return false;
                            drawn = r;
                            return true;
                        });
                        role.Money -= skyBookGrasp_.money;
                        role.SkyBookGrasps++;
                        book = new SkyBookRecord { Type = SkyBookBag, Index = free, RefId = drawn.ID };
                        role.SkyBooks.Add(book);
                        updated.Add(copy(book));
                        return true;
                    }
                case Proto.SkyBook.Request.Equip:
                case Proto.SkyBook.Request.UnEquip:
                case Proto.SkyBook.Request.Store:
                case Proto.SkyBook.Request.Fetch:
                    {
                        int[] move = request == Proto.SkyBook.Request.Equip ? new[] { SkyBookBag, from, SkyBookWorn, to }
                            : request == Proto.SkyBook.Request.UnEquip ? new[] { SkyBookWorn, index, SkyBookBag, FreeSkyBookSlot(role, SkyBookBag) }
                            : request == Proto.SkyBook.Request.Store ? new[] { SkyBookBag, index, SkyBookStorehouse, FreeSkyBookSlot(role, SkyBookStorehouse) }
                            : new[] { SkyBookStorehouse, index, SkyBookBag, FreeSkyBookSlot(role, SkyBookBag) };
                        book = at(move[0], move[1]);
                        int open = 0;
                        while (open < skyBookGrasp_.SkyBookHoleOpen.Length && role.Level >= skyBookGrasp_.SkyBookHoleOpen[open])
                            open++;
                        if (book == null || move[3] < 0 || move[3] >= SkyBookSlots(move[2]) || (move[2] == SkyBookWorn && move[3] >= open))
                        {
                            refused = book == null ? "no book in slot " + move[1] : "slot " + move[3] + " is not free or not open";
                            return false;
                        }
                        SkyBookRecord other = at(move[2], move[3]);
                        if (other != null)
                        {
                            other.Type = move[0];
                            other.Index = move[1];
                        }
                        book.Type = move[2];
                        book.Index = move[3];
                        swapped = move;
                        return true;
                    }
                case Proto.SkyBook.Request.Fusion:
                case Proto.SkyBook.Request.FusionAll:
                    {
                        // FusionAll carries no pick: the client's own rule (MainPlayer.GetAutoSwallowExpOut) picks.
                        Func<SkyBookRecord, int> quality = b => skyBooks_.GetReference(b.RefId) == null ? 0 : skyBooks_.GetReference(b.RefId).Quality;
                        SkyBookRecord target = request == Proto.SkyBook.Request.Fusion ? at(toType, to) : null;
                        for (int i = 0; request == Proto.SkyBook.Request.FusionAll && i < SkyBookSlots(SkyBookBag); i++)
                        {
                            book = at(SkyBookBag, i);
                            if (book != null && quality(book) > 0 && book.Level < skyBooks_.GetReference(book.RefId).MaxLevel
                                && (target == null || quality(target) < quality(book) || (quality(target) == quality(book) && target.Level <= book.Level)))
                                target = book;
                        }
                        List<SkyBookRecord> eatenBooks = request == Proto.SkyBook.Request.Fusion ? new List<SkyBookRecord> { at(fromType, from) }
                            : role.SkyBooks.FindAll(b => b.Type == SkyBookBag && target != null && b != target && !b.Locked && b.Level <= 1 && quality(b) > 0 && quality(b) <= 3);
                        SkyBookReference grows = target == null ? null : skyBooks_.GetReference(target.RefId);
                        if (grows == null || target.Level >= grows.MaxLevel || eatenBooks.Count == 0
                            || eatenBooks.Exists(b => b == null || b == target || b.Locked || skyBooks_.GetReference(b.RefId) == null))
                        {
                            refused = "book " + fromType + "/" + from + " cannot be eaten by " + toType + "/" + to + ", or nothing to swallow";
                            return false;
                        }
                        foreach (SkyBookRecord one in eatenBooks)
                        {
                            SkyBookReference eaten = skyBooks_.GetReference(one.RefId);
                            int exp = eaten.Exp + one.Exp;
                            for (int l = 1; l < one.Level; l++)
                                exp += eaten.EffectDictConfig.ContainsKey(l) ? eaten.EffectDictConfig[l].needexp : 0;
                            target.Exp += exp;
                            role.SkyBooks.Remove(one);
                            updated.Add(new SkyBookRecord { Type = one.Type, Index = one.Index, RefId = -1 });
                        }
                        while (target.Level < grows.MaxLevel && grows.EffectDictConfig.ContainsKey(target.Level) && target.Exp >= grows.EffectDictConfig[target.Level].needexp)
                        {
                            target.Exp -= grows.EffectDictConfig[target.Level].needexp;
                            target.Level++;
                        }
                        updated.Add(copy(target));
                        return true;
                    }
                case Proto.SkyBook.Request.SellOne:
                    {
                        book = at(type, index);
                        SkyBookReference sold = book == null ? null : skyBooks_.GetReference(book.RefId);
                        if (sold == null || book.Locked)
                        {
                            refused = "no unlocked book in " + type + "/" + index;
                            return false;
                        }
                        role.Money += sold.Price;
                        role.SkyBooks.Remove(book);
                        updated.Add(new SkyBookRecord { Type = type, Index = index, RefId = -1 });
                        return true;
                    }
                case Proto.SkyBook.Request.Lock:
                case Proto.SkyBook.Request.UnLock:
                    book = at(type, index);
                    if (book == null)
                    {
                        refused = "no book in " + type + "/" + index;
                        return false;
                    }
                    book.Locked = request == Proto.SkyBook.Request.Lock;
                    updated.Add(copy(book));
                    return true;
                }
                refused = "not kept here";
                return false;
            });
            if (updated.Count == 0 && swapped == null)
            {
                Log("dropped sky book " + request + " of " + sn + ": " + (refused ?? "no such role"));
                return;
            }
            SendInGame(session, Proto.PROTOCAL_TYPE.SKYBOOK, Proto.SkyBook.Create, Proto.SkyBook.Free, Proto.SkyBook.Serialize, m =>
            {
                if (swapped != null)
                {
                    Proto.SkyBook.set_subid(m, SkyBookExchange);
                    IntPtr exchange = Proto.SkyBook.get_skybook_exchange(m);
                    Proto.SkyBook.SkyBookExchange.set_from_type(exchange, swapped[0]);
                    Proto.SkyBook.SkyBookExchange.set_from_index(exchange, swapped[1]);
                    Proto.SkyBook.SkyBookExchange.set_to_type(exchange, swapped[2]);
                    Proto.SkyBook.SkyBookExchange.set_to_index(exchange, swapped[3]);
                    return;
                }
                Proto.SkyBook.set_subid(m, SkyBookUpdate);
                IntPtr update = Proto.SkyBook.get_skybook_update(m);
                foreach (SkyBookRecord b in updated)
                {
                    IntPtr one = Proto.SkyBook.SkyBookUpdate.add_sky_books(update);
                    Proto.SkyBook.SkyBookInfo.set_skybook_type(one, b.Type);
                    Proto.SkyBook.SkyBookInfo.set_skybook_index(one, b.Index);
                    Proto.SkyBook.SkyBookInfo.set_ref_id(one, b.RefId);
                    if (b.RefId == -1)
                        continue;
                    Proto.SkyBook.SkyBookInfo.set_exp(one, b.Exp);
                    Proto.SkyBook.SkyBookInfo.set_level(one, b.Level);
                    Proto.SkyBook.SkyBookInfo.set_locked(one, b.Locked);
                }
            });
            Log("sky book " + request + " of " + sn + ": " + (swapped != null ? string.Join("/", swapped) : updated.Count + " slots"));
        }

        /// <summary>The role's books, in the enter-game ExtData (as MainPlayer's SkyBooks*ReadAll read them).</summary>
        static void FillSkyBooks(IntPtr ext, RoleRecord role)
        {
            foreach (SkyBookRecord b in role.SkyBooks)
            {
                IntPtr list = b.Type == SkyBookWorn ? Proto.ExtData.get_sky_book(ext) : b.Type == SkyBookBag ? Proto.ExtData.get_sky_book_store(ext) : Proto.ExtData.get_sky_book_storehouse(ext);
                Proto.SkyBookData.add_index(list, b.Index);
                IntPtr one = Proto.SkyBookData.add_books(list);
                Proto.SkyBookData.SkyBook.set_ref_id(one, b.RefId);
                Proto.SkyBookData.SkyBook.set_exp(one, b.Exp);
                Proto.SkyBookData.SkyBook.set_level(one, b.Level);
                Proto.SkyBookData.SkyBook.set_locked(one, b.Locked);
            }
        }
    }
}
