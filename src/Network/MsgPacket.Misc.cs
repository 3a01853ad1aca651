/*
 * Defines the client requests of four protocol types: MISC, SKILL, QUEST and ACTIVITY. Each family
 * has a base class that creates its own Proto message through Packet and records the request kind.
 * MiscPacket and SkillPacket write the subid in the constructor, and Quest writes an action enum
 * instead of a subid. ActivityPacket either takes the request in its constructor or leaves it to a
 * later SetRequest call. Setters write flat fields of that message, often reused across requests
 * (index in Misc, index and question_id in C2SActivity), so a field's meaning depends on the
 * request sent with it.
 */
using System;

namespace MsgPacket
{
	#region misc (MISC, Proto.Misc)
	/// <summary>Miscellaneous requests (MISC, Proto.Misc): subid is a Proto.Misc.Request.</summary>
	public abstract class MiscPacket : Packet
	{
		protected MiscPacket(Proto.Misc.Request request)
			: base(Proto.PROTOCAL_TYPE.MISC, Proto.Misc.Create, Proto.Misc.Free)
		{
			// The subid is written right after the base constructor creates the message, so every
			// MiscPacket carries its request before any setter runs.
			Proto.Misc.set_subid(msg_, (int)request);
		}
	}

	public class TurnSoul : MiscPacket { public TurnSoul() : base(Proto.Misc.Request.TurnSoul) { } }

	public class UpgradeSoul : MiscPacket
	{
		public UpgradeSoul() : base(Proto.Misc.Request.UpgradeSoul) { }
		/// <summary>
		/// soul_index picks the soul, and SetSoulProp writes soul_prop unchanged alongside it. Each
		/// field is written only if its setter is called.
		/// </summary>
		public void SetSoulIndex(int index) { Proto.Misc.set_soul_index(msg_, index); }
		public void SetSoulProp(int prop) { Proto.Misc.set_soul_prop(msg_, prop); }
	}

	public class RiseSoul : MiscPacket
	{
		public RiseSoul() : base(Proto.Misc.Request.RiseSoul) { }
		public void SetSoulIndex(int index) { Proto.Misc.set_soul_index(msg_, index); }
	}

	public class ObtainSoul : MiscPacket
	{
		public ObtainSoul() : base(Proto.Misc.Request.ObtainSoul) { }
		/// <summary>
		/// The soul is named by its reference id, not by a slot index as in the other soul
		/// requests.
		/// </summary>
		public void SetSoulRef(int refId) { Proto.Misc.set_soul_ref(msg_, refId); }
	}

	public class SealSoul : MiscPacket
	{
		public SealSoul() : base(Proto.Misc.Request.SealSoul) { }
		public void SetSoulIndex(int index) { Proto.Misc.set_soul_index(msg_, index); }
	}

	/// <summary>Binds the soul bindSoul to the deploy position.</summary>
	public class DeploySoul : MiscPacket
	{
		public DeploySoul() : base(Proto.Misc.Request.DeploySoul) { }

		/// <summary>
		/// Writes the position and the soul in one call, so a DeploySoul never carries a position
		/// without its soul.
		/// </summary>
		public void SetDeploy(int pos, int bindSoul)
		{
			Proto.Misc.set_deploy_pos(msg_, pos);
			Proto.Misc.set_bind_soul(msg_, bindSoul);
		}
	}

	/// <summary>Raises the spirit of one deploy position, once or all the way (SetOneKey).</summary>
	public class SpiritDeploy : MiscPacket
	{
		public SpiritDeploy() : base(Proto.Misc.Request.SpiritDeploy) { }
		public void SetDeploy(int pos) { Proto.Misc.set_deploy_pos(msg_, pos); }
		/// <summary>
		/// Only ever writes true. A packet that never calls SetOneKey carries no one_key value, and
		/// no setter writes false.
		/// </summary>
		public void SetOneKey() { Proto.Misc.set_one_key(msg_, true); }
	}

	/// <summary>Buys the hp bottles of one suit (count of bottles in the offer).</summary>
	public class BuyHpBottle : MiscPacket
	{
		public BuyHpBottle() : base(Proto.Misc.Request.BuyHpBottle) { }
		/// <summary>
		/// SetSuil writes the shared index field, the same one SetShortcut.SetIndex fills, here
		/// holding the suit.
		/// </summary>
		public void SetSuil(int suit) { Proto.Misc.set_index(msg_, suit); }
	}

	public class UseHpBottle : MiscPacket { public UseHpBottle() : base(Proto.Misc.Request.UseHpBottle) { } }

	/// <summary>Sets (or resets) one guide flag.</summary>
	public class SetGuideFlag : MiscPacket
	{
		public SetGuideFlag() : base(Proto.Misc.Request.SetGuideFlag) { }

