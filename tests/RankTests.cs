/*
 * Checks the leaderboard of the shared game started by GameFixture: ModifyRankInfo turns the
 * player's playtime into ranking time, moves on bots whose data is from an earlier day, and
 * re-sorts and renumbers all 1001 rows. The rank form lists ten rows and then the player's own
 * rank.
 */
using System;
using System.Linq;
using Xunit;
using static GameFixture;

[Collection("Game")]
public class RankTests
{
    [Fact]
    public void ModifyRankInfoUpdatesThePlayerAndOldBotsAndRenumbers()
    {
        GameData gameData = Singleton<GameData>.Instance;
        float playtimes = gameData.Playtimes;
        UserRankInfo bot = gameData.getSelfInfo("7");
        float botTime = bot.time;
        bot.dataTime = DateTime.Now.AddDays(-1);
        // 3725 seconds is 62 minutes and 5 seconds, so the check on 62 expects the player's time
        // in minutes.
        gameData.Playtimes = 3725;
        try
        {
            gameData.ModifyRankInfo();
        }
        finally
        {
            // Restored in finally so the shared game keeps its real playtime even if the call
            // throws.
            gameData.Playtimes = playtimes;
        }

        Assert.Equal(62, gameData.getSelfInfo("0").time);
        Assert.InRange(bot.time - botTime, 160, 238);
        Assert.Equal(DateTime.Now.Date, bot.dataTime.Date);
        Assert.Equal(Enumerable.Range(1, 1001), gameData.RankInfo.Select(r => r.rank_id));
        Assert.Equal(gameData.RankInfo.OrderByDescending(r => r.time).Select(r => r.time), gameData.RankInfo.Select(r => r.time));
    }

    [Fact]
    public void RankFormShowsTheTopTenAndThePlayersRank()
    {
        RankForm rank = OpenFresh<RankForm>();
        string[] rows = rank.rankList.text.Split('\n');
        Assert.Equal(10, rows.Length);
        Assert.StartsWith("1  ", rows[0]);
        Assert.StartsWith("10  ", rows[9]);
        UserRankInfo self = Singleton<GameData>.Instance.getSelfInfo("0");
        Assert.StartsWith(self.rank_id + "  MY  ", rank.selfInfo.text);
        rank.Close();
    }
}
