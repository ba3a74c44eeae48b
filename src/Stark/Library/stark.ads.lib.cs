/*
 * Declares the contract a platform ad bridge fulfils for interstitial, rewarded and banner ads,
 * plus where a banner may sit. Each ad kind has a listener setter for loading, a load call, a
 * readiness check, a listener setter for showing and a show call; load failures pass a string.
 */
using System;
using UnityEngine;


namespace Stark.Library
{
	//Banner定位
	public enum BannerAdPosition {
		Bottom,
		BottomLeft,
		BottomRight,
		Top,
		TopLeft,
		TopRight,
		Center, 
		Left,
		Right,
	}


    public interface IBridge
    {
        void Init();
        void SetStarkConsentEnable(bool enable);
        bool GetStarkConsentEnable();
        void SetLoadInterstitialAdListener(Action onSuccess, Action<string> onFail);
        void LoadInterstitialAd();
        bool IsInterstitialAdReady();
        void SetShowInterstitialAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed);
        void ShowInterstitialAd();
        void SetLoadRewardAdListener(Action onSuccess, Action<string> onFail);
        void LoadRewardAd();
        bool IsRewardAdReady();
        /// <summary>
        /// Unlike the interstitial show listener, this one takes a fourth callback, onAdReward.
        /// </summary>
        void SetShowRewardAdListener(Action onAdShowed, Action onAdClicked, Action onAdClosed, Action onAdReward);
        void ShowRewardAd();
        void SetLoadBannerAdListener(Action onSuccess, Action<string> onFail);
        void LoadBannerAd();
        bool IsBannerAdReady();
        void SetShowBannerAdListener(Action onAdImpressed, Action onAdClicked);
        /// <summary>
        /// The banner's position is chosen when showing, not when loading.
        /// </summary>
        void ShowBannerAd(BannerAdPosition bannerAdPosition);
        void HideBannerAd();
        void Destroy();
    }

}//end namespace
