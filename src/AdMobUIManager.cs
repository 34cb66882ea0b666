/*
 * Runs one persistent AdMob controller that initializes the Android plugin, shows a top banner and
 * displays interstitials, all gated by a PlayerPrefs flag. On first run Awake randomly picks one
 * of two Android app IDs, saves it, and derives the banner type from it; Start then creates the
 * banner. Interstitials are requested, then polled every half second until ready. Most ad calls
 * first check ShouldShowAds, so once OnBuyNoAds sets the flag they do nothing.
 */
using System;
using UnityEngine;

public class AdMobUIManager : MonoBehaviour
{
    private static string ADMOB_ID = "ADMOB_ID";
    public static string AD_MOB_SHOW_ADS = "AD_MOB_SHOW_ADS";
    public string androidAppID;
    public string androidSmartAppID;
    public string androidAppInterstitialID;
    public string iOSAppID;
    public string iOSSmartAppID;
    public string iOSinterstitialID;
    public AdMobAndroidAd adMobAndroidAd;
    [HideInInspector]
    public AdMobAdPlacement placement;
    public string[] listOfTestDevices;
    /// <summary>
    /// Set in Awake; sharedInstace returns null until some instance has run Awake.
    /// </summary>
    private static AdMobUIManager instance;

    public static AdMobUIManager sharedInstace()
    {
        return instance;
    }

    private void Awake()
    {
        Debug.Log("AdMob 1");
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
        instance = this;

        if (ShouldShowAds ())
        {
            Debug.Log("AdMob 2");
            string appId = PlayerPrefs.GetString(ADMOB_ID);
            // A missing or blank stored ID means no choice has been saved yet.
            if (appId == null || appId.Trim().Length == 0)
            {
                // Range with int bounds excludes the upper value, and the parity gives a roughly
                // even split; the saved result makes later launches reuse the same ID.
                if ((UnityEngine.Random.Range(0, int.MaxValue) % 2) == 0)
                {
                    appId = this.androidAppID;
                }
                else
                {
                    appId = this.androidSmartAppID;
                }
                PlayerPrefs.SetString(ADMOB_ID, appId);
            }
            // Any ID other than androidAppID, including a changed or stale stored value, gets a
            // smart banner.
            if (appId == this.androidAppID)
            {
                this.adMobAndroidAd = AdMobAndroidAd.phone320x50;
            }
            else
            {
                this.adMobAndroidAd = AdMobAndroidAd.smartBanner;
            }
            Debug.Log("AppiId: " + appId);
            AdMobAndroid.init(appId);
            // The test device list is only passed when it has been assigned.
            if (this.listOfTestDevices != null)
            {
                AdMobAndroid.setTestDevices(this.listOfTestDevices);
            }
        }
    }

    public void Start()
    {
        if (ShouldShowAds ())
        {
            Debug.Log("AdMob 3");
            this.placement = AdMobAdPlacement.TopCenter;
            this.createBanner();
        }
    }

    public void createBanner()
    {
        if (ShouldShowAds ())
        {
            AdMobAndroid.createBanner(this.adMobAndroidAd, this.placement);
            this.ShowBanner();
        }
    }

    public void destroyBanner()
    {
        if (ShouldShowAds ())
        {
            AdMobAndroid.destroyBanner();
        }
    }

    public void refreshAd()
    {
        if (ShouldShowAds ())
        {
            AdMobAndroid.refreshAd();
        }
    }

    public void requestInterstital()
    {
        if (ShouldShowAds ())
        {
            AdMobAndroid.requestInterstital(this.androidAppInterstitialID);
        }
    }

    public bool isInterstitalReady()
    {
        if (ShouldShowAds())
        {
            return AdMobAndroid.isInterstitalReady();
        }
        else
        {
            return false;
        }
    }

    //Call this function to show full screen Ads
    public void showInterstital()
    {
        if (ShouldShowAds())
        {
            this.requestInterstital();
            // Cancelling first keeps a repeated call from starting a second polling loop.
            CancelInvoke("showInterstitialWhenReady");
            // Polls at once, then every 0.5 seconds, until showInterstitialWhenReady cancels it.
            InvokeRepeating("showInterstitialWhenReady", 0.0f, 0.5f);
        }
    }

    private void showInterstitialWhenReady()
    {
        if (this.isInterstitalReady())
        {
            // Cancelling before display shows the interstitial once per request.
            CancelInvoke("showInterstitialWhenReady");
            AdMobAndroid.displayInterstital();
        }
    }

    public void ShowBanner()
    {
        if (ShouldShowAds ())
        {
            // Passing false unhides the banner.
            AdMobAndroid.hideBanner(false);
        }
    }

    public void moveBannerTo(AdMobAdPlacement adMobAdPlacement)
    {
        this.placement = adMobAdPlacement;
        // Also updates the singleton, so calling this on another instance moves the shared banner.
        sharedInstace().placement = adMobAdPlacement;
        sharedInstace().createBanner();
        sharedInstace().ShowBanner();
    }

    public void hideBanner()
    {
        if (ShouldShowAds ())
        {
            AdMobAndroid.hideBanner(true);
        }
    }

    public static bool ShouldShowAds ()
    {
        // A missing key reads as 0, so ads show by default; any nonzero value disables them.
        if (PlayerPrefs.GetInt (AD_MOB_SHOW_ADS) == 0) {
            return true;
        } else {
            return false;
        }
    }

    public void OnBuyNoAds()
    {
        PlayerPrefs.SetInt (AD_MOB_SHOW_ADS, 1);
        // Called directly because destroyBanner would now skip its work, as ShouldShowAds already
        // returns false.
        AdMobAndroid.destroyBanner();
    }
}
