/*
 * Plain data holders for king candidates, official positions and country war records, logs,
 * rankings, gate defences and item cooldowns, each filled from a native message through Proto
 * accessors. CountryWarLogInfo also derives the war phase, the winner, the player's own outcome
 * and a countdown by comparing its stored times with XYTime.ServerTick.
 */
using System;
using static Proto;

public struct KingCandidate
{
	public string name;
	public int player_sn;
	public int op_id;
	public int occupation;
	public int level;
	public int fightval;
	public int score;

	public void Read(IntPtr obj)
	{
		player_sn = Proto.KingCandidate.get_player_sn( obj );
		name = Proto.KingCandidate.get_name( obj );
		level = Proto.KingCandidate.get_level( obj );
		occupation = Proto.KingCandidate.get_occupation( obj );
		fightval = Proto.KingCandidate.get_fightval( obj );
		score = Proto.KingCandidate.get_score( obj );
	}

	/// <summary>
	/// Replaces only the score; every other field keeps its last value.
	/// </summary>
	public void Update( int score )
	{
		this.score = score;
	}
}

public class CandidateScore
{
	public int player_sn = 1;
	public int score = 2;
}

public class OfficialPosition
{
	public string name;
	public int player_sn;
	public int op_id;
	public int occupation;
	public int level;
	public int fightval;
	public int reputation;
	
	/// <summary>
	/// Copies all seven fields from the message, overwriting any earlier values.
	/// </summary>
	public void Read( IntPtr obj )
	{
		name = Proto.OfficialPosition.get_name( obj );
		player_sn = Proto.OfficialPosition.get_player_sn( obj );
		op_id = Proto.OfficialPosition.get_op_id( obj );
		occupation = Proto.OfficialPosition.get_occupation( obj );
		level = Proto.OfficialPosition.get_level( obj );
		fightval = Proto.OfficialPosition.get_fightval( obj );
		reputation = Proto.OfficialPosition.get_reputation( obj );
	}
}
public class CountryCountID
{
	/// <summary>
	/// 国王全国投票
	/// </summary>
	public const int COMMON_VOTE = 1;
	/// <summary>
	/// 国家禁止聊天
	/// </summary>
	public const int DISABLE_CHAT = 2;
	/// <summary>
	/// 国王赠送福袋
	/// </summary>
	public const int KING_GIFTBAG = 3;
	/// <summary>
	/// 宣战
	/// </summary>
	public const int DELCARE_WAR = 4;
	/// <summary>
	/// 日常任务发布
	/// </summary>
	public const int DALIY_PAY = 5;
	/// <summary>
	/// 国王赏金
	/// </summary>
	public const int PUBLISH_QUEST = 6;
}
/// <summary>
/// 国战记录信息
/// </summary>
public class CountryWarLogInfo
{
	private const bool DEBUG_LOG = true;

	public int camp1 = 0;
	public int camp2 = 0;
	public int fight_result = 0;
	public int record = 0;
	public string camp1_first;
	public string camp2_first;
	public uint begin_time = 0;
	public uint end_time = 0;
	public uint next_begin_time = 0;

	/// <summary>
	/// Set by Read; before any Read the cd property reports 0.
	/// </summary>
	private CDObject cdObject = null;

	/// <summary>
	/// The winner's name goes first in the text. The result is an empty string when there is no
	/// result yet, or when a camp won with a record of 0.
	/// </summary>
	public string log
	{
		get
		{
			string camp1_name = GlobalFun.GetCampColorName(camp1);
			string camp2_name = GlobalFun.GetCampColorName(camp2);

			string log = string.Empty;

			if (warResult == WarResult.Camp1 && record > 0)
			{
				log = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_LOG_DES1, camp1_name, camp2_name, record, camp1_first);
			}
			else if (warResult == WarResult.Camp2 && record > 0)
			{
				log = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_LOG_DES1, camp2_name, camp1_name, record, camp2_first);
			}
			else if (warResult == WarResult.Draw)
			{
				log = ErrorCodes.GetTextFormat(ErrorCodes.COUNTRY_WAR_LOG_DES_DRAW, camp1_name, camp2_name);
			}

