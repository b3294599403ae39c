/*
 * Persistent singleton for external store links and sharing. Instance returns the existing copy or
 * builds one on a new GameObject, and Awake keeps the first copy across scene loads and destroys
 * any later ones. OpenFeedback and OpenMoreGames open store pages, and OpenShareIt starts an
 * Android send intent with the share text.
 */
using UnityEngine;

public class FeedbackMoreGamesGenericShareManager : MonoBehaviour
{
    private static FeedbackMoreGamesGenericShareManager instance;
    public static FeedbackMoreGamesGenericShareManager Instance
    {
        get
        {
            if (instance == null)
            {
                // AddComponent runs Awake at once, which already stores the new component in
                // instance and marks it DontDestroyOnLoad, so this assignment stores the same
                // object again.
                instance = (new GameObject("FeedbackMoreGamesGenericShareManager")).AddComponent<FeedbackMoreGamesGenericShareManager>();
            }
            return instance;
        }
    }
    [Header("Android")]
    public string DeveloperPageLinkAndroid = "https://play.google.com/store/apps/dev?id=0000000000000000000";
    public string FeedbackAndroidPackageName;
    public string GameTitleAndroid = "'Game Title' Here For Generic Share";
    public string GameSubjectAndroid = "'Game Subject' For Generic Share";
    public string GameMessageToShareAndroid = "Message + Game Link";

    [Header("IOS")]
    public string DeveloperPageLinkIOS = "https://itunes.apple.com/us/developer/sample-developer/id0000000000";
    public string FeedbackIDIOS;
    public string GameTitleIOS = "'Game Title' Here For Generic Share";
    public string GameSubjectIOS = "'Game Subject' For Generic Share";
    public string GameMessageToShareIOS = "Message + Game Link";



    void Awake()
    {
        if (instance)//if we have our instance already
        {
            // DestroyImmediate removes the whole GameObject, so anything else on a duplicate's
            // object goes with it.
            DestroyImmediate(this.gameObject);//Destroy new instances if they exist
        }
        else
        {
            instance = this;//cache our instance 
            DontDestroyOnLoad(this.gameObject);//Don't destroy across levels if possible
        }
    }

    public void OpenFeedback()
    {
        // The package name is appended to the store details query, so the page opened depends on
        // FeedbackAndroidPackageName as set in the Inspector.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + FeedbackAndroidPackageName);
    }

    public void OpenMoreGames()
    {
        Application.OpenURL(DeveloperPageLinkAndroid);
    }

    public void OpenShareIt()
    {
            // Builds an ACTION_SEND intent of type text/plain that carries the Android subject,
            // title and message, then starts it from Unity's current activity; the Java bridge
            // exists only in an Android player.
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), GameSubjectAndroid);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), GameTitleAndroid);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), GameMessageToShareAndroid);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
           currentActivity.Call("startActivity", intentObject);
      
    }
}
