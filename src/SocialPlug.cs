/*
 * Provides three actions for UI buttons: a share through an Android send intent, a tweet composer
 * opened in the browser, and the store rating page. All three build their text or link from
 * AppName and AndroidBundleID. ShareButton only starts the ShareScreenshot coroutine when
 * isProcessing is false, so a second press during a share is ignored.
 */
using UnityEngine;
using System.Collections;

public class SocialPlug : MonoBehaviour
{
    const string Address = "http://twitter.com/intent/tweet";
    bool isProcessing = false;

    string AndroidBundleID = "com.soldevel.cliffdiver";
    string iTunesIDNumber = "12345678";

    string AppName = "Cliff Diver";

    public void ShareButton()
    {
        Debug.Log("Share");
        if (!isProcessing)
        {
            StartCoroutine(ShareScreenshot());
        }
    }

    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;

        // The coroutine yields until the end of the frame, and isProcessing stays true during this
        // wait.
        yield return new WaitForEndOfFrame();

      // The Android Java classes are only present on a device, so in the editor the intent is
      // skipped and the flag is simply cleared.
      if( ! Application.isEditor ){

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Each Intent method returns the intent itself, so each call is typed to return
        // AndroidJavaObject.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "Become the utlimate cliff diver! Play '" +AppName+"' on Google Play https://play.google.com/store/apps/details?id="+AndroidBundleID );
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        
			
		currentActivity.Call("startActivity", intentObject);

      }

    isProcessing = false;	

    }


    public void Sharetweet()
    {
        // Each query value is URL-escaped on its own; url and related each carry an escaped tab
        // character.
        Application.OpenURL(Address+"?text="+WWW.EscapeURL("Become the utlimate cliff diver! Play '" +AppName+"' on Google Play https://play.google.com/store/apps/details?id="+AndroidBundleID)+"&url="+WWW.EscapeURL("\t")+"&related="+WWW.EscapeURL("\t")+"&lang="+WWW.EscapeURL("en"));
    }

    public void RateButton()
    {
        // The market scheme is opened by the store app on an Android device.
        Application.OpenURL("market://details?id=" +AndroidBundleID );
    }
}
