/*
 * Checks the first-start consent screen, the privacy panel, and how ads follow consent, load
 * failures and ad removal, each through commands and their printed output.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
    [Fact]
    public void first_start_asks_consent_then_loads_the_main_menu_and_a_later_start_skips_it()
    {
        // With a fresh prefs file the game starts on the consent panel.
        Assert.True(Find("GdprPanel").activeSelf);
        string printed = Run("LoadingGame.RelevantOrIrrelevantAds ShowIrrelevant");
        Assert.Equal("ShowIrrelevant", PlayerPrefs.GetString("Gdpr"));
        Assert.True(Find("thankyou").activeSelf);
        // Loading takes more than 4.5 seconds after the choice but no more than 5.5 before the
        // main menu scene is printed.
        printed += Run("wait 4.5");
        Assert.Contains("[ad] interstitial", printed);
        Assert.DoesNotContain("[scene] MainMenu", printed);
        Assert.Contains("[scene] MainMenu", Run("wait 1"));

        // A later start reads the saved Gdpr choice, skips the panel and reaches the main menu
        // within 5.1 seconds.
        Restart();
        Assert.False(Find("GdprPanel").activeSelf);
        Assert.Contains("[scene] MainMenu", Run("wait 5.1"));
        Assert.Equal("ShowIrrelevant", PlayerPrefs.GetString("Gdpr"));
    }

    [Fact]
    public void privacy_links_open_and_the_privacy_panel_saves_a_choice_and_closes()
    {
        Assert.Contains("[url] https://studio.example/privacy", Run("LoadingGame.OpenPrivacyPolicy"));
        ToMainMenu();
        Run("MainMenu.OnPrivacyButtonClicked", "wait 1");
        Assert.Equal(Vector3.one.x, Find("PrivacyPolicyPanel").transform.localScale.x);
        Assert.Contains("[url] https://studio.example/privacy", Run("PrivacyAndGdprPanel.OpenPrivacyPolicy"));
        Run("PrivacyAndGdprPanel.RelevantOrIrrelevantAds ShowRelevant");
        Assert.Equal("ShowRelevant", PlayerPrefs.GetString("Gdpr"));
        Assert.Equal(0, Find("PrivacyPolicyPanel").transform.localScale.x);
        Run("PrivacyAndGdprPanel.OpenPrivacyPanel");
        Assert.Equal(1, Find("PrivacyPolicyPanel").transform.localScale.x);
        // An answer other than ShowRelevant is stored as ShowIrrelevant.
        Run("PrivacyAndGdprPanel.RelevantOrIrrelevantAds Other");
        Assert.Equal("ShowIrrelevant", PlayerPrefs.GetString("Gdpr"));
    }

    [Fact]
    public void ads_follow_consent_banner_settings_fallbacks_and_removal()
    {
        Assert.Contains("[ad] banner SmartBanner at Top", Printed);
        // The first start's requests are made before any choice, under the default consent.
        Assert.False(MobileAds.LastRequest.Extras.ContainsKey("npa"));
        ToMainMenu();
        Assert.Contains("[ad] rewarded video", Run("AdsManager.ShowAdOnGameComplete"));
        // After ShowIrrelevant, ad requests carry the npa extra set to "1".
        Assert.Equal("1", MobileAds.LastRequest.Extras["npa"]);
        Assert.Contains("[ad] interstitial", Run("AdsManager.ShowAdsOnGameOver"));
        Assert.Contains("HideBanner", Run("AdsManager.HideBanner"));

        MobileAds.FailLoads = true;
        // While loads fail, the game-over ad is a rewarded video, the other calls print no ad, and
        // the main-menu rewarded video brings in the not-available notification.
        Assert.Contains("[ad] rewarded video", Run("AdsManager.ShowAdsOnGameOver"));
        Assert.DoesNotContain("[ad]", Run("AdsManager.ShowAdOnLoading", "AdsManager.ShowRewardedVideoAd"));
        Assert.DoesNotContain("[ad]", Run("AdsManager.ShowRewardedVideoAdOnMain", "wait 1"));
        Assert.Equal(300, Find("AdNotAvailableNotification").transform.localPosition.y);
        MobileAds.FailLoads = false;

        Assert.Contains("[ad] banner Banner at Bottom", Run("AdsManager.ShowBannerAtBottom"));
        // Switching consent to ShowRelevant drops npa from the next interstitial request.
        PlayerPrefs.SetString("Gdpr", "ShowRelevant");
        Run("AdsManager.InitInterstitial");
        Assert.False(MobileAds.LastRequest.Extras.ContainsKey("npa"));

        // After RemoveAds the banner, game-over and game-complete calls print no ad, and after a
        // restart loading prints none either and RemoveAdsButton is hidden.
        Run("AdsManager.RemoveAds");
        Assert.DoesNotContain("[ad]", Run("AdsManager.ShowSmartBannerAtTop", "AdsManager.ShowAdsOnGameOver", "AdsManager.ShowAdOnGameComplete"));
        Restart();
        Assert.DoesNotContain("[ad]", Run("wait 5.1"));
        Assert.False(Find("RemoveAdsButton").activeSelf);
    }
}
