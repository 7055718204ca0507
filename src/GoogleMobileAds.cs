/*
 * Manages one interstitial ad at a time. When an ad closes, a new one is requested and
 * GlobalValues.continueGameAfterAdvert is set so GameEngine.Update restarts the round. The handler
 * class accepts only purchase SKUs found in its fixed list.
 */
using UnityEngine;
using System;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class GoogleMobileAdsHandler : IInAppPurchaseHandler
{
    /// <summary>
    /// IsValidPurchase accepts only an exact match with an entry in this array.
    /// </summary>
    private readonly string[] validSkus = { "android.test.purchased" };

    public void OnInAppPurchaseFinished(IInAppPurchaseResult result)
    {
        result.FinishPurchase();
        GoogleMobileAdsScript.OutputMessage = "Purchase Succeeded! Credit user here.";
    }

    public bool IsValidPurchase(string sku)
    {
        foreach (var validSku in validSkus)
        {
            if (sku == validSku)
                return true;
        }
        return false;
    }

    public string AndroidPublicKey
    {
        get { return null; }
    }
}

public class GoogleMobileAdsScript : MonoBehaviour
{
	public GameEngine engine;
	private BannerView bannerView;
	private InterstitialAd interstitial;

	private static string outputMessage = string.Empty;
	public static string OutputMessage
	{
		set { outputMessage = value; }
	}

	public void RequestInterstitial()
	{
		string adUnitId = "YOUR_AD_UNIT_ID";

		// The closed ad is released before its replacement is made.
		if (interstitial != null) {
			interstitial.Destroy();
		}

		// Create an interstitial.
		interstitial = new InterstitialAd(adUnitId);

		// Register for ad events.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;

		// Each new interstitial gets a fresh handler instance.
		GoogleMobileAdsHandler handler = new GoogleMobileAdsHandler();
		interstitial.SetInAppPurchaseHandler(handler);

		// Load an interstitial ad.
		interstitial.LoadAd(createAdRequest());
	}

	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("YOUR_TEST_DEVICE_ID")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985, 1, 1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}

	public void ShowInterstitial(){
		if (interstitial.IsLoaded()) {
			// Random.Range with integer arguments excludes the upper bound, so this yields 0 or 1.
			// Half the time the ad is shown; otherwise the flag is set directly and the round
			// restarts with no ad.
			if(UnityEngine.Random.Range(0, 2) == 0){
				interstitial.Show();
			}else{
				GlobalValues.continueGameAfterAdvert = true;
			}
		} else {
			print("Interstitial is not ready yet.");
		}
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	/// <summary>
	/// The replacement ad is requested before the restart flag is set, so it can load while play
	/// continues.
	/// </summary>
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
		RequestInterstitial();
		GlobalValues.continueGameAfterAdvert = true;
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
