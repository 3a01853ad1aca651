using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the first commit's comments told wrongly and that are mended: the relive cost in
/// a riding dungeon, the arrow spawn rate, the order of a pickup's failed checks, the skill list
/// after a gap and the mailbox on a failed list reply.
/// </summary>
[Collection("PlayerLoop")]
public class CommentFaultsJobsTests
{
	static MainPlayer EnterPlayer(int occupation)
	{
		IntPtr info = Proto.PlayerInfo.Create();
		Proto.PlayerInfo.set_sn(info, 9017);
		Proto.PlayerInfo.set_level(info, 1);
		Proto.PlayerInfo.set_occupation(info, occupation);
		try
		{
			return MainPlayer.Create(info, IntPtr.Zero, IntPtr.Zero);
		}
		finally
		{
			Proto.PlayerInfo.Free(info);
		}
	}

	/// <summary>A window component on an inactive object, so that its fields are wired before Awake.</summary>
	static T Window<T>(out GameObject go) where T : MonoBehaviour
	{
		go = new GameObject(typeof(T).Name);
		go.SetActive(false);
		return go.AddComponent<T>();
	}

	static UILabel Label()
	{
		return new GameObject("label").AddComponent<UILabel>();
	}

	[Fact]
	public void InARidingDungeonTheShownCostTheTextAndTheMoneyCheckAreTheDeathCountCost()
	{
		// The shipped riding-alone row: dungeon 4011 (its map has no ReliveCost), the second death costs 10.
		ConfigTests.LoadShipped();
		World.EnterMap(4011);
		MainPlayer mp = EnterPlayer(1);
		GameObject go = null;
		try
		{
			mp.SetProperty(PropertyType.DEATH_COUNT, 1);
			ReliveDialog dialog = Window<ReliveDialog>(out go);
			dialog.FirstButton = new GameObject("first");
			dialog.SecondButton = new GameObject("second");
			dialog.ReliveMoney = Label();
			dialog.TilePrompt = Label();
			dialog.Context = Label();
			go.SetActive(true);

			dialog.setDisplay();
			Assert.Equal("10", dialog.ReliveMoney.text);
			Assert.Equal(string.Format(ErrorCodes.GetText(ErrorCodes.DUNGEON_SPEND_AMOUNT_RELIVE), 10), dialog.Context.text);

			// No money: the 10 is not there, so the revive is refused and the dialog stays.
			GameMessgeUI.prompts_.Clear();
			dialog.OnHandleFirstButton();
			Assert.True(go.activeSelf);
			Assert.Equal(ErrorCodes.GetText(ErrorCodes.COMMON_NOT_ENOUGH_AMOUNT), GameMessgeUI.prompts_.Dequeue().text);
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
			GameMessgeUI.prompts_.Clear();
			World.EnterMap(0);
			MainPlayer.Release();
		}
	}

	class CountedArrows : ArrowsFactory
	{
		public int Made;

		protected override Arrow CreateArrow()
		{
			Made++;
			return null;
		}
	}

	[Fact]
	public void ArrowsSpawnAtTheirRate_NoneAtRateZero_AllAtRateHundred()
	{
		UnityEngine.Random.seed = 17;
		CountedArrows never = new CountedArrows();
		CountedArrows always = new CountedArrows();
		never.SetLaunchProperty(1, 0);
		always.SetLaunchProperty(1, 100);
		never.start();
		always.start();
		// Five tries a frame for each (a 1 ms interval, at most five at once): 500 tries.
		for (int frame = 0; frame < 100; frame++)
		{
			PlayerLoop.RunFrame();
			never.Update();
			always.Update();
		}
		Assert.Equal(0, never.Made);
		Assert.Equal(500, always.Made);
	}