			return log;
		}
	}

	/// <summary>
	/// Maps the server tick onto a phase. A begin_time of 0 means None, before begin_time is
	/// WarPre, begin_time up to but not including end_time is Waring, and anything later is WarEnd.
	/// Example: begin 1000, end 4600 and tick 2000 give Waring.
	/// </summary>
	public WarState warState
	{
		get
		{
			if (begin_time == 0)
			{
				return WarState.None;
			}
			else if (XYTime.ServerTick < begin_time)
			{
				return WarState.WarPre;
			}
			else if (XYTime.ServerTick >= begin_time && XYTime.ServerTick < end_time)
			{
				return WarState.Waring;
			}
			else if (XYTime.ServerTick >= end_time)
			{
				return WarState.WarEnd;
			}

			return WarState.WarEnd;
		}
	}

	/// <summary>
	/// fight_result stores the winning camp plus one, and 0 means no result. Any nonzero value that
	/// matches neither camp counts as a draw. Example: with camp1 = 2, a fight_result of 3 gives
	/// Camp1.
	/// </summary>
	public WarResult warResult
	{
		get
		{
			if (fight_result == 0)
			{
				return WarResult.None;
			}
			else if (fight_result == (camp1 + 1))
			{
				return WarResult.Camp1;
			}
			else if (fight_result == (camp2 + 1))
			{
				return WarResult.Camp2;
			}
			else
			{
				return WarResult.Draw;
			}
		}
	}

	/// <summary>
	/// Compared against the player's own camp plus one. A result naming another camp gives Lose,
	/// even when the player is in neither camp.
	/// </summary>
	public MyWarResult myWarResult
	{
		get
		{
			if (fight_result == 0)
			{
				return MyWarResult.None;
			}
			else if (fight_result == (MainPlayer.Instance.Camp + 1))
			{
				return MyWarResult.Win;
			}
			else if (warResult == WarResult.Draw)
			{
				return MyWarResult.Draw;
			}
			else
			{
				return MyWarResult.Lose;
			}
		}
	}

	public uint cd
	{
		get
		{
			if (cdObject == null)
				return 0;

			return (uint)cdObject.remainSecond;
		}
	}

	/// <summary>
	/// 本周是否已经发过奖励
	/// </summary>
	public bool hasCountryWarAward
	{
		// True only when the player's award time lies from end_time up to, but not including,
		// next_begin_time. It is false while either war time is still 0.
		get
		{
			if (end_time == 0 || begin_time == 0)
				return false;

			return MainPlayer.Instance.country_war_award_time >= end_time && MainPlayer.Instance.country_war_award_time < next_begin_time;
		}
	}

	/// <summary>
	/// The fields must be assigned before the switch below, because warState reads begin_time and
	/// end_time.
	/// </summary>
	public void Read( IntPtr ptr )
	{
		camp1 = Proto.CountryWarLogInfo.get_camp1( ptr );
		camp2 = Proto.CountryWarLogInfo.get_camp2( ptr );
		fight_result = Proto.CountryWarLogInfo.get_fight_result( ptr );
		record = Proto.CountryWarLogInfo.get_record( ptr );
		camp1_first = Proto.CountryWarLogInfo.get_camp1_first( ptr );
		camp2_first = Proto.CountryWarLogInfo.get_camp2_first( ptr );
		begin_time = Proto.CountryWarLogInfo.get_begin_time( ptr );
		end_time = Proto.CountryWarLogInfo.get_end_time( ptr );
		next_begin_time = Proto.CountryWarLogInfo.get_next_begin_time( ptr );

		LOG.Trace("国战日志数据");
		LOG.Trace("camp1={0}", camp1);
		LOG.Trace("camp2={0}", camp2);
		LOG.Trace("fight_result={0}", fight_result);
		LOG.Trace("begin_time={0}", begin_time);
		LOG.Trace("end_time={0}", end_time);
		LOG.Trace("next_begin_time={0}", next_begin_time);
		LOG.Trace("XYTime.ServerTick={0}", XYTime.ServerTick);

		uint cdTime = 0;

		// The countdown runs to the start before the war and to the end during it. The None state
		// leaves it at 0. Example: begin 1000 and tick 940 give 60, which is passed on as 60000.
		switch (warState)
		{
			case WarState.WarPre:
				cdTime = begin_time - XYTime.ServerTick;
				break;
			case WarState.Waring:
				cdTime = end_time - XYTime.ServerTick;
				break;
			case WarState.WarEnd:
				cdTime = 0;
				break;
		}

		cdObject = new CDObject((int) cdTime * 1000);
	}

	public enum WarState
	{
		None,
		WarPre,	//开战前
		Waring,	//战争进行时
		WarEnd,	//战斗结束
	}

	public enum WarResult
	{
		None,
		Camp1,	//国1获胜
		Camp2,	//国2获胜
		Draw,	//平局
	}

	public enum MyWarResult
	{
		None,
		Win,
		Lose,
		Draw
	}
}

