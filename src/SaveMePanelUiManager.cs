/*
 * Runs the panel shown after a death: on enable it works out the run score, updates the stored
 * high score and coin total, and hides two gameplay objects until the panel is disabled. The
 * player can revive by paying 200 coins or by watching a rewarded video, each allowed only while
 * SavePlayerCounter is below 2, or close the panel to reach game over.
 */
using UnityEngine;
using UnityEngine.UI;
public class SaveMePanelUiManager : MonoBehaviour
{
    public Text totalCoinText;
    public Text currentScoreText;
    public Text highScoreText;
    public GameObject gamePlayCoin;
    public GameObject gamePlayKillEnemy;
    public Sprite[] coinDeductButtonSprite;
    public Image coinDeductButton;


    // Use this for initialization
    void OnEnable()
    {
        AudioManager.Instance.StartMenuMusicLoop(AudioManager.Instance.IsMusic);
        gamePlayCoin.SetActive(false);
        gamePlayKillEnemy.SetActive(false);
        if (ScoreManagerScript.Instance)
        {
            // Score weights are 50 per coin, 1 per distance step, 500 per kill and 100 per
            // backflip; 10 coins, 300 distance, 1 kill and 2 flips give 1500.
            ScoreManagerScript.Instance.Score = ScoreManagerScript.Instance.Coin * 50
                + ScoreManagerScript.Instance.Distance
                + ScoreManagerScript.Instance.KillEnemy * 500
                + ScoreManagerScript.Instance.BackFlip * 100;
            // A beaten high score is stored.
            if (ScoreManagerScript.Instance.Score > ScoreManagerScript.Instance.HighScore)
            {
                ScoreManagerScript.Instance.HighScore = ScoreManagerScript.Instance.Score;
                highScoreText.text = string.Empty + ScoreManagerScript.Instance.Score;
            }
            else
            {
                highScoreText.text = string.Empty + ScoreManagerScript.Instance.HighScore;
            }
            totalCoinText.text = string.Empty + ScoreManagerScript.Instance.TotalCoins;

            currentScoreText.text = string.Empty + ScoreManagerScript.Instance.Score;

            // Sprite 1 marks the coin revive as unavailable, using the same two conditions that
            // OnConiDeductButtonClick checks.
            if (CharacterScript.Instance.SavePlayerCounter >= 2 || ScoreManagerScript.Instance.TotalCoins < 200)
            {
                coinDeductButton.sprite = coinDeductButtonSprite[1];
            }
            else
            {
                coinDeductButton.sprite = coinDeductButtonSprite[0];
            }
        }
        // The ad flag is cleared and an interstitial is requested while the panel is up.
        if (GoogleAdsManager.Instance)
        {
            GoogleAdsManager.Instance.IsShowAd = false;
            GoogleAdsManager.Instance.ShowInterstitial();
        }
    }

    void OnDisable()
    {
        // Brings back the objects hidden in OnEnable.
        gamePlayCoin.SetActive(true);
        gamePlayKillEnemy.SetActive(true);
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /**
   * On coin deduction buton press on save Me panel this method is called 
   * 
   * 
   */
    public void OnConiDeductButtonClick()
    {
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);

        // Costs 200 coins; the new total is written to the text before the player is revived.
        if (ScoreManagerScript.Instance.TotalCoins >= 200 && CharacterScript.Instance.SavePlayerCounter < 2)
        {
            ScoreManagerScript.Instance.TotalCoins -= 200;
            totalCoinText.text = string.Empty + ScoreManagerScript.Instance.TotalCoins;
            CharacterScript.Instance.ResetSantaAnimation();
            CharacterScript.Instance.SavePlayer();
            UIManagerScript.Instance.IsEnableSaveMePanel = false;
            GoogleAdsManager.Instance.IsShowAd = true;
        }
    }

    /**
  * On show video buton press on save Me panel this method is called 
  * 
  * 
  */
    public void OnShowVideoButtonClick()
    {
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        // Revives only once the ad reports the video watched to the end, after ShowAd has returned.
        if (CharacterScript.Instance.SavePlayerCounter < 2)
        {
            // If no video is ready, ShowAd returns false without running the callback, and a
            // skipped or failed video also leaves the panel open.
            UnityAdsManager.Instance.ShowAd(() =>
            {
                CharacterScript.Instance.ResetSantaAnimation();
                CharacterScript.Instance.SavePlayer();
                UIManagerScript.Instance.IsEnableSaveMePanel = false;
                GoogleAdsManager.Instance.IsShowAd = true;
            });
        }
    }

    public void OnCloseButtonClick()
    {
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        UIManagerScript.Instance.IsEnableSaveMePanel = false;
        UIManagerScript.Instance.IsEnableGameOverPanel = true;
        // Resets the revive counter so the next run can revive again.
        CharacterScript.Instance.SavePlayerCounter = 0;
    }
}
