using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Wraps Google mobile ads: a banner during a run and an interstitial when the save-me panel opens.
/// </summary>
public class GoogleAdsManager : MonoBehaviour
{

	private static GoogleAdsManager googleAdsInstance;
	private BannerView bannerView;
	private InterstitialAd interstitial;

	void Awake()
	{
		googleAdsInstance = this;

		// Made here, not in Start, because the start-up menu sets IsShowAd before any Start runs.
		bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
		bannerView.LoadAd(new AdRequest());
		bannerView.Hide();
		LoadInterstitial();
	}

	public static GoogleAdsManager Instance
	{
		get
		{
			return googleAdsInstance;
		}
	}

	/**
	 * Show the banner when true, hide it when false
	 * 
	 * 
	 */
	public bool IsShowAd
	{
		set
		{
			if (value)
			{
				bannerView.Show();
			}
			else
			{
				bannerView.Hide();
			}
		}
	}

	/**
	 * Show the interstitial when one is loaded, then load the next
	 * 
	 * 
	 */
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
			LoadInterstitial();
		}
	}

	private void LoadInterstitial()
	{
		interstitial = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		interstitial.LoadAd(new AdRequest());
	}
}
