/*
 * Gameplay UI singleton that Player calls on reaching a finish or fail trigger. LevelComplete and
 * LevelFail swap panels and run short coroutines that show the ad overlay, request an ad and then
 * slow or stop time. Pause, revive and scene buttons set Time.timeScale back. The other handlers
 * toggle headlights, camera and steering mode, and open links or share through
 * FeedbackMoreGamesGenericShareManager.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayUI : MonoBehaviour
{
    public static PlayUI Instance;
    public GameObject MainCamera;
    public GameObject PlayPanel;
    public GameObject PausePanel;
    public GameObject LevelCompletePanel;
    public GameObject LevelFailPanel;
    public GameObject AdPanel;
    public GameObject NoAdAvailable;
    public GameObject HeadLightOnGlow;
    public GameObject SteerImage;
    public GameObject ArrowImage;
    public Text CashEarnedText;
    public Text CurrencyText;
    [HideInInspector]
    public bool IsLevelFailWatchAdClick;

    int NextLevelIndex;
    bool IsHeadLightOn = false;
    bool IsFpsCamOn=false;
    bool IsSteeringWheel = false;

    void Awake()
    {
        // A scene can be entered with timeScale left at 0 or 0.5 by pause, fail or complete, so it
        // is reset before anything waits on scaled time.
        Time.timeScale = 1;
        Instance = this;
        SoundManager.Instance.BackgroundLoop.volume = .3f;
    }
    void Update()
    {
    }



    public void LevelComplete()
    {
        PlayPanel.SetActive(false);

        // Only impossible-track levels pay MaxReward and save progress; offroad completion just
        // plays the sound and shows the panels.
        if (!GameManager.Instance.IsOffroadLevel)
        {
            CashEarnedText.text = "" + GameManager.Instance.SelectedImpossibleTrackLevel.MaxReward;
            GameManager.Instance.UpdateCurrencyStatus(GameManager.Instance.SelectedImpossibleTrackLevel.MaxReward);
            SaveGameStatusInImpossibleLevels();
        }

        SoundManager.Instance.PlaySuccess();
        // Invoke uses scaled time, so the panel appears after 3 s, the ad after 4 s, and time
        // drops to half speed after 5 s.
        Invoke("WaitForComplete", 3f);
    }

    void WaitForComplete()
    {
        LevelCompletePanel.SetActive(true);
        StartCoroutine("WaitForAdOnComplete");
    }

    IEnumerator WaitForAdOnComplete()
    {
        AdPanel.SetActive(true);
        yield return new WaitForSeconds(1f);


        AdsManager.Instance.ShowAdOnGameComplete();

        yield return new WaitForSeconds(1f);
        AdPanel.SetActive(false);
        // Time stays at half speed behind the complete panel until a scene-loading button sets it
        // back to 1.
        Time.timeScale = .5f;
    }

    public void LevelFail()
    {
        PlayPanel.SetActive(false);
        LevelFailPanel.SetActive(true);
        GameManager.Instance.UpdateTotalGameOvers();
        SoundManager.Instance.PlayFailure();
        // Time is stopped only after the two 1 s waits, because scaled-time waits would never
        // finish at timeScale 0.
        StartCoroutine("WaitForAdOnFail");
    }

    IEnumerator WaitForAdOnFail()
    {
        AdPanel.SetActive(true);
        yield return new WaitForSeconds(1f);
        AdsManager.Instance.ShowAdsOnGameOver();
        yield return new WaitForSeconds(1f);
        AdPanel.SetActive(false);
        // Time is fully stopped on fail; Revive or a scene change sets it back to 1.
        Time.timeScale = 0;
    }

    public void NoAdAvailableMsg()
    {
        StartCoroutine("NoAdAvailableCo");
    }

    IEnumerator NoAdAvailableCo()
    {
        NoAdAvailable.SetActive(true);
        yield return new WaitForSeconds(2f);
        NoAdAvailable.SetActive(false);
    }

    public void OnPauseButtonClick()
    {
        PlayPanel.SetActive(false);
        PausePanel.SetActive(true);
        // Stopping time also stalls scaled-time waits and Invokes until OnResumeButtonClick sets
        // it back to 1.
        Time.timeScale = 0;
    }

    public void OnLevelFailWatchAdClick()
    {
        // Set before requesting the rewarded ad and cleared again in Revive.
        IsLevelFailWatchAdClick = true;
        AdsManager.Instance.ShowRewardedVideoAdOnResume();
    }

    /// <summary>
    /// Called after a rewarded fail ad; the fail screen has stopped time and the 1 s Invoke uses
    /// scaled time, so time runs again before Revive is invoked.
    /// </summary>
    public void RespawnPlayer()
    {
        Time.timeScale = 1;
        Invoke("Revive", 1f);
    }

    public void OnRespawnButtonClick()
    {
        // Respawn clears isKinematic after moving the car, so physics is held off only while the
        // car is placed.
        Player.Instance.GetComponent<Rigidbody>().isKinematic = true;
        Player.Instance.Respawn();
        SoundManager.Instance.PlayButtonClickSound();
    }

    void Revive()
    {
        Player.Instance.Respawn();
        PlayPanel.SetActive(true);
        LevelFailPanel.SetActive(false);
        // Clearing IsGameEnded lets Player's triggers count again after the revive.
        GameManager.Instance.IsGameEnded = false;
        IsLevelFailWatchAdClick = false;
        Time.timeScale = 1;
    }

    public void OnHeadlightsButtonClicked()
    {
        if (!IsHeadLightOn)
        {
            IsHeadLightOn = true;
            Player.Instance.Headlights.SetActive(true);
            HeadLightOnGlow.SetActive(true);
        }
        else
        {
            IsHeadLightOn = false;
            Player.Instance.Headlights.SetActive(false);
            HeadLightOnGlow.SetActive(false);
        }
    }

    public void OnChangeCameraButtonClicked()
    {
        if (!IsFpsCamOn)
        {
            IsFpsCamOn = true;
            // The FPS camera and MainCamera are swapped so that only one of them renders at a
            // time.
            Player.Instance.FpsCamera.SetActive(true);
            MainCamera.SetActive(false);
        }
        else
        {
            IsFpsCamOn = false;
            Player.Instance.FpsCamera.SetActive(false);
            MainCamera.SetActive(true);
        }
    }
    public void ChangeControls()
    {
        if (!IsSteeringWheel)
        {
            // ArrowImage is visible while the steering-wheel controller is active, and SteerImage
            // while the touch-screen one is.
            RCC.SetMobileController(RCC_Settings.MobileController.SteeringWheel);
            IsSteeringWheel = true;
            ArrowImage.SetActive(true);
            SteerImage.SetActive(false);
        }
        else
        {
            RCC.SetMobileController(RCC_Settings.MobileController.TouchScreen);
            IsSteeringWheel = false;
            ArrowImage.SetActive(false);
            SteerImage.SetActive(true);
        }
    }
    public void OnResumeButtonClick()
    {
        SoundManager.Instance.PlayButtonClickSound();
        PlayPanel.SetActive(true);
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }

    public void OnReplayButtonClick()
    {
        // Time is reset before loading because this button can be pressed while paused or failed
        // at timeScale 0.
        Time.timeScale = 1;
        SoundManager.Instance.PlayButtonClickSound();
        GameManager.Instance.IsGameEnded = false;
        SceneManager.LoadScene("GamePlay");
    }

    public void OnGarageButtonClick()
    {
        SoundManager.Instance.PlayButtonClickSound();
        Time.timeScale = 1;
        GameManager.Instance.IsGameEnded = false;
        // Both this and OnNextLevelButtonClick set IsNextLevelClick; this one loads the Loading
        // scene and the other loads MainMenu.
        GameManager.Instance.IsNextLevelClick = true;
        SceneManager.LoadScene("Loading");
    }

    public void OnNextLevelButtonClick()
    {
        Time.timeScale = 1;
        SoundManager.Instance.PlayButtonClickSound();
        GameManager.Instance.IsGameEnded = false;
        GameManager.Instance.IsNextLevelClick = true;
        SceneManager.LoadScene("MainMenu");
    }

    public void OnPrivacyPolicyButtonClick()
    {
        Application.OpenURL("https://studio.example/privacy");
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnMoreGamesButtonClick()
    {
        FeedbackMoreGamesGenericShareManager.Instance.OpenMoreGames();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnShareButtonClick()
    {
        FeedbackMoreGamesGenericShareManager.Instance.OpenShareIt();
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnRateUsButtonClick()
    {
        FeedbackMoreGamesGenericShareManager.Instance.OpenFeedback();
        SoundManager.Instance.PlayButtonClickSound();
    }
    void SaveGameStatusInImpossibleLevels()
    {
        // Ids count from 1, so the finished level's Id is also the list index of the next level:
        // finishing Id "3" unlocks index 3, the fourth level.
        NextLevelIndex = System.Convert.ToInt32(GameManager.Instance.SelectedImpossibleTrackLevel.Id);
        // Completion always grants the maximum stars, both in memory and under the key Name +
        // "EarnedStars".
        GameManager.Instance.SelectedImpossibleTrackLevel.EarnedStars = GameUtils.MAX_STARS_TO_EARN;
        PlayerPrefs.SetInt(GameManager.Instance.SelectedImpossibleTrackLevel.Name + "EarnedStars", GameUtils.MAX_STARS_TO_EARN);
        Debug.Log(NextLevelIndex + "NextLevel");
        // On the last level the Id equals Count, so nothing is unlocked.
        if (NextLevelIndex < GameManager.Instance.ImpossibleTracksLevelsDataList.Count)
        {
            // A missing IsLocked key reads as 1, meaning locked. UpdatePlayedLevels runs only on
            // the first unlock, so replays do not count again.
            if (PlayerPrefs.GetInt((GameManager.Instance.ImpossibleTracksLevelsDataList[NextLevelIndex] as LevelItem).Name + "IsLocked", 1) == 1)
            {
                PlayerPrefs.SetInt((GameManager.Instance.ImpossibleTracksLevelsDataList[NextLevelIndex] as LevelItem).Name + "IsLocked", 0);
                Debug.Log("Unlocked");
                GameManager.Instance.UpdatePlayedLevels();
            }
            (GameManager.Instance.ImpossibleTracksLevelsDataList[NextLevelIndex] as LevelItem).IsLocked = false;
            PlayerPrefs.Save();
        }
    }
}
