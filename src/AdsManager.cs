/*
 * Wraps the Google Mobile Ads SDK in one persistent MonoBehaviour that shows banners,
 * interstitials and rewarded videos, and supplies static catalogues of game items. Start reads the
 * persisted ads flag, initializes the SDK, builds one banner picked by the two inspector enums,
 * loads an interstitial, wires the rewarded-video handlers and requests the first video. Every ad
 * request depends on the PlayerPrefs "Gdpr" value. Banner and interstitial calls are gated on
 * AdsStatus being 0, but rewarded-video calls are not. The reward callback routes the payout by
 * active scene name to GameManager, MainMenu or PlayUI.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour
{

	/// <summary>
	/// AdMob identifiers are set in the inspector: AdmobAppId goes to MobileAds.Initialize, and the
	/// other three go to the banner, interstitial and rewarded requests.
	/// </summary>
	[SerializeField]
	private string AdmobAppId;
	[SerializeField]
	private string BannerAdId;
	[SerializeField]
	private string InterstitialAdId;
	[SerializeField]
	private string RewardedVideoId;
	
	/// <summary>
	/// 0 means ads are shown, and RemoveAds stores 1. Start loads it from PlayerPrefs key
	/// "AdsStatus" with a default of 0. Before Start runs it holds the field default, which is also
	/// 0.
	/// </summary>
	[HideInInspector]
	public int AdsStatus;
	/// <summary>
	/// Only Start reads these two, so changing them later has no effect unless a Show*Banner method
	/// is called directly.
	/// </summary>
	public BannerSize Banner_Size = BannerSize.Smart;
	public BannerAt Banner_Position = BannerAt.Top;
	public enum BannerSize
	{
		Smart,Simple
	};
	public enum BannerAt
	{
		Top,Bottom
	};
	/// <summary>
	/// Holds the latest banner created by an Init*Banner method, and HideBanner hides and destroys
	/// whichever view it refers to.
	/// </summary>
	private BannerView AdmobBanner;
	private InterstitialAd AdmobInterstitial;
	private RewardBasedVideoAd rewardBasedVideo;
	/// <summary>
	/// Lazy accessor: if no instance exists yet, it creates a GameObject named AdsManager with this
	/// component. AddComponent runs Awake at once, which registers the new object and marks it
	/// DontDestroyOnLoad.
	/// </summary>
	public static AdsManager Instance
	{
		get
		{
			if(instance == null)
			{
				instance=new GameObject("AdsManager").AddComponent<AdsManager>();
			}
			return instance;
		}
	}

	/// <summary>
	/// Keeps one instance across scene loads. A later copy, such as one placed in a reloaded scene,
	/// is destroyed immediately, so its Start never runs and it never wires the SDK events a second
	/// time.
	/// </summary>
	void Awake()
	{
		if (instance)
		{
			
			DestroyImmediate(gameObject);
		}
		else
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	void Start()
	{
        // This must come before the banner calls below, because each of them checks AdsStatus.
        AdsStatus = PlayerPrefs.GetInt("AdsStatus", 0);

        MobileAds.Initialize(AdmobAppId);

        // The four branches cover every combination of the two enums, so exactly one Show*Banner
        // method is called.
        if (Banner_Size == BannerSize.Simple && Banner_Position == BannerAt.Top)
        {
            Debug.Log("Simple top");
            ShowBannerAtTop();
        }
        else if (Banner_Size == BannerSize.Simple && Banner_Position == BannerAt.Bottom)
        {
            Debug.Log("Simple Bottom");
            ShowBannerAtBottom();
        }
        else if (Banner_Size == BannerSize.Smart && Banner_Position == BannerAt.Top)
        {
            Debug.Log("smart top");
            ShowSmartBannerAtTop();
        }
        else if (Banner_Size == BannerSize.Smart && Banner_Position == BannerAt.Bottom)
        {
            Debug.Log("smart Bottom");
            ShowSmartBannerAtBottom();
        }
        // The interstitial is requested whatever AdsStatus is; only showing it is gated.
        InitInterstitial();

        // Handlers are attached to the shared SDK object before the first request, so load and
        // reward events from that request reach this object.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
		rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
		rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
		rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
		rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
		rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;

		RequestRewardBasedVideo();
	}
	private static AdsManager instance;

    /// <summary>
    /// The four Init*Banner methods differ only in AdSize and AdPosition. Each builds a new
    /// BannerView and starts loading it with a consent-dependent request.
    /// </summary>
    public void InitSmartBannerAtTop()
    {
        AdmobBanner = new BannerView(BannerAdId, AdSize.SmartBanner, AdPosition.Top);

        AdRequest request;
        // Only the exact string ShowRelevant produces a personalized request. When the key is
        // missing or holds anything else, the "npa" extra set to "1" asks AdMob for
        // non-personalized ads.
        if (PlayerPrefs.GetString("Gdpr").Equals("ShowRelevant"))
        {
            request = new AdRequest.Builder().Build();

        }
        else
        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();


        }
        AdmobBanner.LoadAd(request);
    }
    public void InitSmartBannerAtBottom()
    {
        AdmobBanner = new BannerView(BannerAdId, AdSize.SmartBanner, AdPosition.Bottom);

        AdRequest request;
        if (PlayerPrefs.GetString("Gdpr").Equals("ShowRelevant"))
        {
            request = new AdRequest.Builder().Build();

        }
        else
        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();

        }
        AdmobBanner.LoadAd(request);
    }
    public void InitBannerAtTop()
    {

        AdmobBanner = new BannerView(BannerAdId, AdSize.Banner, AdPosition.Top);

        AdRequest request;
        if (PlayerPrefs.GetString("Gdpr").Equals("ShowRelevant"))
        {
            
            request = new AdRequest.Builder().Build();

        }
        else
        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();


        }
        AdmobBanner.LoadAd(request);
    }
    public void InitBannerAtBottom()
    {

        AdmobBanner = new BannerView(BannerAdId, AdSize.Banner, AdPosition.Bottom);


        AdRequest request;
        if (PlayerPrefs.GetString("Gdpr").Equals("ShowRelevant"))
        {
            
            request = new AdRequest.Builder().Build();

        }
        else
        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();

        }

        AdmobBanner.LoadAd(request);
    }


    /// <summary>
    /// Create-then-show: a new banner is built and loaded on every call, and nothing happens once
    /// ads are removed.
    /// </summary>
    public void ShowSmartBannerAtTop()
    {
        if (AdsStatus == 0)
        {
			InitSmartBannerAtTop();
            AdmobBanner.Show();
        }
    }
    public void ShowSmartBannerAtBottom()
    {
        if (AdsStatus == 0)
        {
            InitSmartBannerAtBottom();
            AdmobBanner.Show();
        }
    }
    public void ShowBannerAtTop()
    {
        if (AdsStatus == 0)
        {
            InitBannerAtTop();
            AdmobBanner.Show();
        }
    }
    public void ShowBannerAtBottom()
    {
        if (AdsStatus == 0)
        {
            InitBannerAtBottom();
            AdmobBanner.Show();
        }
    }
    /// <summary>
    /// Destroy releases the view, so showing a banner again goes through a Show*Banner method,
    /// which builds a new one.
    /// </summary>
    public void HideBanner()
    {
        if (AdsStatus == 0)
        {
            AdmobBanner.Hide();
            AdmobBanner.Destroy();
            Debug.Log("HideBanner");
        }
    }
    /// <summary>
    /// Destroys any previous interstitial before creating and loading a fresh one. Callers use this
    /// both to reload after a show and to retry when nothing is loaded.
    /// </summary>
    public void InitInterstitial()
    {
        if (AdmobInterstitial != null)
        {
            AdmobInterstitial.Destroy();
        }
        AdmobInterstitial = new InterstitialAd(InterstitialAdId);

        AdRequest request;
        if (PlayerPrefs.GetString("Gdpr").Equals("ShowRelevant"))
        {
            request = new AdRequest.Builder().Build();
        }
        else

        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }

        AdmobInterstitial.LoadAd(request);
    }
    /// <summary>
    /// Tries the loaded interstitial first and returns right after showing it. Otherwise it
    /// re-requests twice, checking IsLoaded after each attempt, then falls back to
    /// ShowRewardedVideoAd. Every path that reaches the end requests the interstitial once more.
    /// </summary>
    public void ShowAdsOnGameOver()
    {
        if (AdsStatus == 0)
        {
            if (AdmobInterstitial.IsLoaded())
            {
                AdmobInterstitial.Show();
                return;
            }
            else
            {
                InitInterstitial();
                if (AdmobInterstitial.IsLoaded()) AdmobInterstitial.Show();
                else
                {
                    InitInterstitial();
                    if (AdmobInterstitial.IsLoaded())
                        AdmobInterstitial.Show();
                    else
                    {
                        ShowRewardedVideoAd();
                    }
                }
            }
			InitInterstitial();
        }
    }
    /// <summary>
    /// Uses the same first two attempts as ShowAdsOnGameOver, but with one retry, no rewarded
    /// fallback and no reload after showing.
    /// </summary>
    public void ShowAdOnLoading()
    {
        if (AdsStatus == 0)
        {
            if (AdmobInterstitial.IsLoaded())
            {
                AdmobInterstitial.Show();
            }
            else
            {
				InitInterstitial();
                if (AdmobInterstitial.IsLoaded())
                    AdmobInterstitial.Show();
				
            }
        }
    }


    /// <summary>
    /// Shows the interstitial if it is loaded. Otherwise it requests a new one and plays a rewarded
    /// video instead, with no IsLoaded retry.
    /// </summary>
    public void ShowAdOnGameComplete()
    {
        if (AdsStatus == 0)
        {
            if (AdmobInterstitial.IsLoaded())
            {
                AdmobInterstitial.Show();
            }
            else
            {
				
				InitInterstitial();
				ShowRewardedVideoAd();
                
            }
        }
	}



	public event EventHandler<EventArgs> OnAdLoaded;
	public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
	public event EventHandler<EventArgs> OnAdOpening;
	public event EventHandler<EventArgs> OnAdStarted;
	public event EventHandler<EventArgs> OnAdClosed;
	public event EventHandler<Reward> OnAdRewarded;
	public event EventHandler<EventArgs> OnAdLeavingApplication;
	
	
	
	/// <summary>
	/// Saves at once so the choice survives restarts, and reading the value back leaves AdsStatus
	/// at 1. From then on every banner and interstitial method returns without acting, HideBanner
	/// included, while rewarded videos stay available.
	/// </summary>
	public void RemoveAds()
    {
        PlayerPrefs.SetInt("AdsStatus", 1);
        PlayerPrefs.Save();
        AdsStatus = PlayerPrefs.GetInt("AdsStatus");

    }

	/// <summary>
	/// Uses the rewardBasedVideo reference set in Start, so this must not run before Start.
	/// </summary>
	void RequestRewardBasedVideo()
	{
        AdRequest request;
        if (PlayerPrefs.GetString("Gdpr").Equals("ShowRelevant"))
        {
            request = new AdRequest.Builder().Build();
        }
        else

        {
            request = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }
        // Load the rewarded ad with the request.
        rewardBasedVideo.LoadAd(request, RewardedVideoId);
	}
	/// <summary>
	/// The handlers for started, loaded, opened, closed, left-application and failed-to-load are
	/// empty; only the reward handler below acts.
	/// </summary>
	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
	}
	
	public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
	}

	public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
	{
	}
	
	public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
	{
	}
	
	
	public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
	{
	}
	
	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}
	/// <summary>
	/// Pays out by active scene name. In MainMenu it adds GameUtils.VIDEO_AD_REWARD currency, shows
	/// the earned-cash notification and counts the video. In GamePlay it respawns only when a
	/// PlayUI exists and its IsLevelFailWatchAdClick flag is set. Any other scene name gets
	/// nothing.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
        if(SceneManager.GetActiveScene().name== "MainMenu")
        {
            GameManager.Instance.UpdateCurrencyStatus(GameUtils.VIDEO_AD_REWARD);
            MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.EarnedCashNotification);
            GameManager.Instance.rewardedVideoCount++;
            
        }
        if (SceneManager.GetActiveScene().name == "GamePlay")
        {
            PlayUI playUI = (PlayUI)FindObjectOfType(typeof(PlayUI));
            if (playUI != null)
            {
                if (playUI.IsLevelFailWatchAdClick)
                {
                    playUI.RespawnPlayer();
                }
            }
        }
	}
	
	
	
	/// <summary>
	/// The three rewarded entry points share one pattern: show if loaded, otherwise request and
	/// check once more, then request again on the way out. They differ only in the not-available
	/// reaction: a MainMenu notification here, the PlayUI message in OnResume if a PlayUI exists,
	/// and nothing in ShowRewardedVideoAd.
	/// </summary>
	public void ShowRewardedVideoAdOnMain()
	{
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();

        }
        else
        {
            RequestRewardBasedVideo();

            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();

            }
            else
            {
                MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.AdNotAvailableNotification);
            }
        }
        // This runs after every path, including a successful show, so a fresh video is requested
        // for the next call.
        RequestRewardBasedVideo();
    }
    public void ShowRewardedVideoAdOnResume()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();

        }
        else
        {
            RequestRewardBasedVideo();

            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();

            }
            else
            {
                PlayUI playUI = (PlayUI)FindObjectOfType(typeof(PlayUI));
                if (playUI != null)
                {
                    playUI.NoAdAvailableMsg();
                    
                }
            }
        }
        RequestRewardBasedVideo();
    }
    /// <summary>
    /// The silent variant, used as the fallback by ShowAdsOnGameOver and ShowAdOnGameComplete.
    /// </summary>
    public void ShowRewardedVideoAd()
	{
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();

        }
        else
        {
            RequestRewardBasedVideo();

            if (rewardBasedVideo.IsLoaded())
            {
                rewardBasedVideo.Show();
            }
        }
        RequestRewardBasedVideo();
    }
}

/// <summary>
/// Static catalogues. Each getter builds a new ArrayList on every call, so callers may change the
/// list without affecting others, and they must cast elements back to the item type.
/// </summary>
public class DataProvider
{
	
	public static ArrayList GetVehiclesDataList ()
	{
		ArrayList List = new ArrayList ();
		// The three buses differ only in the third and fourth arguments and the first four floats.
		// Bus1 alone passes false and 0 in the third and fourth arguments, and the last twelve
		// values are identical across all three.
		List.Add (new VehicleItem ("1", "Bus1", false , 0,0.4f,0.3f,0.3f,0.4f,0.05f,0.06f,0.05f,0.05f, 0,0,0,0, 500 , 600 , 500 , 800 )); 
		List.Add (new VehicleItem ("2", "Bus2", true, 5000,0.5f,0.40f,0.3f,0.45f,0.05f,0.06f,0.05f,0.05f, 0,0,0,0, 500 , 600 , 500 , 800 )); 
		List.Add (new VehicleItem ("3", "Bus3", true, 8000,0.6f,0.50f,0.40f,0.5f,0.05f,0.06f,0.05f,0.05f, 0,0,0,0, 500 , 600 , 500 , 800 )); 
		return List;
	}
	public static ArrayList GetBikersDataList ()
	{
		ArrayList List = new ArrayList ();
		// The second argument here is a string, "0" and "1", one less than the id.
		List.Add (new BikerItem ("1", "0", false , 0)); 
		List.Add (new BikerItem ("2", "1", true, 5000)); 
		return List;
	}
	public static ArrayList GetFlagsDataList ()
	{
		ArrayList List = new ArrayList ();
		// Ids are one-based strings matching list position. Only the first flag passes false and
		// 0, and the last argument rises from 500 to 1500.
		List.Add (new CustomizationItem ("1", "Flag1", false	, 0)); 
		List.Add (new CustomizationItem ("2", "Flag2", true	, 500)); 
		List.Add (new CustomizationItem ("3", "Flag3", true	, 600)); 
		List.Add (new CustomizationItem ("4", "Flag4", true	, 700)); 
		List.Add (new CustomizationItem ("5", "Flag5", true	, 800)); 
		List.Add (new CustomizationItem ("6", "Flag6", true	, 900)); 
		List.Add (new CustomizationItem ("7", "Flag7", true	, 1000	)); 
		List.Add (new CustomizationItem ("8", "Flag8", true	, 1200)); 
		List.Add (new CustomizationItem ("9", "Flag9", true	, 1400)); 
		List.Add (new CustomizationItem ("10","Flag10", true, 1500	)); 
		return List;
	}
	public static ArrayList GetLedsDataList ()
    {
        ArrayList List = new ArrayList();
        // Only the first LED passes false and 0. The rest rise in steps of 500, from 500 to 2500.
        List.Add(new CustomizationItem("1", "Led1", false, 0));
        List.Add(new CustomizationItem("2", "Led2", true, 500));
        List.Add(new CustomizationItem("3", "Led3", true, 1000));
        List.Add(new CustomizationItem("4", "Led4", true, 1500));
        List.Add(new CustomizationItem("5", "Led5", true, 2000));
        List.Add(new CustomizationItem("6", "Led6", true, 2500));
        return List;
    }

    /// <summary>
    /// Level ids run from 1 to 20 in order. Every level passes 0 as the fourth argument, and only
    /// Level1 passes false. The last argument never decreases, going from 1000 to 5000, while the
    /// fifth ranges between 30 and 160.
    /// </summary>
    public static ArrayList GetImpossibleTracksLevelsDataList()
    {
        ArrayList List = new ArrayList();

        List.Add(new LevelItem("1", "Level1", false, 0, 120, 1000));
        List.Add(new LevelItem("2", "Level2", true, 0, 110, 1200));
        List.Add(new LevelItem("3", "Level3", true, 0, 110, 1500));
        List.Add(new LevelItem("4", "Level4", true, 0, 70, 1500));
        List.Add(new LevelItem("5", "Level5", true, 0, 90, 1500));

        List.Add(new LevelItem("6", "Level6", true, 0, 100, 1600));
        List.Add(new LevelItem("7", "Level7", true, 0, 90, 1600));
        List.Add(new LevelItem("8", "Level8", true, 0, 30, 1600));
        List.Add(new LevelItem("9", "Level9", true, 0, 90, 1800));
        List.Add(new LevelItem("10","Level10", true, 0, 90, 1800));
        List.Add(new LevelItem("11", "Level11", true, 0, 120, 1800));
        List.Add(new LevelItem("12", "Level12", true, 0, 90, 2000));
        List.Add(new LevelItem("13", "Level13", true, 0, 110, 2000));
        List.Add(new LevelItem("14", "Level14", true, 0, 100, 2000));
        List.Add(new LevelItem("15", "Level15", true, 0, 100, 2000));
        List.Add(new LevelItem("16", "Level16", true, 0, 120, 2000));
        List.Add(new LevelItem("17", "Level17", true, 0, 130, 3000));
        List.Add(new LevelItem("18", "Level18", true, 0, 110, 3500));
        List.Add(new LevelItem("19", "Level19", true, 0, 120, 4000));
		List.Add (new LevelItem ("20", "Level20", true, 0, 160, 5000));
        return List;
    }
    /// <summary>
    /// The ten offroad levels repeat the last three arguments of Impossible-track levels 1 to 10 in
    /// order; only the names differ.
    /// </summary>
    public static ArrayList GetOffroadTracksLevelsDataList()
    {
        ArrayList List = new ArrayList();

        List.Add(new LevelItem("1", "OffLevel1", false, 0, 120, 1000));
        List.Add(new LevelItem("2", "OffLevel2", true, 0, 110, 1200));
        List.Add(new LevelItem("3", "OffLevel3", true, 0, 110, 1500));
        List.Add(new LevelItem("4", "OffLevel4", true, 0, 70, 1500));
        List.Add(new LevelItem("5", "OffLevel5", true, 0, 90, 1500));
        List.Add(new LevelItem("6", "OffLevel6", true, 0, 100, 1600));
        List.Add(new LevelItem("7", "OffLevel7", true, 0, 90, 1600));
        List.Add(new LevelItem("8", "OffLevel8", true, 0, 30, 1600));
        List.Add(new LevelItem("9", "OffLevel9", true, 0, 90, 1800));
        List.Add(new LevelItem("10","OffLevel10", true, 0, 90, 1800));


        return List;

    }
}
