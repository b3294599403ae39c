/*
 * Opens and closes a privacy panel and stores the player's choice of relevant or irrelevant ads.
 * Opening activates the panel and sets its scale to one; closing only sets the scale to zero and
 * leaves it active.
 */
using UnityEngine;

public class PrivacyAndGdprPanel : MonoBehaviour
{
    public GameObject PrivacyAndGdprPanelObj;
    public void OpenPrivacyPanel()
    {
        PrivacyAndGdprPanelObj.SetActive(true);
        PrivacyAndGdprPanelObj.transform.localScale = Vector3.one;
    }

    public void ClosePrivacyPanel()
    {
        PrivacyAndGdprPanelObj.transform.localScale = Vector3.zero;
    }


    /// <summary>
    /// Only the exact, case-sensitive string "ShowRelevant" is stored as such under "Gdpr"; any
    /// other argument stores "ShowIrrelevant". The panel closes after either choice.
    /// </summary>
    public void RelevantOrIrrelevantAds(string relevantorirrelevant)
    {
        if ((relevantorirrelevant.Equals("ShowRelevant")))
        {
            PlayerPrefs.SetString("Gdpr", "ShowRelevant");
        }
        else
        {
            PlayerPrefs.SetString("Gdpr", "ShowIrrelevant");
        }
        ClosePrivacyPanel();
    }

    public void OpenPrivacyPolicy()
    {
        // Opens whatever URL is stored under the PlayerPrefs key "PrivacyLink".
        Application.OpenURL(PlayerPrefs.GetString("PrivacyLink"));
    }

}