	[Fact]
	public void APickupReportsItsFirstFailedCheck_LevelBeforeItem_ThenThePalaceItem()
	{
		Global.mapobj_r_mgr.Load(ConfigTests.TableFolder());
		MainPlayer mp = EnterPlayer(1);
		try
		{
			// 4201 needs level 10 and a potion: a level-1 player without one lacks both.
			Assert.Equal(ErrorCodes.COMMON_INVALID_ROLE_LEVEL, mp.Pickup(new MapObject(1, Global.mapobj_r_mgr.GetReference(4201))));
			// 4202 needs only the potion, and is a palace treasure.
			Assert.Equal(ErrorCodes.PALACETREASURE_NEED_ITEM, mp.Pickup(new MapObject(2, Global.mapobj_r_mgr.GetReference(4202))));
		}
		finally
		{
			MainPlayer.Release();
		}
	}

	[Fact]
	public void ALearnedSkillAfterAnEmptySlotIsListedOnceAsLearned()
	{
		ConfigTests.LoadShipped();
		MainPlayer mp = EnterPlayer(1);
		GameObject go = null;
		try
		{
			// The mage learns 10201 into slot 1 and 10203 into slot 3; slot 2 stays empty.
			foreach (int[] learned in new[] { new[] { 1, 10201 }, new[] { 3, 10203 } })
			{
				IntPtr msg = Proto.C2SSkill.Create();
				Proto.C2SSkill.set_subid(msg, (int)Proto.C2SSkill.Type.Info);
				IntPtr info = Proto.C2SSkill.get_skill_info(msg);
				Proto.C2SSkill.SkillInfo.set_index(info, learned[0]);
				Proto.Skill.set_refid(Proto.C2SSkill.SkillInfo.get_skill(info), learned[1]);
				Proto.Skill.set_level(Proto.C2SSkill.SkillInfo.get_skill(info), 1);
				mp.OnSkill(msg);
				Proto.C2SSkill.Free(msg);
			}
			RoleSkillwindow window = Window<RoleSkillwindow>(out go);
			window.SkillSelectList_ = new SkillSelectItem[0];
			go.SetActive(true);

			IList list = (IList)typeof(RoleSkillwindow).GetField("ListIndex_", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
			Assert.Equal(3, list.Count);
			foreach (object item in list)
			{
				Type t = item.GetType();
				int refid = (int)t.GetProperty("refid").GetValue(item);
				bool study = (bool)t.GetProperty("isStudy").GetValue(item);
				Assert.Equal(refid != 10202, study);
			}
		}
		finally
		{
			UnityEngine.Object.DestroyImmediate(go);
			MainPlayer.Release();
		}
	}

	[Fact]
	public void AFailedMailListReplyKeepsTheMailboxAsItWas()
	{
		int answers = 0;
		MainPlayer.MailDigestListResultEventHandler onList = (ec, count) => answers++;
		MainPlayer.MailDigestListResultEvent += onList;
		try
		{
			using (ServerJobsTests.EnterGame("mailbox-tester", "Pangtong"))
			{
				IntPtr msg = Proto.Mail.Create();
				Proto.Mail.set_action(msg, Proto.Mail.Action.DigestList);
				NetworkManager.Send(Proto.PROTOCAL_TYPE.MAIL, msg);
				Proto.Mail.Free(msg);
				Assert.True(LoginTests.PumpUntil(() => answers == 1), "no mailbox list");
				FieldInfo cache = typeof(MainPlayer).GetField("mailBoxCache_", BindingFlags.NonPublic | BindingFlags.Instance);
				MainPlayer.MailBoxCacheList box = (MainPlayer.MailBoxCacheList)cache.GetValue(MainPlayer.Instance);
				Assert.Single(box.GetMailList());

				IntPtr failed = Proto.Mail.Create();
				Proto.Mail.set_action(failed, Proto.Mail.Action.DigestList);
				Proto.Mail.set_error(failed, (int)Mail.ErrorCode.kInternalError);
				MainPlayer.ProtoProcessor_Mail.Execute(failed);
				Proto.Mail.Free(failed);
				Assert.Equal(2, answers);
				Assert.Single(box.GetMailList());
			}
		}
		finally
		{
			MainPlayer.MailDigestListResultEvent -= onList;
			ServerJobsTests.Leave();
		}
	}
}