/// <summary>
/// 国战排行信息
/// </summary>
public class CountryWarRankInfo
{
	public int player_sn = 1;
	public string player_name;
	public int player_lv = 3;
	public int fight_value = 4;
	public int score = 5;
	public int camp = 6;
	
	public string group_name;

	/// <summary>
	/// The object initializer overwrites every default with the message values.
	/// </summary>
	public static CountryWarRankInfo Read(IntPtr ptr)
	{
		return new CountryWarRankInfo()
		{
			player_sn = Proto.CountryWarRankInfo.get_player_sn( ptr ),
			player_name = Proto.CountryWarRankInfo.get_player_name( ptr ),
			player_lv = Proto.CountryWarRankInfo.get_player_lv( ptr ),
			fight_value = Proto.CountryWarRankInfo.get_fight_value( ptr ),
			score = Proto.CountryWarRankInfo.get_score( ptr ),
			camp = Proto.CountryWarRankInfo.get_camp( ptr ),
			group_name = Proto.CountryWarRankInfo.get_group_name( ptr ),
		};

	}
}

/// <summary>
/// 国战城门信息
/// </summary>
public class CountryWarDefenceInfo
{
	private const bool DEBUG_LOG = true;

	public string name;
	public int camp = 0;
	public int cur_hp = 0;
	public int total_hp = 0;

	public static CountryWarDefenceInfo Read(IntPtr ptr)
	{
		var def = new CountryWarDefenceInfo();
		def.name = C2SCountry.DefenceInfo.get_name( ptr );
		def.camp = C2SCountry.DefenceInfo.get_camp( ptr );
		def.cur_hp = C2SCountry.DefenceInfo.get_cur_hp( ptr );
		def.total_hp = C2SCountry.DefenceInfo.get_total_hp( ptr );

		LOG.Trace("城防数据: name={0}, camp={1}, cur_hp={2}, total_hp={3}", def.name, def.camp, def.cur_hp, def.total_hp);

		return def;
	}
}

/// <summary>
/// 国战材料购买CD时间
/// </summary>
public class SetUseItemCD
{
	public int index;
    /// <summary>
    /// 剩余的cd时间
    /// </summary>
	public CDObject cdObject;

    public int cd
    {
        get
        {
            if (cdObject == null)
                return 0;

            return cdObject.remainSecond;
        }
    }

	/// <summary>
	/// The cd value is passed to CDObject as received, with no scaling.
	/// </summary>
	public static SetUseItemCD Read(IntPtr ptr)
	{
		var msg = new SetUseItemCD();
		msg.index = C2SCountry.SetUseItemCD.get_index( ptr );
		int cd = C2SCountry.SetUseItemCD.get_cd( ptr );
		msg.cdObject = new CDObject(cd);

		LOG.Trace("CD={0}",cd);

		return msg;

	}
}

public class CountryWarRule
{
	public string des;
	public int[] awards;
}
