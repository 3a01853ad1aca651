/*
 * Exercises the game's Proto bindings to libproto directly: field set and get, presence flags,
 * string round-trips, nested and repeated messages, and Serialize, Parse and CopyFrom. Every
 * native object from Create is released with Free in finally. Sub-message pointers from get_ calls
 * are used in place and are never freed on their own.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

// libproto (stubs/libproto) through the game's own Proto bindings.
public class ProtoTests
{
    /// <summary>
    /// This name mixes CJK, accented Latin and an emoji outside the Basic Multilingual Plane. A
    /// string round-trip must therefore keep multi-byte and surrogate-pair text intact in both
    /// directions.
    /// </summary>
    const string Name = "张飞 Ünïcödé 😀";

    [Fact]
    public void FieldsReadBackAfterSetAndStringsKeepTheirText()
    {
        IntPtr item = Proto.Item.Create();
        IntPtr msg = Proto.GameMessage.Create();
        try
        {
            // A fresh object reports an optional field as unset and reads a numeric field as 0.
            Assert.False(Proto.Item.has_quality(item));
            Assert.Equal(0, Proto.Item.get_refid(item));
            // Setting quality to its default of 0 still marks it present. has_quality therefore
            // tells "set to 0" apart from "never set".
            Proto.Item.set_quality(item, 0);
            Proto.Item.set_refid(item, -7);
            // These values need more than 32 bits, or lie above int.MaxValue, so any truncation or
            // sign change on the way through shows up.
            Proto.Item.set_sn(item, 1L << 40);
            Proto.Item.set_flag(item, 0xFFFFFFF0u);
            Assert.True(Proto.Item.has_quality(item));
            Assert.Equal(-7, Proto.Item.get_refid(item));
            Assert.Equal(1L << 40, Proto.Item.get_sn(item));
            Assert.Equal(0xFFFFFFF0u, Proto.Item.get_flag(item));

            Proto.GameMessage.set_sub_type(msg, Proto.GameMessage.SubType.kill_player);
            IntPtr details = Proto.GameMessage.get_details(msg);
            Assert.False(Proto.GameMessage.Details.has_player_a(details));
            Proto.GameMessage.Details.set_player_a(details, Name);
            Assert.True(Proto.GameMessage.Details.has_player_a(details));
            Assert.Equal(Name, Proto.GameMessage.Details.get_player_a(details));
            // An unset string field reads as an empty string, not null.
            Assert.Equal("", Proto.GameMessage.Details.get_player_b(details));
            Assert.Equal(Proto.GameMessage.SubType.kill_player, Proto.GameMessage.get_sub_type(msg));
        }
        finally
        {
            Proto.Item.Free(item);
            Proto.GameMessage.Free(msg);
        }
    }

    [Fact]
    public void NestedMessageWithRepeatedFieldsSurvivesSerializeParseAndCopy()
    {
        IntPtr team = Proto.Team.Create();
        IntPtr parsed = Proto.Team.Create();
        IntPtr copy = Proto.Team.Create();
        try
        {
            Proto.Team.set_subid(team, (int)Proto.Team.Action.TEAM_INFO);
            IntPtr info = Proto.Team.get_team_info(team);
            // get_team_info returns the same pointer on each call. Writes through info therefore
            // change team itself.
            Assert.Equal(info, Proto.Team.get_team_info(team));
            Proto.Team.TeamInfo.set_teamid(info, 42);
            for (int i = 0; i < 2; i++)
            {
                IntPtr m = Proto.Team.TeamInfo.add_online_member(info);
                Proto.Team.MemberInfo.set_sn(m, 100 + i);
                Proto.Team.MemberInfo.set_name(m, Name + i);
                Proto.Team.MemberInfo.set_x(m, 1.5f * i);
            }

            // A probe call with no buffer returns the required size as a negative number. For
            // example, a 37-byte message would return -37, which makes need 37.
            int need = -Proto.Team.Serialize(team, IntPtr.Zero, 0);
            Assert.True(need > 0);
            IntPtr buf = Marshal.AllocHGlobal(need);
            try
            {
                Assert.Equal(need, Proto.Team.Serialize(team, buf, need));
                Assert.Equal(1, Proto.Team.Parse(parsed, buf, need));
                // Parse returns 1 on the full buffer and 0 on a buffer one byte short. The failed
                // parse into copy is overwritten by CopyFrom below.
                Assert.Equal(0, Proto.Team.Parse(copy, buf, need - 1));
            }
            finally
            {
                Marshal.FreeHGlobal(buf);
            }
            Proto.Team.CopyFrom(copy, team);
            // team is cleared after the copy. The checks below therefore show that parsed and copy
            // hold their own data rather than pointers into team.
            Proto.Team.Clear(team);
            Assert.Equal(0, Proto.Team.get_subid(team));

            foreach (IntPtr t in new[] { parsed, copy })
            {
                Assert.Equal((int)Proto.Team.Action.TEAM_INFO, Proto.Team.get_subid(t));
                IntPtr ti = Proto.Team.get_team_info(t);
                Assert.Equal(42, Proto.Team.TeamInfo.get_teamid(ti));
                Assert.Equal(2, Proto.Team.TeamInfo.online_member_size(ti));
                IntPtr m1 = Proto.Team.TeamInfo.get_online_member(ti, 1);
                Assert.Equal(101, Proto.Team.MemberInfo.get_sn(m1));
                Assert.Equal(Name + 1, Proto.Team.MemberInfo.get_name(m1));
                Assert.Equal(1.5f, Proto.Team.MemberInfo.get_x(m1));
                // Asking for index 2 of a two-element repeated field returns IntPtr.Zero instead
                // of failing.
                Assert.Equal(IntPtr.Zero, Proto.Team.TeamInfo.get_online_member(ti, 2));
            }
        }
        finally
        {
            Proto.Team.Free(team);
            Proto.Team.Free(parsed);
            Proto.Team.Free(copy);
        }
    }
}
