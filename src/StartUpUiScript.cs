using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start-up menu showing the coin total, with play, rate and instruction buttons.
/// </summary>
public class StartUpUiScript : MonoBehaviour
{

    public Text totalCoinText;

    void Awake()
    {

    }

    // Use this for initialization
    void OnEnable()
    {
        // OnEnable can run before another object's Awake, so the singletons may still be null
        // here. Start runs after all Awakes.
        if (ScoreManagerScript.Instance != null)
        {
            totalCoinText.text = string.Empty + ScoreManagerScript.Instance.TotalCoins;
        }
        // Ads are turned off while the menu is shown.
        if (GoogleAdsManager.Instance)
        {
            GoogleAdsManager.Instance.IsShowAd = false;
        }
    }

    // Use this for initialization
    void Start()
    {
        totalCoinText.text = string.Empty + ScoreManagerScript.Instance.TotalCoins;
        if (GoogleAdsManager.Instance)
        {
            GoogleAdsManager.Instance.IsShowAd = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /**
    * Call back method for On play button press method. It is called when play button
    * on start up scree is pressed.
    * Open the santa selection panel
    * 
    */
    public void OnPlayButtonClick()
    {
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        UIManagerScript.Instance.IsEnableStartUpPanel = false;
        // Play opens character selection first; the run itself starts from that panel.
        UIManagerScript.Instance.IsEnableSantaUpgradePanel = true;
    }

    /**
  * Call back method for rate button press. It is called when rate button
  * on start up scree is pressed.
  * open the app url in play store
  * 
  */
    public void OnRateButtonClick()
    {
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        Application.OpenURL(ConstantsAndTags.APP_URL);
    }

    /**
     * Call back method for instruction button press. It is called when instruction button
     * on start up scree is pressed.
     * That will enable the instruction panel
     * 
     */

    public void OnInstructionButtonClick()
    {
        UIManagerScript.Instance.IsEnableInstructionPanel = true;
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
    }

}
