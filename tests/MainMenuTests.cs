/*
 * Checks the main menu: sliding panels, scaled dialogs, the bus stand with buying, level
 * selection, settings, free coins, store purchases, links and notifications. Each test starts at
 * the main menu, and small helpers read an object's local x, y and x scale.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MainMenuTests : GameTest
{
    public MainMenuTests() => ToMainMenu();

    static float X(string name) => Find(name).transform.localPosition.x;

    static float Y(string name) => Find(name).transform.localPosition.y;

    static float Scale(string name) => Find(name).transform.localScale.x;

    [Fact]
    public void panels_slide_and_dialogs_open_and_close_by_scaling()
    {
        // Opening a panel moves it to x 0 and the panel it replaces to -4000; back buttons take an
        // index, 1 from level selection and 0 from bus selection.
        Run("MainMenu.OnMainMenuPlayButtonClicked", "wait 1");
        Assert.Equal(0, X("BusSelectionPanel"));
        Assert.Equal(-4000, X("MainMenuPanel"));
        Run("MainMenu.OnBusSelectionPlayButtonClicked", "wait 1");
        Assert.Equal(0, X("LevelSelectionPanel"));
        Run("MainMenu.OnBackButtonClicked 1", "wait 1", "MainMenu.OnBackButtonClicked 0", "wait 1");
        Assert.Equal(0, X("MainMenuPanel"));
        Assert.Equal(-4000, X("BusSelectionPanel"));

        // Each dialog opens at scale 1 and closes to 0, and its back button index is i + 3, so 3
        // to 6 in the order of these arrays.
        string[] open = { "OnInAppButtonClicked", "OnSettingsButtonClicked", "OnDailyRewardButtonClick", "OnPrivacyButtonClicked" };
        string[] panels = { "InAppPanel", "SettingsPanel", "DailyRewardPanel", "PrivacyPolicyPanel" };
        for (int i = 0; i < 4; i++)
        {
            Run("MainMenu." + open[i], "wait 1");
            Assert.Equal(1, Scale(panels[i]));
            Run("MainMenu.OnBackButtonClicked " + (i + 3), "wait 1");
            Assert.Equal(0, Scale(panels[i]));
        }
    }

    [Fact]
    public void the_stand_cycles_the_buses_with_their_stats_and_locks()
    {
        // Bus1 shows its stats on the stand, and the right arrow shows locked Bus2 with its 5000
        // price and hides the bottom bar.
        Assert.True(Find("Bus1").activeSelf);
        Assert.Equal("40%", Text("PowerText"));
        Assert.Equal(0.3f, Find("SuspensionBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
        Run("MainMenu.OnRightArrowButtonClicked");
        Assert.False(Find("Bus1").activeSelf);
        Assert.True(Find("Bus2").activeSelf);
        Assert.Equal("5000", Text("PriceText"));
        Assert.True(Find("BusLockPanel").activeSelf);
        Assert.False(Find("BottomBar").activeSelf);
        Assert.Equal("45%", Text("NosText"));
        // Left twice from Bus2 wraps past Bus1 to Bus3, and right from Bus3 wraps back to Bus1,
        // whose unlocked state hides the lock panel; SELECTED_BIKE ends at 0.
        Run("MainMenu.OnLeftArrowButtonClicked", "MainMenu.OnLeftArrowButtonClicked");
        Assert.True(Find("Bus3").activeSelf);
        Assert.Equal("8000", Text("PriceText"));
        Run("MainMenu.OnRightArrowButtonClicked");
        Assert.True(Find("Bus1").activeSelf);
        Assert.False(Find("BusLockPanel").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt(GameUtils.SELECTED_BIKE));
    }

    [Fact]
    public void a_bus_is_bought_only_with_enough_coins_and_stays_bought()
    {
        // 100 coins do not cover Bus2's 5000, so the not-enough notification shows and nothing is
        // spent.
        Run("MainMenu.OnRightArrowButtonClicked", "MainMenu.OnBuyButtonClicked", "wait 1");
        Assert.Equal(300, Y("NotEnoughCashNotification"));
        Assert.True(GameManager.Instance.SelectedBus.IsLocked);
        Assert.Equal("100", Text("CoinsText"));

        // With 6000 coins the purchase succeeds: 6000 minus 5000 leaves 1000, Bus2 becomes the
        // selected bus and TOTAL_BIKES counts one bought bus.
        PlayerPrefs.SetInt(GameUtils.TAG_CURRENCY, 6000);
        Restart();
        Run("wait 5.1", "MainMenu.OnRightArrowButtonClicked", "MainMenu.OnBuyButtonClicked", "wait 1");
        Assert.Equal(300, Y("NewVehicleUnlockedNotification"));
        Assert.Equal("1000", Text("CoinsText"));
        Assert.False(Find("BusLockPanel").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt(GameUtils.SELECTED_BIKE));
        Assert.Equal(1, PlayerPrefs.GetInt(GameUtils.TOTAL_BIKES));

        // After another restart Bus2 is still shown and unlocked, and the coins stay at 1000.
        Restart();
        Run("wait 5.1");
        Assert.True(Find("Bus2").activeSelf);
        Assert.False(GameManager.Instance.SelectedBus.IsLocked);
        Assert.Equal(1000, GameManager.Instance.Currency);
    }

    [Fact]
    public void unlocked_levels_open_the_furthest_glows_and_play_loads_the_game()
    {
        // With Level2 unlocked its button works and its lock is hidden while Level3 stays
        // disabled; the glow and selection go to the furthest unlocked level until another is
        // clicked.
        PlayerPrefs.SetInt("Level2" + GameUtils.TAG_IS_LOCKED, 0);
        Restart();
        Run("wait 5.1", "MainMenu.OnMainMenuPlayButtonClicked", "MainMenu.OnBusSelectionPlayButtonClicked");
        Assert.True(Find("MenuLevel2").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.False(Find("MenuLevel2/Lock").activeSelf);
        Assert.False(Find("MenuLevel3").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.True(Find("MenuLevelGlow2").activeSelf);
        Assert.Equal("2", GameManager.Instance.SelectedImpossibleTrackLevel.Id);
        Run("MainMenu.OnLevelButtonClick 1");
        Assert.False(Find("MenuLevelGlow2").activeSelf);
        Assert.True(Find("MenuLevelGlow1").activeSelf);
        Assert.Equal("1", GameManager.Instance.SelectedImpossibleTrackLevel.Id);
        Assert.Contains("[scene] GamePlay", Run("MainMenu.OnLevelSelectionPlayButtonClicked"));
    }

    [Fact]
    public void graphics_and_sound_settings_are_applied_and_remembered()
    {
        // Quality levels run low 0, medium 1 and high 2, with medium at the start; sound off sets
        // the mixer's SOUND_VOLUME to -80 and sound on sets it to 0.
        Assert.Equal(1, QualitySettings.GetQualityLevel());
        Run("MainMenu.OnHighGraphicsButtonClick");
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.True(Find("HighGraphicsGlow").activeSelf);
        Run("MainMenu.OnLowGraphicsButtonClick", "MainMenu.OnSoundsOnOffButtonClick 0");
        Assert.True(Find("LowGraphicsGlow").activeSelf);
        Assert.False(Find("HighGraphicsGlow").activeSelf);
        Assert.True(SoundManager.Instance.Mixer.GetFloat(GameUtils.SOUND_VOLUME, out float volume) && volume == -80f);
        Assert.True(Find("SoundsOffGlow").activeSelf);

        // Both the low quality and the sound-off choice come back after a restart.
        Restart();
        Run("wait 5.1");
        Assert.True(SoundManager.Instance.Mixer.GetFloat(GameUtils.SOUND_VOLUME, out volume) && volume == -80f);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Assert.True(Find("LowGraphicsGlow").activeSelf);
        Assert.True(Find("SoundsOffGlow").activeSelf);
        Run("MainMenu.OnSoundsOnOffButtonClick 1", "MainMenu.OnMediumGraphicsButtonClick");
        Assert.True(SoundManager.Instance.Mixer.GetFloat(GameUtils.SOUND_VOLUME, out volume) && volume == 0f);
        Assert.True(Find("SoundsOnGlow").activeSelf);
        Assert.Equal(1, QualitySettings.GetQualityLevel());
    }

    [Fact]
    public void a_rewarded_video_pays_100_coins_and_counts_the_view()
    {
        // The free-coins video adds 100 to the 100 start coins, saves 200 and counts one view.
        Assert.Contains("[ad] rewarded video", Run("MainMenu.OnGetFreeCoinsButtonClick", "wait 1"));
        Assert.Equal("200", Text("CoinsText"));
        Assert.Equal(1, GameManager.Instance.rewardedVideoCount);
        Assert.Equal(300, Y("EarnedCashNotification"));
        Assert.Equal(200, PlayerPrefs.GetInt(GameUtils.TAG_CURRENCY));
    }

    [Fact]
    public void purchases_are_declined_unless_the_store_pays()
    {
        // Each declined purchase prints a failure and brings in the can't-process message, and the
        // 3-second wait lets it slide out before the next purchase.
        foreach (string buy in new[] { "OnRemoveAdsButtonClick", "BuyCashBundleOne", "BuyCashBundleTwo", "BuyCashBundleThree" })
        {
            Assert.Contains("failed", Run("MainMenu." + buy, "wait 1"));
            Assert.Equal(300, Y("CannotProcessPurchaseMsg"));
            Run("wait 3");
        }
        Assert.Equal(100, GameManager.Instance.Currency);
        Assert.True(Find("RemoveAdsButton").activeSelf);

        // Payment and prices are set before the restart because the store copies prices into
        // product metadata when it starts; the second price text is expected to stay empty.
        UnityPurchasing.TestPays = true;
        UnityPurchasing.TestPrices["remove_ads"] = "$1.99";
        UnityPurchasing.TestPrices["bundle"] = "$9.99";
        Restart();
        Run("wait 5.1");
        Assert.Equal("$1.99", Text("purchaseOneInLocalCurrencyText"));
        Assert.Equal("", Text("purchaseTwoInLocalCurrencyText"));
        Assert.Equal("$9.99", Text("purchaseFourInLocalCurrencyText"));
        Run("MainMenu.BuyCashBundleOne", "MainMenu.BuyCashBundleTwo", "wait 1");
        // Bundles one and two together add 15000 to the 100 start coins, giving 15100.
        Assert.Equal("15100", Text("CoinsText"));
        Assert.Equal(300, Y("PurchaseTwoMsg"));
        // Removing ads and buying bundle three hide both store buttons and save AdsStatus as 1,
        // and both buttons stay hidden after a restart.
        Run("wait 3", "MainMenu.OnRemoveAdsButtonClick", "MainMenu.BuyCashBundleThree", "wait 1");
        Assert.False(Find("RemoveAdsButton").activeSelf);
        Assert.False(Find("PurchaseBundleProduct").activeSelf);
        Assert.Equal(300, Y("AdsRemoveMsg"));
        Assert.Equal(300, Y("PurchaseThreeMsg"));
        Assert.Equal(1, PlayerPrefs.GetInt("AdsStatus"));

        Restart();
        Run("wait 5.1");
        Assert.False(Find("PurchaseBundleProduct").activeSelf);
        Assert.False(Find("RemoveAdsButton").activeSelf);
    }

    [Fact]
    public void links_share_and_exit()
    {
        // The store links and the share intent are only printed, and exit prints a quit line and
        // sets Engine.QuitRequested.
        string printed = Run("MainMenu.OnMoreGamesButtonClicked", "MainMenu.OnRateUsButtonClicked", "MainMenu.OnShareButtonClick");
        Assert.Contains("[url] https://play.google.com/store/apps/dev?id=", printed);
        Assert.Contains("[url] https://play.google.com/store/apps/details?id=", printed);
        Assert.Contains("[share] UnityPlayerActivity starts android.content.Intent action=android.intent.action.SEND type=text/plain", printed);
        Assert.Contains("android.intent.extra.TEXT=Message + Game Link", printed);
        Assert.Contains("[quit]", Run("MainMenu.OnExitButtonClicked"));
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void notifications_slide_in_and_all_slide_out_two_seconds_later()
    {
        // A notification is between its two positions at 0.5 seconds, at 300 by 1.5 and back at
        // 2000 by 3, and EarnedCashNotification, never shown here, is moved there too.
        MainMenu.Instance.ShowNotificationMsgFromTop(MainMenu.Instance.AdNotAvailableNotification);
        Run("wait 0.5");
        Assert.InRange(Y("AdNotAvailableNotification"), 300.1f, 1999);
        Run("wait 1");
        Assert.Equal(300, Y("AdNotAvailableNotification"));
        Run("wait 1.5");
        Assert.Equal(2000, Y("AdNotAvailableNotification"));
        Assert.Equal(2000, Y("EarnedCashNotification"));
    }
}
