/*
 * Runs the main menu. Panels slide sideways between the main menu, bus selection and level
 * selection, pop-ups scale in and out, and notifications drop from the top, all as DOTween
 * animations that last InTime. Bus browsing keeps a local SelectedIndex in step with GameManager's
 * SelectedBusIndex and SelectedBus. It shows one bus model on the stand with its stat bars, and
 * either offers a locked bus for sale or records an unlocked one as the chosen bus. Level
 * selection reads lock state from GameManager's level list, enables buttons and picks a default
 * level before the GamePlay scene loads. Coins, settings glows, graphics quality and the ad and
 * bundle buttons come from PlayerPrefs, while purchases, ads, sharing and sounds go to their
 * singleton managers.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the menu; whichever MainMenu wakes last holds it.
    /// </summary>
    public static MainMenu Instance;

    /// <summary>
    /// Ease for tweens that bring objects in: panels slide to x 0, pop-ups scale to one and
    /// notifications move to y 300.
    /// </summary>
    public Ease EaseInwards;
    /// <summary>
    /// Ease for tweens that send objects away: panels slide to x -4000, pop-ups scale to zero and
    /// notifications move to y 2000.
    /// </summary>
    public Ease EaseOutwards;
    public GameObject MainMenuPanel;
    public GameObject BusSelectionPanel;
    public GameObject LevelSelectionPanel;
    public GameObject InAppPanel;
    public GameObject DailyRewardPanel;
    public GameObject PrivacyPolicyPanel;
    public GameObject SettingsPanel;
    public GameObject LoadingPanel;
    public GameObject BottomBar;
    public GameObject BusLockPanel;
    public GameObject DailyRewardsButton;
    public GameObject VideoAdButton;
    public GameObject InAppButton;
    public Text CoinsText;
    public Text PriceText;
    public Text PowerText;
    public Text SuspensionText;
    public Text BrakesText;
    public Text NosText;
    public Image PowerBar;
    public Image SuspensionBar;
    public Image BrakeBar;
    public Image NosBar;
    public GameObject RemoveAdsButton;
    public GameObject PurchaseBundleProduct;
    public Text purchaseOneInLocalCurrencyText;
    public Text purchaseTwoInLocalCurrencyText;
    public Text purchaseThreeInLocalCurrencyText;
    public Text purchaseFourInLocalCurrencyText;
    public GameObject EarnedCashNotification;
    public GameObject AdNotAvailableNotification;
    public GameObject NewVehicleUnlockedNotification;
    public GameObject NotEnoughCashNotification;
    public GameObject AdsRemoveMsg;
    public GameObject PurchaseOneMsg;
    public GameObject PurchaseTwoMsg;
    public GameObject PurchaseThreeMsg;
    public GameObject CannotProcessPurchaseMsg;
    public GameObject LowGraphicsGlow;
    public GameObject MediumGraphicsGlow;
    public GameObject HighGraphicsGlow;
    public GameObject SoundsOnGlow;
    public GameObject SoundsOffGlow;
    /// <summary>
    /// Level buttons. Entry i pairs with entry i of
    /// GameManager.Instance.ImpossibleTracksLevelsDataList and with LevelButtonGlow[i], so both of
    /// those need at least as many entries as this array.
    /// </summary>
    public GameObject[] Levels;
    public GameObject[] LevelButtonGlow;
    /// <summary>
    /// Bus models on the stand; ShowCarOnStand and SetViewContents keep only one of them active.
    /// </summary>
    public List<GameObject> Buses;


    /// <summary>
    /// Index into Buses and GameManager.Instance.BusesDataList; the two lists must stay in the same
    /// order.
    /// </summary>
    int SelectedIndex = 0;
    int SelectedLevelIndex = 0;
    /// <summary>
    /// Index of the level just before the first locked one, as computed by
    /// GetMaxLevelUnlockedIndex.
    /// </summary>
    int MaxLevelUnlockedIndex = 0;
    /// <summary>
    /// Length in seconds of every panel, pop-up and notification tween started by this class.
    /// </summary>
    public float InTime = 1f;
    private void Awake()
    {
        Instance = this;
        // Hides the remove-ads and bundle offers that PlayerPrefs flags as already bought, before
        // the menu is first seen.
        DisableRemoveAdsButton();
        DisableBundleProduct();

        IAPPurchaserManager.Instance.ConvertToLocal();



        // Each of the three buttons shakes sideways by up to 20 units, with 10 vibrations every
        // 1.5 seconds. SetLoops(-1) repeats the shake for as long as the tween lives.
        DailyRewardsButton.transform.DOShakePosition(1.5f, new Vector2(20, 0), 10).SetEase(Ease.Linear).SetLoops(-1);
        VideoAdButton.transform.DOShakePosition(1.5f, new Vector2(20, 0), 10).SetEase(Ease.Linear).SetLoops(-1);
        InAppButton.transform.DOShakePosition(1.5f, new Vector2(20, 0), 10).SetEase(Ease.Linear).SetLoops(-1);
    }

    private void Start()
    {
        // SetData schedules the stand refresh, and SetSettingsData restores the sound and quality
        // glows and applies the stored quality level.
        SetData();
        SetSettingsData();
    }
    private void Update()
    {
        // A flag raised elsewhere makes the coin label refresh once per change instead of reading
        // PlayerPrefs every frame. Clearing it after the read turns it into a one-shot signal.
        if (GameManager.Instance.IsCurrencyUpdated == true)
        {
            // Coins are read from the PlayerPrefs key "Curreny", the same key used in SetData and
            // OnBuyButtonClicked.
            CoinsText.text = "" + (PlayerPrefs.GetInt("Curreny"));
            GameManager.Instance.IsCurrencyUpdated = false;
        }
    }
    public void SetData()
    {
        SelectedIndex = GameManager.Instance.SelectedBusIndex;
        CoinsText.text = "" + (PlayerPrefs.GetInt("Curreny"));
        // The stand is filled 0.1 seconds later through Invoke by method name, so renaming
        // SetViewContents stops this call without any compile error.
        Invoke("SetViewContents", 0.1f);
    }

    private void SetViewContents()
    {
        // Reads the index again instead of using the value from SetData, then takes SelectedBus
        // from the data list. The entry must be a VehicleItem, because ShowCarOnStand reads its
        // fields.
        SelectedIndex = GameManager.Instance.SelectedBusIndex;
        GameManager.Instance.SelectedBus = GameManager.Instance.BusesDataList[SelectedIndex] as VehicleItem;
        // Every model is turned off first so that only the selected one is visible afterwards.
        for(int i = 0; i < Buses.Count; i++)
        {
            Buses[i].SetActive(false);
        }
        ShowCarOnStand();
    }
    /// <summary>
    /// Expects SelectedBus to be the data entry for Buses[SelectedIndex]; every caller sets both
    /// before calling.
    /// </summary>
    void ShowCarOnStand()
    {
        Buses[SelectedIndex].SetActive(true);

        // Stats are 0–1 fractions. Unity clamps fillAmount to that range, and each label floors
        // the clamped value as a percentage: Power 0.756 shows 75%, and Power 1.2 shows 100%.
        PowerBar.fillAmount = GameManager.Instance.SelectedBus.Power;
        PowerText.text = "" + Mathf.Floor(PowerBar.fillAmount * 100) + "%";
        SuspensionBar.fillAmount = GameManager.Instance.SelectedBus.Suspension;
        SuspensionText.text = "" + Mathf.Floor(SuspensionBar.fillAmount * 100) + "%";
        BrakeBar.fillAmount = GameManager.Instance.SelectedBus.Brakes;
        BrakesText.text = "" + Mathf.Floor(BrakeBar.fillAmount * 100) + "%";
        NosBar.fillAmount = GameManager.Instance.SelectedBus.Nos;
        NosText.text = "" +Mathf.Floor( NosBar.fillAmount * 100) + "%";
        // A locked bus hides the bottom bar and shows the lock panel with its price.
        // GameManager.UpdateSelectedBusIndex is called only when the bus is unlocked.
        if (GameManager.Instance.SelectedBus.IsLocked == true)
        {
            BottomBar.SetActive(false);
            PriceText.text =  "" +GameManager.Instance.SelectedBus.Price;
            BusLockPanel.SetActive(true);
        }
        else
        {
            BottomBar.SetActive(true);
            BusLockPanel.SetActive(false);
            GameManager.Instance.UpdateSelectedBusIndex(SelectedIndex);
        }
    }
    void HideCarOnStand()
    {
        // Resets the model's local y to 1 while keeping x and z, so it is at that height the next
        // time it is shown.
        Buses[SelectedIndex].transform.localPosition = new Vector3(Buses[SelectedIndex].transform.localPosition.x, 1, Buses[SelectedIndex].transform.localPosition.z);
        Buses[SelectedIndex].SetActive(false);
    }
    /// <summary>
    /// Moves by value and wraps at the ends. With 5 buses, +1 from index 4 gives 0 and -1 from 0
    /// gives 4. The bounds come from BusesDataList.Count, yet the index is also used on Buses.
    /// </summary>
    private void UpdateSelectedIndex(int value)
    {
        SelectedIndex += value;
        if (SelectedIndex >= (GameManager.Instance.BusesDataList).Count)
        {
            SelectedIndex = 0;
        }
        else if (SelectedIndex < 0)
        {
            SelectedIndex = (GameManager.Instance.BusesDataList).Count - 1;
        }
    }
    /// <summary>
    /// Slides the given message to local y 300. Two seconds later HideNotification sends every
    /// notification, not only this one, back to y 2000.
    /// </summary>
    public void ShowNotificationMsgFromTop(GameObject InObj)
    {
        InObj.transform.DOLocalMoveY(300, InTime).SetEase(EaseInwards);
        Invoke("HideNotification", 2f);
    }
    void HideNotification()
    {
        EarnedCashNotification.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        AdNotAvailableNotification.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        NewVehicleUnlockedNotification.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        NotEnoughCashNotification.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        AdsRemoveMsg.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        CannotProcessPurchaseMsg.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        PurchaseOneMsg.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        PurchaseTwoMsg.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
        PurchaseThreeMsg.transform.DOLocalMoveY(2000, InTime).SetEase(EaseOutwards);
    }

    /// <summary>
    /// Both tweens run together: InObj slides to x 0 at the centre, and OutObj slides to x -4000,
    /// off screen to the left.
    /// </summary>
    void AdjustPanel(GameObject InObj, GameObject OutObj)
    {
        InObj.transform.DOLocalMoveX(0, InTime).SetEase(EaseInwards);
        OutObj.transform.DOLocalMoveX(-4000, InTime).SetEase(EaseOutwards);
    }

    /// <summary>
    /// Pop-ups are shown and hidden by scale rather than SetActive, so they stay active while they
    /// sit at scale zero.
    /// </summary>
    public void ShowObjectWithScale(GameObject InObj)
    {
        InObj.transform.DOScale(Vector3.one, InTime).SetEase(EaseInwards);
    }

    public void HideObjectWithScale(GameObject InObj)
    {
        InObj.transform.DOScale(Vector3.zero, InTime).SetEase(EaseOutwards);
    }

    public void OnMainMenuPlayButtonClicked()
    {
        AdjustPanel(BusSelectionPanel, MainMenuPanel);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnInAppButtonClicked()
    {
        ShowObjectWithScale(InAppPanel);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnDailyRewardButtonClick()
    {
        ShowObjectWithScale(DailyRewardPanel);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnMoreGamesButtonClicked()
    {
        FeedbackMoreGamesGenericShareManager.Instance.OpenMoreGames();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnRateUsButtonClicked()
    {
        FeedbackMoreGamesGenericShareManager.Instance.OpenFeedback();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnPrivacyButtonClicked()
    {
        ShowObjectWithScale(PrivacyPolicyPanel);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnBusSelectionPlayButtonClicked()
    {
        // Buttons are unlocked and the default level is chosen before the level panel slides in.
        CheckLevelsStatus();
        GetMaxLevelUnlockedIndex();
        AdjustPanel(LevelSelectionPanel, BusSelectionPanel);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnLevelSelectionPlayButtonClicked()
    {
        // The loading panel is switched on before the scene change to GamePlay, which needs that
        // scene name in the build.
        LoadingPanel.SetActive(true);
        SoundManager.Instance.PlayButtonClickSound();
        SceneManager.LoadScene("GamePlay");
    }

    public void OnSettingsButtonClicked()
    {
        ShowObjectWithScale(SettingsPanel);
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// The argument comes from each back button: 0 returns to the main menu, 1 and 2 return from
    /// level selection to bus selection, and 3–6 shrink the in-app, settings, daily reward and
    /// privacy panels. Any other value does nothing.
    /// </summary>
    public void OnBackButtonClicked(int i)
    {
        if (i == 0)
        {
            AdjustPanel(MainMenuPanel, BusSelectionPanel);
        }
        else if (i == 1)
        {
            AdjustPanel(BusSelectionPanel, LevelSelectionPanel);
        }
        else if (i == 2)
        {
            AdjustPanel(BusSelectionPanel, LevelSelectionPanel);
        }
        else if (i == 3)
        {
            HideObjectWithScale(InAppPanel);
        }
        else if (i == 4)
        {
            HideObjectWithScale(SettingsPanel);
        }
        else if (i == 5)
        {
            HideObjectWithScale(DailyRewardPanel);
        }
        else if (i == 6)
        {
            HideObjectWithScale(PrivacyPolicyPanel);
        }
    }

    public void OnExitButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        Application.Quit();
    }
    public void OnBuyButtonClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Does nothing when the selected bus is already unlocked.
        if (GameManager.Instance.SelectedBus.IsLocked == true)
        {
            // A balance equal to the price is enough to buy the bus.
            if (GameManager.Instance.Currency >= GameManager.Instance.SelectedBus.Price)
            {
                // The unlock is stored under the bus Name plus "IsLocked" with value 0 and saved
                // at once, then copied to the in-memory item.
                PlayerPrefs.SetInt(GameManager.Instance.SelectedBus.Name + "IsLocked", 0);
                PlayerPrefs.Save();
                GameManager.Instance.SelectedBus.IsLocked = false;
                // A negative amount takes the price off the balance.
                GameManager.Instance.UpdateCurrencyStatus(-GameManager.Instance.SelectedBus.Price);
                // The newly bought bus becomes the selected bus.
                GameManager.Instance.UpdateSelectedBusIndex(SelectedIndex);
                GameManager.Instance.UpdateTotalBuses();
                CoinsText.text = "" + (PlayerPrefs.GetInt("Curreny"));
                BottomBar.SetActive(true);
                BusLockPanel.SetActive(false);
                ShowNotificationMsgFromTop(NewVehicleUnlockedNotification);

            }
            else
            {
                ShowNotificationMsgFromTop(NotEnoughCashNotification);
            }
        }
    }

    public void OnLeftArrowButtonClicked()
    {
        HideCarOnStand();
        UpdateSelectedIndex(-1);
        // SelectedBus is taken from the data list after the index moves, because ShowCarOnStand
        // reads the stats from it.
        GameManager.Instance.SelectedBus = GameManager.Instance.BusesDataList[SelectedIndex] as VehicleItem;
        ShowCarOnStand();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnRightArrowButtonClicked()
    {
        HideCarOnStand();
        UpdateSelectedIndex(1);
        GameManager.Instance.SelectedBus = GameManager.Instance.BusesDataList[SelectedIndex] as VehicleItem;
        ShowCarOnStand();
        SoundManager.Instance.PlayButtonClickSound();
    }

    void CheckLevelsStatus()
    {
        // This loop only unlocks. Buttons of locked levels keep their current interactable state
        // and Lock child. Each level button needs a child named "Lock".
        for (int i = 0; i < Levels.Length; i++)
        {
            if ((GameManager.Instance.ImpossibleTracksLevelsDataList[i] as LevelItem).IsLocked == false)
            {
                Levels[i].GetComponent<Button>().interactable = true;
                Levels[i].transform.Find("Lock").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Finds the first locked level. The level before it alone gets the glow and becomes the
    /// default level to play; if every level is unlocked, that is the last one.
    /// </summary>
    void GetMaxLevelUnlockedIndex()
    {
        // i is declared outside the loop so that its stop value survives. If levels 0–2 are
        // unlocked and 3 is locked, i stops at 3 and MaxLevelUnlockedIndex is 2; if all 5 are
        // unlocked, i ends at 5 and the index is 4.
        int i = 0;
        for (; i < Levels.Length; i++)
        {
            if ((GameManager.Instance.ImpossibleTracksLevelsDataList[i] as LevelItem).IsLocked == true)
            {
                break;
            }
        }
        MaxLevelUnlockedIndex = i - 1;
        // Clears every glow before lighting the chosen one.
        for (i = 0; i < LevelButtonGlow.Length; i++)
        {
            LevelButtonGlow[i].SetActive(false);
        }
        LevelButtonGlow[MaxLevelUnlockedIndex].SetActive(true);
        GameManager.Instance.SelectedImpossibleTrackLevel = (GameManager.Instance.ImpossibleTracksLevelsDataList[MaxLevelUnlockedIndex] as LevelItem);
    }

    /// <summary>
    /// level is 1-based as wired on the buttons: level 1 uses entry 0 of the data list and of the
    /// glow array.
    /// </summary>
    public void OnLevelButtonClick(int level)
    {
        GameManager.Instance.SelectedImpossibleTrackLevel = (GameManager.Instance.ImpossibleTracksLevelsDataList[level - 1] as LevelItem);
        for (int i = 0; i < LevelButtonGlow.Length; i++)
        {
            LevelButtonGlow[i].SetActive(false);
        }
        LevelButtonGlow[level - 1].SetActive(true);
        Debug.Log(GameManager.Instance.SelectedImpossibleTrackLevel.Id);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnGetFreeCoinsButtonClick()
    {
        AdsManager.Instance.ShowRewardedVideoAdOnMain();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnShareButtonClick()
    {
        FeedbackMoreGamesGenericShareManager.Instance.OpenShareIt();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnRemoveAdsButtonClick()
    {
        IAPPurchaserManager.Instance.RemoveAds();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void BuyCashBundleOne()
    {
        IAPPurchaserManager.Instance.BuyCashBundleOneConsumable();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void BuyCashBundleTwo()
    {
        IAPPurchaserManager.Instance.BuyCashBundleSecondConsumable();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void BuyCashBundleThree()
    {
        IAPPurchaserManager.Instance.BuyCashBundleThirdNonConsumable();
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// An AdsStatus of 1 hides the button. Any other value, including 0 from an unset key, leaves
    /// the button as it is in the scene.
    /// </summary>
    public void DisableRemoveAdsButton()
    {
        if (PlayerPrefs.GetInt("AdsStatus") == 1)
        {
            RemoveAdsButton.SetActive(false);
        }
    }

    /// <summary>
    /// A BundleBuy value of 1 hides the bundle offer; otherwise the offer stays as it is in the
    /// scene.
    /// </summary>
    public void DisableBundleProduct()
    {
        if (PlayerPrefs.GetInt("BundleBuy") == 1)
        {
            PurchaseBundleProduct.SetActive(false);
        }
    }

    public void SetSettingsData()
    {
        // SoundVolume is compared exactly with -80 (off) and 0 (on), the two values
        // OnSoundsOnOffButtonClick passes to SoundManager. An unset key reads as 0 and shows "on";
        // any other stored value leaves both glows unchanged.
        if (PlayerPrefs.GetFloat("SoundVolume") == -80f)
        {
            SoundsOffGlow.SetActive(true);
            SoundsOnGlow.SetActive(false);
        }
        else if (PlayerPrefs.GetFloat("SoundVolume") == 0f)
        {
            SoundsOffGlow.SetActive(false);
            SoundsOnGlow.SetActive(true);
        }

        // QualityLevel defaults to 1 when unset and is compared with GraphicsQuality values cast
        // to int, which are also used as Unity quality indices. A stored number that matches none
        // of the three applies no quality and changes no glow.
        if (PlayerPrefs.GetInt("QualityLevel", 1) == (int)GraphicsQuality.Low)
        {
            QualitySettings.SetQualityLevel((int)GraphicsQuality.Low);
            LowGraphicsGlow.SetActive(true);
            MediumGraphicsGlow.SetActive(false);
            HighGraphicsGlow.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("QualityLevel", 1) == (int)GraphicsQuality.Medium)
        {
            QualitySettings.SetQualityLevel((int)GraphicsQuality.Medium);
            LowGraphicsGlow.SetActive(false);
            MediumGraphicsGlow.SetActive(true);
            HighGraphicsGlow.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("QualityLevel", 1) == (int)GraphicsQuality.High)
        {
            QualitySettings.SetQualityLevel((int)GraphicsQuality.High);
            LowGraphicsGlow.SetActive(false);
            MediumGraphicsGlow.SetActive(false);
            HighGraphicsGlow.SetActive(true);
        }
    }

    /// <summary>
    /// Applies the quality at once, lights its glow and stores the choice for SetSettingsData and
    /// MainSceneManager to read later.
    /// </summary>
    public void OnLowGraphicsButtonClick()
    {
        QualitySettings.SetQualityLevel((int)GraphicsQuality.Low);
        LowGraphicsGlow.SetActive(true);
        MediumGraphicsGlow.SetActive(false);
        HighGraphicsGlow.SetActive(false);
        PlayerPrefs.SetInt("QualityLevel", (int)GraphicsQuality.Low);
        SoundManager.Instance.PlayButtonClickSound();

    }
    public void OnMediumGraphicsButtonClick()
    {
        QualitySettings.SetQualityLevel((int)GraphicsQuality.Medium);
        LowGraphicsGlow.SetActive(false);
        MediumGraphicsGlow.SetActive(true);
        HighGraphicsGlow.SetActive(false);
        PlayerPrefs.SetInt("QualityLevel", (int)GraphicsQuality.Medium);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnHighGraphicsButtonClick()
    {
        QualitySettings.SetQualityLevel((int)GraphicsQuality.High);
        LowGraphicsGlow.SetActive(false);
        MediumGraphicsGlow.SetActive(false);
        HighGraphicsGlow.SetActive(true);
        PlayerPrefs.SetInt("QualityLevel", (int)GraphicsQuality.High);
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// 0 turns sound off at -80 and 1 turns it on at 0; any other value changes nothing but still
    /// plays the click.
    /// </summary>
    public void OnSoundsOnOffButtonClick(int s)
    {
        if (s == 0)
        {
            SoundsOffGlow.SetActive(true);
            SoundsOnGlow.SetActive(false);
            SoundManager.Instance.SetSoundVolume(-80f);
        }
        else if (s == 1)
        {
            SoundsOffGlow.SetActive(false);
            SoundsOnGlow.SetActive(true);
            SoundManager.Instance.SetSoundVolume(0f);
        }
        SoundManager.Instance.PlayButtonClickSound();
    }
}
