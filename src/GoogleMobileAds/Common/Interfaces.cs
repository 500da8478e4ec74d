/*
 * Internal contracts for platform ad clients: banner and interstitial clients are created with an
 * ad unit id, loaded with an AdRequest, then shown and destroyed, while IAdListener receives the
 * ad lifecycle callbacks.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IGoogleMobileAdsBannerClient {

		void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position);
		
		void LoadAd (AdRequest request);
		
		void ShowBannerView ();
		
		void HideBannerView ();
		
		void DestroyBannerView ();

	}

	internal interface IGoogleMobileAdsInterstitialClient {
		
		void CreateInterstitialAd (string adUnitId);

		void LoadAd (AdRequest request);

		bool IsLoaded ();

		void ShowInterstitial ();
		
		void DestroyInterstitial ();
	}

	internal interface IAdListener {
		
		void FireAdLoaded ();

		/// <summary>
		/// Only the failure callback carries detail, as a message string.
		/// </summary>
		void FireAdFailedToLoad (string message);

		void FireAdOpened ();

		void FireAdClosing ();

		void FireAdClosed ();

		void FireAdLeftApplication ();

	}
}
