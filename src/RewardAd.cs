using Stark.Library;

public class RewardAd : Singleton<RewardAd>
{
    public void LoadRewardAd()
    {
        ObdetecAdManager.LoadRewardAd();
    }

    /// <summary>
    /// When no ad is ready, the game-over screen shows the no-ad tips.
    /// </summary>
    public void ShowRewardAd()
    {
        if (ObdetecAdManager.IsRewardAdReady())
        {
            ObdetecAdManager.SetShowRewardAdListener(null, null, null, OnRewardAdRewarded);
            ObdetecAdManager.ShowRewardAd();
        }
        else
        {
            BattleForm.ReLoadCurLv("No video", "The video is not ready yet. Please try again later.");
        }
    }

    /// <summary>
    /// The revive: three more balls, and the round goes on.
    /// </summary>
    public void OnRewardAdRewarded()
    {
        if (GameEntry.gameEntry.adType == AdType.AT_Extra)
        {
            Singleton<GameData>.Instance.PaodanNum += 3;
            BattleForm.StartGame();
        }
    }
}