		/// <summary>
		/// Both fields are written on every call, so reset is always sent explicitly, false
		/// included.
		/// </summary>
		public void SetGat(int gat, bool reset)
		{
			Proto.Misc.set_gat(msg_, gat);
			Proto.Misc.set_reset(msg_, reset);
		}
	}

	public class QueryRankInfo : MiscPacket
	{
		public QueryRankInfo(Proto.RankInfo.Type type)
			: base(Proto.Misc.Request.QueryRankInfo)
		{
			// The rank type enum is passed to set_rank_type as it is, with no int cast, unlike the
			// subid writes.
			Proto.Misc.set_rank_type(msg_, type);
		}
	}

	/// <summary>The first count entries of one ranking.</summary>
	public class QueryRankDigest : MiscPacket
	{
		public QueryRankDigest(Proto.RankInfo.Type type, int count)
			: base(Proto.Misc.Request.QueryRankDigest)
		{
			Proto.Misc.set_rank_type(msg_, type);
			// count is the number of leading entries asked for; for example, QueryRankDigest(type,
			// 10) asks for the top ten. It is written unchanged.
			Proto.Misc.set_rank_count(msg_, count);
		}
	}

	public class SetShortcut : MiscPacket
	{
		public SetShortcut() : base(Proto.Misc.Request.SetShortcut) { }
		/// <summary>
		/// A shortcut is described by its slot index, the id placed in it and its type. All three
		/// are plain ints, each written only when its setter is called.
		/// </summary>
		public void SetIndex(int index) { Proto.Misc.set_index(msg_, index); }
		public void SetId(int id) { Proto.Misc.set_id(msg_, id); }
		public void SetType(int type) { Proto.Misc.set_type(msg_, type); }
	}

	public class SetSignIn : MiscPacket { public SetSignIn() : base(Proto.Misc.Request.SignIn) { } }

	public class OfflineExpExchange : MiscPacket
	{
		public OfflineExpExchange() : base(Proto.Misc.Request.OfflineExpExchange) { }
		/// <summary>
		/// The rate is a plain int written unchanged with no range check.
		/// </summary>
		public void SetDoubleRate(int doubleRate) { Proto.Misc.set_double_rate(msg_, doubleRate); }
	}

	public class QuickGetVipCard : MiscPacket
	{
		public QuickGetVipCard() : base(Proto.Misc.Request.QuickGetVipCard) { }
		public void SetCardType(int cardType) { Proto.Misc.set_card_type(msg_, cardType); }
	}

	public class ReceiveLevelGift : MiscPacket
	{
		public ReceiveLevelGift() : base(Proto.Misc.Request.ReceiveLevelGift) { }
		public void SetLevel(int level) { Proto.Misc.set_level(msg_, level); }
	}

	public class ShakeMoneyTree : MiscPacket
	{
		public ShakeMoneyTree() : base(Proto.Misc.Request.ShakeMoneyTree) { }
		/// <summary>
		/// The number of shakes is written unchanged; nothing here rejects zero or negative counts.
		/// </summary>
		public void SetCount(int count) { Proto.Misc.set_count(msg_, count); }
	}

	/// <summary>Frees a player stuck in the scenery (sent back to a safe place).</summary>
	public class BreakTrap : MiscPacket { public BreakTrap() : base(Proto.Misc.Request.BreakTrap) { } }

	public class ChooseCamp : MiscPacket
	{
		public ChooseCamp() : base(Proto.Misc.Request.ChooseCamp) { }
		/// <summary>
		/// The camp is a raw int written unchanged.
		/// </summary>
		public void SetCamp(int camp) { Proto.Misc.set_camp(msg_, camp); }
	}
	#endregion

	#region skills (SKILL, Proto.C2SSkill)
	public abstract class SkillPacket : Packet
	{
		protected SkillPacket(Proto.C2SSkill.Request request)
			: base(Proto.PROTOCAL_TYPE.SKILL, Proto.C2SSkill.Create, Proto.C2SSkill.Free)
		{
			// Every skill request shares one Proto.C2SSkill message, and the subid set here is the
			// only difference between them.
			Proto.C2SSkill.set_subid(msg_, (int)request);
		}

		/// <summary>
		/// Declared on the base so every skill request can carry these fields. Each setter writes
		/// one field, and nothing ties a field to the request that uses it.
		/// </summary>
		public void SetSkillIndex(int index) { Proto.C2SSkill.set_skill_index(msg_, index); }
		public void SetTargetSn(int sn) { Proto.C2SSkill.set_target_sn(msg_, sn); }

