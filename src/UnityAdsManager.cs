using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Wraps Unity Ads initialization and rewarded video display.
/// </summary>
public class UnityAdsManager : MonoBehaviour
{

	private static UnityAdsManager unityAdsIntance;

	void Awake()
	{
		unityAdsIntance = this;
	}

	public static UnityAdsManager Instance
	{
		get
		{
			return unityAdsIntance;
		}
	}

	// Use this for initialization
	void Start()
	{
		// The second argument turns test mode off.
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

	}

	// Update is called once per frame
	void Update()
	{

	}

	/**
	 * Show video ad if video is not ready return false
	 * onFinished runs once the video is watched to the end
	 * 
	 * 
	 */
	public bool ShowAd(System.Action onFinished)
	{

        // Returns false only when no ad is ready to show.
        if (Advertisement.isReady())
        {
            bool resultBool = true;
            ShowOptions showOption = new ShowOptions();
           
            // Pauses the game while the ad is displayed.
            showOption.pause = true;

            showOption.resultCallback = result =>
            {
                switch (result)
                {
                    case ShowResult.Finished:
                        Debug.Log("show");
                        resultBool = true;
                        onFinished();
                        break;

                    case ShowResult.Skipped:
                        resultBool = false;
                        Debug.Log("not show");
                        break;

                    case ShowResult.Failed:
                        resultBool = false;
                        Debug.Log("not show");
                        break;
                }
            }; Advertisement.Show(null, showOption);
            return resultBool;
		}

		return false;

    }
}
