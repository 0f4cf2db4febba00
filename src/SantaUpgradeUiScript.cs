/*
 * Drives the character selection panel: it shows the coin total and a locked, unlocked or selected
 * background per character, buys a locked character for 500 coins when SantaUpgradeManager allows
 * it, and starts a run from the play button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SantaUpgradeUiScript : MonoBehaviour
{

    public Text totalCoinText;
    public Image[] santaCharacterBackImage;
    public Sprite[] santaLockBackSprite;
    public Sprite unlockedSprite;
    public Sprite selectedSprite;

    // Use this for initialization
    void OnEnable()
    {
        ResetPanelStastitics();
        GoogleAdsManager.Instance.IsShowAd = false;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /**
     * To update total coin couner
     * 
     * 
     * 
     */
    private void ResetPanelStastitics()
    {
        if (ScoreManagerScript.Instance != null)
        {
            totalCoinText.text = string.Empty + ScoreManagerScript.Instance.TotalCoins;
        }
        // Covers indexes 0 and 1; the current character's image is then overwritten with the
        // selected sprite.
        for (int i = 0; i < 2; i++)
        {
            if (SantaUpgradeManager.Instance.CheckIsAlreadyUnloak(i))
            {
                santaCharacterBackImage[i].sprite = unlockedSprite;
            }
            else
            {
                santaCharacterBackImage[i].sprite = santaLockBackSprite[i];
            }
        }
        santaCharacterBackImage[SantaUpgradeManager.Instance.CurrentSanta].sprite = selectedSprite;
    }

    /**
    * When a above santa characters is choose by player this method called
    * Param index of santa
    * 
    * 
    */

    public void OnCharacterSelectButtonClick(int index)
    {
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        // IsUnlocked is true for a character already bought or one whose coin requirement the
        // stored total meets.
        if (SantaUpgradeManager.Instance.IsUnlocked(index))
        {
            SantaUpgradeManager.Instance.CurrentSanta = index;
            SantaUpgradeManager.Instance.ChangeSanta(index);
            // Pays only on a first unlock: with 620 coins and character 1 locked, the total drops
            // to 120 and its flag becomes '1', so later clicks just select it.
            if (!SantaUpgradeManager.Instance.CheckIsAlreadyUnloak(index) && SantaUpgradeManager.Instance.IsUnlocked(index))
            {
                ScoreManagerScript.Instance.TotalCoins -= 500;
                SantaUpgradeManager.Instance.SetIsUnlocked(index);
            }
            // Runs after the purchase so the coin text and backgrounds show the new state.
            ResetPanelStastitics();
        }
    }

    /**
     * On back buton press on santa selection panel this method is called
     * 
     * 
     */
    public void OnBackButonClick()
    {

        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        UIManagerScript.Instance.IsEnableSantaUpgradePanel = false;
        UIManagerScript.Instance.IsEnableStartUpPanel = true;
    }

    /**
     * On play buton press on santa selection panel this method is called
     * 
     * 
     */
    public void OnPlayButtonClick()
    {
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);

        // The player, platforms and run statistics are reset before ads and in-game music are
        // switched back on.
        CharacterScript.Instance.ResetPlayer();
        PlateFormManagerScript.Instance.ResetPlateforms();

        UIManagerScript.Instance.IsEnableStartUpPanel = false;
        UIManagerScript.Instance.IsEnableSantaUpgradePanel = false;
        ScoreManagerScript.Instance.ResetScoreStatistics();

        GoogleAdsManager.Instance.IsShowAd = true;
        AudioManager.Instance.StartInGameLoop(AudioManager.Instance.IsMusic);

    }
}