		/// <summary>The ground point aimed at (x and z of the world position).</summary>
		public void SetTargetPosition(float x, float z)
		{
			// Only x and z are sent; the height of the aimed point is not part of the message.
			Proto.C2SSkill.set_target_x(msg_, x);
			Proto.C2SSkill.set_target_z(msg_, z);
		}
	}

	public class UseSkill : SkillPacket { public UseSkill() : base(Proto.C2SSkill.Request.UseSkill) { } }

	/// <summary>Casts the skill of an item in a bag.</summary>
	public class UseItemSkill : SkillPacket
	{
		public UseItemSkill(BagType bagType)
			: base(Proto.C2SSkill.Request.UseItemSkill)
		{
			// The BagType enum is cast to int. SetItemIndex then picks the slot in that bag.
			Proto.C2SSkill.set_bag_type(msg_, (int)bagType);
		}

		public void SetItemIndex(int index) { Proto.C2SSkill.set_item_index(msg_, index); }
	}

	public class LearnSkill : SkillPacket
	{
		public LearnSkill() : base(Proto.C2SSkill.Request.Learn) { }
		/// <summary>
		/// skill_id names the skill by id, while the base's SetSkillIndex writes the separate
		/// skill_index field.
		/// </summary>
		public void SetSkillId(int id) { Proto.C2SSkill.set_skill_id(msg_, id); }
	}

	public class UpgradeSkill : SkillPacket
	{
		public UpgradeSkill() : base(Proto.C2SSkill.Request.Upgrade) { }
		public void SetSkillId(int id) { Proto.C2SSkill.set_skill_id(msg_, id); }
	}

	public class SkillRepoint : SkillPacket { public SkillRepoint() : base(Proto.C2SSkill.Request.Repoint) { } }
	#endregion

	#region quests (QUEST, Proto.C2SQuest)
	public class Quest : Packet
	{
		public Quest(Proto.C2SQuest.Action action)
			: base(Proto.PROTOCAL_TYPE.QUEST, Proto.C2SQuest.Create, Proto.C2SQuest.Free)
		{
			// Quest writes an action field rather than a subid. The request kind is therefore
			// fixed once here, and the setters add quest_id, npc_sn, param1 or the question
			// fields.
			Proto.C2SQuest.set_action(msg_, action);
		}

		public void SetQuestId(int questId) { Proto.C2SQuest.set_quest_id(msg_, questId); }
		public void SetNpcSN(int npcSn) { Proto.C2SQuest.set_npc_sn(msg_, npcSn); }
		public void SetParam1(int value) { Proto.C2SQuest.set_param1(msg_, value); }

		/// <summary>The answer to a quest question: the question, the answer chosen and the ask state.</summary>
		public void SetQuestion(int questionId, int answer, int askState)
		{
			// The three question fields are written together, so an answer always carries its
			// question and ask state.
			Proto.C2SQuest.set_question_id(msg_, questionId);
			Proto.C2SQuest.set_answer(msg_, answer);
			Proto.C2SQuest.set_ask_state(msg_, askState);
		}
	}
	#endregion

	#region activities (ACTIVITY, Proto.C2SActivity)
	public abstract class ActivityPacket : Packet
	{
		/// <summary>
		/// Creates the activity message with no subid. SoulTempleMsg, CardMsg and QuestionMsg use
		/// this constructor and choose their request in a method.
		/// </summary>
		protected ActivityPacket()
			: base(Proto.PROTOCAL_TYPE.ACTIVITY, Proto.C2SActivity.Create, Proto.C2SActivity.Free) { }

		protected ActivityPacket(Proto.C2SActivity.Request request)
			: this()
		{
			SetRequest(request);
		}

		protected void SetRequest(Proto.C2SActivity.Request request)
		{
			// A later call overwrites the subid, so the last method called on an ActivityPacket
			// decides the request sent.
			Proto.C2SActivity.set_subid(msg_, (int)request);
		}
	}

	public class FirstPayMsg : ActivityPacket { public FirstPayMsg() : base(Proto.C2SActivity.Request.FirstPay) { } }
	public class SoulLevelUpAwardMsg : ActivityPacket { public SoulLevelUpAwardMsg() : base(Proto.C2SActivity.Request.SoulLevelUpAward) { } }
	public class EquipValAwardMsg : ActivityPacket { public EquipValAwardMsg() : base(Proto.C2SActivity.Request.EquipValAward) { } }
	public class FightValAwardMsg : ActivityPacket { public FightValAwardMsg() : base(Proto.C2SActivity.Request.FightValAward) { } }
	public class LuckyPackageMsg : ActivityPacket { public LuckyPackageMsg() : base(Proto.C2SActivity.Request.LuckyPackage) { } }
	public class RequestActiveRequest : ActivityPacket { public RequestActiveRequest() : base(Proto.C2SActivity.Request.ActiveRequest) { } }
	public class BorroArrowEnter : ActivityPacket { public BorroArrowEnter() : base(Proto.C2SActivity.Request.BorrowArrowEnter) { } }
	public class BorroArrowStart : ActivityPacket { public BorroArrowStart() : base(Proto.C2SActivity.Request.BorrowArrowStart) { } }

