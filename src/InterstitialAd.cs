using Stark.Library;

public class InterstitialAd : Singleton<InterstitialAd>
{
    /// <summary>
    /// When no ad is ready, the close handler runs at once.
    /// </summary>
    public void ShowInterstitialAd()
    {
        if (ObdetecAdManager.IsInterstitialAdReady())
        {
            ObdetecAdManager.SetShowInterstitialAdListener(null, null, OnInterstitialAdClosed);
            ObdetecAdManager.ShowInterstitialAd();
        }
        else
        {
            OnInterstitialAdClosed();
        }
    }

    public void OnInterstitialAdClosed()
    {
        if (GameEntry.gameEntry.adType == AdType.AT_Again)
        {
            BattleForm.Again();
        }
    }
}
