/*
 * Checks the guild manager's view of the lord's own guild and the raid rank lists. The lord's own
 * id, compared with the guild master's id, decides whether he is Master or Member. Opening the
 * lobby reports that type. Clearing the guild leaves NoMember and id -1. The raid ranks merge
 * updates by member id and give tied scores the same rank.
 */
using System.Collections.Generic;
using Xunit;

public class GuildTests : GameTest
{
    [Fact]
    public void TheLordsGuildDecidesWhatHeIsAndWhetherItsChatOpens()
    {
        // The lord id is set before any guild data so that the master check against
        // master_lord_idx 42 has something to compare.
        LordUserManager.instance.lordData.lordID = 42;
        var guilds = GuildSystemManager.instance;
        Assert.Equal(GuildUserType.Unknown, guilds.guildUserType);
        GuildUserType opened = GuildUserType.Unknown;
        EventGenerator.instance.OnGuildOpenLobby += type => opened = type;

        var members = new List<GuildMemberInfo> { new GuildMemberInfo { lord_idx = 42, nick_name = "Me" }, new GuildMemberInfo { lord_idx = 43, nick_name = "Kim", lord_level = 12 } };
        // The lord is the master and the last argument is true, so the lobby event reports Master.
        // The mark string's stray spaces must not stop it parsing into 3, 14 and 1.
        guilds.SetMyGuildState(new GuildInfo { guild_idx = 9, guild_name = "Owls", master_lord_idx = 42, guild_mark = "3, 14,1" }, members, true);
        Assert.Equal(GuildUserType.Master, opened);
        Assert.Equal(9, guilds.guildID);
        Assert.True(guilds.PossibleChatting());
        Assert.Equal(new[] { 3, 14, 1 }, guilds.guilduserinfo.guildInfo.ParsingGuildMarkData());
        // A member lent as a raid mercenary.
        LordFriend kim = guilds.guilduserinfo.GetGuildMemberLordIndex(43).ChangeDataLordFirend();
        Assert.Equal(43, kim.friend_idx);
        Assert.Equal(12, kim.lord_level);

        // isClosingChat alone turns chatting off while the guild membership stays.
        guilds.isClosingChat = true;
        Assert.False(guilds.PossibleChatting());
        guilds.ClearGuildMyInfo();
        Assert.Equal(GuildUserType.NoMember, guilds.guildUserType);
        Assert.Equal(-1, guilds.guildID);

        // The master is 7, not the lord's 42, so he is a plain Member. A null member list is
        // accepted.
        guilds.SetMyGuildInfo(new GuildInfo { guild_idx = 10, master_lord_idx = 7 }, null);
        Assert.Equal(GuildUserType.Member, guilds.guildUserType);
    }

    [Fact]
    public void RaidRanksMergeByMemberAndRankByScore()
    {
        var ranks = GuildRaidRankManager.instance;
        // Mirrors a handler's merge: a member seen before is updated in place, and any other
        // member is added as a new rank entry.
        void Merge(long id, int rank, int score)
        {
            var data = new GuildRaidMemberRankingList { friend_idx = id, rank = rank, score = score };
            var member = ranks.GetGuildMemberRankInfo(id);
            if (member != null) member.Update(data); else ranks.AddGuildMemberRankInfo(new GuildRaidGuildMemberRankInfo(data));
        }
        Merge(1, 1, 100);
        Merge(2, 2, 300);
        Merge(3, 3, 300);
        // Member 1 is updated from 100 to 500 rather than added twice. The scores 500, 300 and 300
        // give ranks 1, 2 and 2, so a tie shares its rank.
        Merge(1, 1, 500);
        ranks.SortAndSCRMemberRank();
        Assert.Equal(new[] { 1, 2, 2 }, new[] { ranks.GetGuildMemberRankInfo(1).rank, ranks.GetGuildMemberRankInfo(2).rank, ranks.GetGuildMemberRankInfo(3).rank });

        var today = GuildRaidGuildRankType.TodayGuildRank;
        ranks.AddGuildRankInfo(today, new GuildRaidGuildRankInfo(new GuildRankInfo { guild_idx = 5, score = 10 }));
        ranks.AddGuildRankInfo(today, new GuildRaidGuildRankInfo(new GuildRankInfo { guild_idx = 6, score = 90 }));
        // Guild 5 climbs from 10 to 95 and passes guild 6's 90, so re-ranking must use the updated
        // score.
        ranks.GetGuildRankInfo(today, 5).Update(new GuildRaidGuildRankInfo { guild_idx = 5, score = 95 });
        ranks.SortAndSCRGuildRank(today);
        Assert.Equal(1, ranks.GetGuildRankInfo(today, 5).rank);
        Assert.Equal(2, ranks.GetGuildRankInfo(today, 6).rank);
    }
}
