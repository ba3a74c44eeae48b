/*
 * Fills the leaderboard labels once, when the form first initialises: the ranking is refreshed
 * first, then rows are formatted.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The leaderboard: the top ten rows and the player's own.
/// </summary>
public class RankForm : UIFormLogic
{
    public UILabel rankList;
    public UILabel selfInfo;

    protected internal override void OnInit(object userData)
    {
        GameData gameData = Singleton<GameData>.Instance;
        gameData.ModifyRankInfo();
        // With fewer than ten entries, the list just has fewer lines.
        rankList.text = string.Join("\n", gameData.RankInfo.Take(10).Select(RankRow));
        selfInfo.text = RankRow(gameData.getSelfInfo("0"));
    }

    private static string RankRow(UserRankInfo info)
    {
        // Rank, name, flag id and time, separated by two spaces.
        return string.Format("{0}  {1}  {2}  {3}", info.rank_id, info.user_name, info.country_id, info.time);
    }
}