	/// <summary>Exchanges borrowed-arrow score for money, the normal way or paying ingots.</summary>
	public class BorrowArrowExchange : ActivityPacket
	{
		public BorrowArrowExchange() : base(Proto.C2SActivity.Request.BorrowArrowExchange) { }
		/// <summary>
		/// The score type enum is cast to int, and SetIntegral gives the score to exchange.
		/// </summary>
		public void SetType(Proto.C2SActivity.BoatArrow.ScoreToMoney.Type type) { Proto.C2SActivity.set_score_type(msg_, (int)type); }
		public void SetIntegral(int score) { Proto.C2SActivity.set_integral(msg_, score); }
	}

	public class ChargeAwardMsg : ActivityPacket
	{
		public ChargeAwardMsg() : base(Proto.C2SActivity.Request.ChargeAward) { }
		/// <summary>
		/// The charged amount is written unchanged as an int.
		/// </summary>
		public void SetAmount(int amount) { Proto.C2SActivity.set_amount(msg_, amount); }
	}

	public class VipTLAward : ActivityPacket
	{
		public VipTLAward() : base(Proto.C2SActivity.Request.VipTLAward) { }
		public void SetLevel(int level) { Proto.C2SActivity.set_level(msg_, level); }
	}

	public class ConsumeAwardMsg : ActivityPacket
	{
		public ConsumeAwardMsg() : base(Proto.C2SActivity.Request.ConsumeAward) { }
		/// <summary>
		/// Writes the shared index field, which SoulTempleMsg.ExtractSoul also uses for an altar.
		/// </summary>
		public void SetIndex(int index) { Proto.C2SActivity.set_index(msg_, index); }
	}

	/// <summary>The soul temple: ask for the player's temple data, or draw at one altar.</summary>
	public class SoulTempleMsg : ActivityPacket
	{
		/// <summary>
		/// Writes only the subid. A SoulTempleMsg has no request until this or ExtractSoul runs.
		/// </summary>
		public void RequestPlayerMsg() { SetRequest(Proto.C2SActivity.Request.SoulTempleInfo); }

		public void ExtractSoul(int index)
		{
			SetRequest(Proto.C2SActivity.Request.SoulTempleExtract);
			Proto.C2SActivity.set_index(msg_, index);
		}
	}

	/// <summary>Exchanges a gift card code.</summary>
	public class CardMsg : ActivityPacket
	{
		public void ChangeGift(string code)
		{
			SetRequest(Proto.C2SActivity.Request.CardChangeGift);
			// The code string is written as given; nothing here checks it for null or empty text.
			Proto.C2SActivity.set_code(msg_, code);
		}
	}

	/// <summary>The question activity: ask for the current question, answer it, or set the player's state.</summary>
	public class QuestionMsg : ActivityPacket
	{
		public void QuestionRequest() { SetRequest(Proto.C2SActivity.Request.QuestionRequest); }

		public void SetQuestionAnswer(int questionId, int answerId)
		{
			// Sets the subid, then the question and the chosen answer, so the answer is tied to
			// one question.
			SetRequest(Proto.C2SActivity.Request.QuestionAnswer);
			Proto.C2SActivity.set_question_id(msg_, questionId);
			Proto.C2SActivity.set_answer_id(msg_, answerId);
		}

		/// <summary>Answers the question by paying ingots.</summary>
		public void SetQuestionAnswerByAmount(int questionId)
		{
			// Writes only the subid and question_id; answer_id is left as it was.
			SetRequest(Proto.C2SActivity.Request.QuestionAnswerByAmount);
			Proto.C2SActivity.set_question_id(msg_, questionId);
		}

		public void SetStatusQuestion(bool status)
		{
			SetRequest(Proto.C2SActivity.Request.QuestionStatus);
			// The bool is written unchanged, false included.
			Proto.C2SActivity.set_status(msg_, status);
		}
	}

	/// <summary>Takes one compensation by its id.</summary>
	public class RequestCompensateBase : ActivityPacket
	{
		public RequestCompensateBase() : base(Proto.C2SActivity.Request.Compensate) { }
		/// <summary>
		/// The compensation id is a string, unlike the int ids of the other activity fields.
		/// </summary>
		public void setID(string id) { Proto.C2SActivity.set_compensate_id(msg_, id); }
	}
	#endregion
}
