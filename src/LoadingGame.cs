/*
 * Startup screen that first seeds PlayerPrefs defaults. On the first launch it shows the
 * ad-consent panel and waits for a choice; otherwise it runs LoadingMain at once, which shows the
 * ad panel, requests the loading ad and loads MainMenu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingGame : MonoBehaviour
{
    public GameObject GdprPanel;
    public GameObject gdprinstructionsholder;
    public GameObject thankyou;
    public GameObject AdPanel;
    public string PrivacyLink = "https://studio.example/privacy";

    void Awake()
    {
        // WaitForSeconds in LoadingMain uses scaled time, so a timeScale of 0 left by a previous
        // scene would stall it.
        Time.timeScale = 1;

        if (!PlayerPrefs.HasKey("Gdpr"))
        {
            PlayerPrefs.SetString("Gdpr", "ShowRelevant");
        }

        if (!PlayerPrefs.HasKey("OneTime"))
        {
            PlayerPrefs.SetInt("OneTime", 0);
        }

        if (!PlayerPrefs.HasKey("PrivacyLink"))
        {
            PlayerPrefs.SetString("PrivacyLink", PrivacyLink);
        }

        if (PlayerPrefs.GetInt("OneTime") == 0)
        {
            GdprPanel.SetActive(true);
            gdprinstructionsholder.SetActive(true);
            // OneTime becomes 1 as soon as the panel is shown, so the panel appears on one launch
            // only, whether or not a choice is made.
            PlayerPrefs.SetInt("OneTime", 1);
        }

        else
        {
            GdprPanel.SetActive(false);
            StartCoroutine("LoadingMain");
        }
    }

    public void RelevantOrIrrelevantAds(string relevantorirrelevant)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Any value other than "ShowRelevant" is stored as "ShowIrrelevant".
        if (relevantorirrelevant.Equals("ShowRelevant"))
        {
            PlayerPrefs.SetString("Gdpr", "ShowRelevant");
        }
        else
        {
            PlayerPrefs.SetString("Gdpr", "ShowIrrelevant");
        }
        gdprinstructionsholder.SetActive(false);
        thankyou.SetActive(true);
        StartCoroutine("LoadingMain");
    }

    /// <summary>
    /// Takes 5 s of scaled time: wait 2 s, show the panel, wait 1 s, request the ad, wait 2 s, hide
    /// the panel, then load MainMenu.
    /// </summary>
    IEnumerator LoadingMain()
    {
        GdprPanel.SetActive(false);
        yield return new WaitForSeconds(2);
        AdPanel.SetActive(true);
        yield return new WaitForSeconds(1f);
        AdsManager.Instance.ShowAdOnLoading();
        yield return new WaitForSeconds(2);
        AdPanel.SetActive(false);
        Application.LoadLevel("MainMenu");
    }

    void OpenScene()
    {
        SceneManager.LoadScene("LoadingMain");
    }

    public void OpenPrivacyPolicy()
    {
        SoundManager.Instance.PlayButtonClickSound();
        Application.OpenURL(PrivacyLink);
    }
}
