/*
 * Drives the level-select screen from GameManager's level lists, for either the impossible-track
 * or the offroad mode as chosen by IsOffroadLevel. SetData unlocks buttons, lights earned stars,
 * and glows and preselects the furthest unlocked level. Button handlers change the selection, the
 * play button loads GamePlay, and back returns to mode selection. Update redraws the currency only
 * when GameManager flags a change, then clears the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour
{
    public static LevelSelection Instance;
    public Text CurrencyText;
    public GameObject ImpossibleTrackLevels;
    public GameObject OffroadTrackLevels;
    public GameObject[] Levels;
    public GameObject[] LevelButtonGlow;
    public GameObject[] OffroadLevels;
    public GameObject[] OffroadLevelButtonGlow;

    int SelectedIndex;
    int EarnedStars;
    int MaxLevelUnlockedIndex;


    void Awake()
    {
        Instance = this;
        SetData();
    }

    void Update()
    {
        if (GameManager.Instance.IsCurrencyUpdated)
        {
            // Reading and clearing the flag here gives one refresh per change, and only while this
            // object is active.
            CurrencyText.text = "" + PlayerPrefs.GetInt("Curreny");
            GameManager.Instance.IsCurrencyUpdated = false;
        }
    }
    public void SetData()
    {
        CurrencyText.text = "" + PlayerPrefs.GetInt("Curreny");
        if (!GameManager.Instance.IsOffroadLevel)
        {
            CheckLevelsStatus();
            GetMaxLevelUnlockedIndex();
            OffroadTrackLevels.SetActive(false);
            ImpossibleTrackLevels.SetActive(true);
        }
        else
        {
            CheckOffroadLevelsStatus();
            GetMaxOffroadLevelUnlockedIndex();
            OffroadTrackLevels.SetActive(true);
            ImpossibleTrackLevels.SetActive(false);
        }
    }

    void CheckLevelsStatus()
    {
        // Levels[i] is paired with entry i of ImpossibleTracksLevelsDataList, and buttons of
        // locked levels are left as the scene set them.
        for (int i = 0; i < Levels.Length; i++)
        {
            if (!(GameManager.Instance.ImpossibleTracksLevelsDataList[i] as LevelItem).IsLocked)
            {
                Levels[i].GetComponent<Button>().interactable = true;
                Levels[i].transform.Find("Lock").gameObject.SetActive(false);
                EarnedStars = (GameManager.Instance.ImpossibleTracksLevelsDataList[i] as LevelItem).EarnedStars;

                // Turns on the first EarnedStars children of StarBase; for example, 2 stars lights
                // children 0 and 1. EarnedStars must not exceed the child count.
                for (int j = 0; j < EarnedStars; j++)
                {
                    Levels[i].transform.Find("StarBase").transform.GetChild(j).gameObject.SetActive(true);
                }
            }
        }
    }

    void GetMaxLevelUnlockedIndex()
    {
        int i;
        // Stops at the first locked level, so the result is the last of the unlocked run from the
        // start. With levels 1–3 unlocked and 4 locked, i is 3 and index 2 glows. If none are
        // locked, i reaches Levels.Length and the last level is chosen. Level 1 must be unlocked.
        for (i = 0; i < Levels.Length; i++)
        {
            if ((GameManager.Instance.ImpossibleTracksLevelsDataList[i] as LevelItem).IsLocked)
            {
                break;
            }
        }
        MaxLevelUnlockedIndex = i - 1;
        LevelButtonGlow[MaxLevelUnlockedIndex].SetActive(true);
        // Preselecting this level lets Play work without a level button press.
        GameManager.Instance.SelectedImpossibleTrackLevel = (GameManager.Instance.ImpossibleTracksLevelsDataList[MaxLevelUnlockedIndex] as LevelItem);

    }

    void CheckOffroadLevelsStatus()
    {
        // Offroad level 1 shows full stars once level 2 is unlocked, on top of the stored stars
        // shown below; list index 1 must exist.
        if (!(GameManager.Instance.OffroadTracksLevelsDataList[1] as LevelItem).IsLocked)
        {
            for (int j = 0; j < GameUtils.MAX_STARS_TO_EARN; j++)
            {
                OffroadLevels[0].transform.Find("StarBase").transform.GetChild(j).gameObject.SetActive(true);
            }
        }

        for (int i = 0; i < OffroadLevels.Length; i++)
        {
            if (!(GameManager.Instance.OffroadTracksLevelsDataList[i] as LevelItem).IsLocked)
            {
                OffroadLevels[i].GetComponent<Button>().interactable = true;
                OffroadLevels[i].transform.Find("Lock").gameObject.SetActive(false);
                EarnedStars = (GameManager.Instance.OffroadTracksLevelsDataList[i] as LevelItem).EarnedStars;

                for (int j = 0; j < EarnedStars; j++)
                {
                    OffroadLevels[i].transform.Find("StarBase").transform.GetChild(j).gameObject.SetActive(true);
                }
            }
        }
    }

    void GetMaxOffroadLevelUnlockedIndex()
    {
        int i;
        for (i = 0; i < OffroadLevels.Length; i++)
        {
            if ((GameManager.Instance.OffroadTracksLevelsDataList[i] as LevelItem).IsLocked)
            {
                break;
            }
        }
        MaxLevelUnlockedIndex = i - 1;
        OffroadLevelButtonGlow[MaxLevelUnlockedIndex].SetActive(true);
        GameManager.Instance.SelectedOffroadTrackLevel = (GameManager.Instance.OffroadTracksLevelsDataList[MaxLevelUnlockedIndex] as LevelItem);

    }

    public void OnLevelButtonClick(int level)
    {
        // level is 1-based, so the button for the first level passes 1.
        GameManager.Instance.SelectedImpossibleTrackLevel = (GameManager.Instance.ImpossibleTracksLevelsDataList[level - 1] as LevelItem);
        // Every glow is cleared first so that only the selected button stays lit.
        for (int i = 0; i < LevelButtonGlow.Length; i++)
        {
            LevelButtonGlow[i].SetActive(false);
        }
        LevelButtonGlow[level - 1].SetActive(true);

        Debug.Log(GameManager.Instance.SelectedImpossibleTrackLevel.Id);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnOffroadLevelButtonClick(int level)
    {
        // Same steps as OnLevelButtonClick, but for the offroad list and glows.
        GameManager.Instance.SelectedOffroadTrackLevel = (GameManager.Instance.OffroadTracksLevelsDataList[level - 1] as LevelItem);
        for (int i = 0; i < OffroadLevelButtonGlow.Length; i++)
        {
            OffroadLevelButtonGlow[i].SetActive(false);
        }
        OffroadLevelButtonGlow[level - 1].SetActive(true);

        Debug.Log(GameManager.Instance.SelectedOffroadTrackLevel.Id);
        SoundManager.Instance.PlayButtonClickSound();
    }

    public void OnPlayButtonClick()
    {
        // The Loading object is shown before the synchronous LoadScene, and GamePlay's
        // LevelManager then reads the level chosen here.
        MainSceneManager.Instance.Loading.SetActive(true);
        SoundManager.Instance.PlayButtonClickSound();
        SceneManager.LoadScene("GamePlay");
    }

    public void OnBackButtonClicked()
    {
        MainSceneManager.Instance.LevelsPanel.SetActive(false);
        MainSceneManager.Instance.IsLevelSelectionOn = false;
        MainSceneManager.Instance.SetActiveTrueWithScale(MainSceneManager.Instance.ModeSelectionPanel.gameObject);
        SoundManager.Instance.PlayButtonClickSound();
    }

}
