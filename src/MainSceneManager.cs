/*
 * Prepares a menu scene. On wake it registers a static Instance and sets SoundManager's background
 * loop to full volume; on Start it shows the main menu panel and applies the graphics quality
 * stored in PlayerPrefs. It has helpers that pop objects in and out by scaling over 0.1 seconds,
 * switching an object off once its shrink has finished. HideNotifications puts every notification
 * and purchase message back at MsgStartPoint.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainSceneManager : MonoBehaviour
{
    public static MainSceneManager Instance;

    [HideInInspector]
    public bool IsLevelSelectionOn;

    public GameObject MainMenuPanel;
    public GameObject BikeCustomizationPanel;
    public GameObject SettingsPanel;
    public GameObject PrivacyPanel;
    public GameObject LevelsPanel;
    public GameObject ModeSelectionPanel;
    public GameObject DailyRewardPanel;
    public GameObject EarnedCashNotification;
    public GameObject AdNotAvailableNotification;
    public GameObject NewVehicleUnlockedNotification;
    public GameObject VehicleUpgradedNotification;
    public GameObject NotEnoughCashNotification;
    public GameObject NewItemUnlockedNotification;
    public GameObject InAppPanel;
    public GameObject Loading;
    public Text[] BikesPlatesText;

    public GameObject AdsRemoveMsg;
    public GameObject PurchaseOneMsg;
    public GameObject PurchaseTwoMsg;
    public GameObject PurchaseThreeMsg;
    public GameObject CannotProcessPurchaseMsg;

    /// <summary>
    /// Start position that every message is moved back to by HideNotifications.
    /// </summary>
    public RectTransform MsgStartPoint;
    public RectTransform MsgEndPoint;

    private string NumberPlateName;
    void Awake()
    {
        Instance = this;
        SoundManager.Instance.BackgroundLoop.volume = 1f;
    }

    void Start()
    {
        SetData();
    }

    void Update()
    {

    }

    void SetData()
    {
        MainMenuPanel.SetActive(true);
        // QualityLevel defaults to 1 when unset, and the same value-to-level mapping is used in
        // MainMenu. A value matching none of the three leaves the current quality in place.
        if (PlayerPrefs.GetInt("QualityLevel", 1) == (int)GraphicsQuality.Low)
        {
            QualitySettings.SetQualityLevel((int)GraphicsQuality.Low);
        }
        else if (PlayerPrefs.GetInt("QualityLevel", 1) == (int)GraphicsQuality.Medium)
        {
            QualitySettings.SetQualityLevel((int)GraphicsQuality.Medium);
        }
        else if (PlayerPrefs.GetInt("QualityLevel", 1) == (int)GraphicsQuality.High)
        {
            QualitySettings.SetQualityLevel((int)GraphicsQuality.High);
        }
    }

    public void SetActiveTrueWithScale(GameObject gameObject)
    {
        gameObject.SetActive(true);
        // Scale is set to zero before growing, so the pop always starts from nothing even if the
        // object was left at some other scale.
        gameObject.transform.localScale = Vector3.zero;
        gameObject.transform.DOScale(Vector3.one, 0.1f);
    }

    public void SetActiveFalseWithScale(GameObject gameObject)
    {
        gameObject.transform.DOScale(Vector3.zero, 0.1f);
        // The coroutine waits as long as the shrink tween, so the object is switched off only once
        // it is fully shrunk. It runs on this component, so disabling this manager first stops it.
        StartCoroutine(DisableObject(gameObject));
    }

    IEnumerator DisableObject(GameObject disableobject)
    {
        yield return new WaitForSeconds(0.1f);
        disableobject.SetActive(false);
    }


    public void HideNotifications()
    {
        // Positions are set directly without tweening, so every message jumps straight back to the
        // start point.
        AdsRemoveMsg.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        PurchaseOneMsg.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        PurchaseTwoMsg.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        PurchaseThreeMsg.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        CannotProcessPurchaseMsg.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;

        AdNotAvailableNotification.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        EarnedCashNotification.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        NewItemUnlockedNotification.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        VehicleUpgradedNotification.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        NotEnoughCashNotification.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
        NewVehicleUnlockedNotification.GetComponent<RectTransform>().localPosition = MsgStartPoint.localPosition;
    }

    public void ShowItemWithAction(GameObject item)
    {
    }
}
