/*
 * Shows a Unity Ads rewarded video when one is ready and, when the view finishes, reports the
 * stored id to StartAdmob.current.VideoComplete.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class VideoAdClick : MonoBehaviour 
{
    private int idAds;
    public void adClick(int id)
    {
        // If no ad is ready, the click does nothing and idAds keeps its old value.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
            idAds = id;
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                // Only a finished view is rewarded; skipped or failed views are only logged.
                StartAdmob.current.VideoComplete(idAds);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
