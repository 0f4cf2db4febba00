using UnityEngine;

/// <summary>
/// Tracks which character is selected and which are unlocked, both stored in PlayerPrefs.
/// </summary>
public class SantaUpgradeManager : MonoBehaviour
{

    private static SantaUpgradeManager santaSelectionInstance;
    private string[] santaCharacterUnlockArray;
    public SpriteRenderer santaSpriteRenderer;
    public Animator santaAnimator;

    public RuntimeAnimatorController[] santaAnimatorController;
    public Sprite[] SantaDefaultSprite;

    public static SantaUpgradeManager Instance
    {
        get
        {
            return santaSelectionInstance;
        }
    }

    public int CurrentSanta
    {
        get
        {
            // The first read writes the default 0, the first character.
            if (!PlayerPrefs.HasKey("currentSanta"))
            {
                PlayerPrefs.SetInt("currentSanta", 0);
            }
            return PlayerPrefs.GetInt("currentSanta");
        }

        set
        {
            PlayerPrefs.SetInt("currentSanta", value);
        }
    }

    public string CharacterUnloackStatus
    {
        get
        {
            // One char per character index, with '1' meaning unlocked. The default "10" unlocks
            // index 0 only.
            if (!PlayerPrefs.HasKey("characterUnlock"))
            {
                PlayerPrefs.SetString("characterUnlock", "10");
            }
            return PlayerPrefs.GetString("characterUnlock");
        }

        set
        {
            PlayerPrefs.SetString("characterUnlock", value);
        }
    }


    // Use this for initialization
    void Awake()
    {
        santaSelectionInstance = this;
    }

    // Use this for initialization
    void Start()
    {

        // Index-aligned unlock requirements, written as comma-separated "item=count" pairs.
        santaCharacterUnlockArray = new string[] { "coin=0", "coin=500" };
        ChangeSanta(CurrentSanta);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /**
     * Change santa animator to the selelced santa character
     * 
     * Param index of the santa
     * 
     * 
     */
    public void ChangeSanta(int index)
    {
        // Out-of-range indexes are ignored. SantaDefaultSprite must be at least as long as
        // santaAnimatorController.
        if (index < santaAnimatorController.Length)
        {
            santaAnimator.runtimeAnimatorController = santaAnimatorController[index];
            santaSpriteRenderer.sprite = SantaDefaultSprite[index];
            CurrentSanta = index;
        }
    }

    /**
     * 
     * is unlceked state check  for selected santa character with the index
     * 
     * @return bool value
     */
    public bool IsUnlocked(int index)
    {
        // Returns true when already unlocked or when every requirement is affordable, so true does
        // not mean paid. For example, "coin=500" with 620 total coins gives true.
        bool isSantaIsUnlocked = false;
        if (!CheckIsAlreadyUnloak(index))
        {
            string[] unlockRequimentArray = santaCharacterUnlockArray[index].Split(',');

            for (int i = 0; i < unlockRequimentArray.Length; i++)
            {
                // Any item other than "coin" fails the whole check.
                if (GetItemName(unlockRequimentArray[i]) == "coin"
                    && GetNoOfItem(unlockRequimentArray[i]) <= ScoreManagerScript.Instance.TotalCoins)
                {
                    isSantaIsUnlocked = true;
                }
                else
                {
                    isSantaIsUnlocked = false;
                    break;
                }
            }
        }
        else
        {
            isSantaIsUnlocked = true;
        }
        return isSantaIsUnlocked;
    }

    /**
    * Item name getter
    *
    * @param item string
    * 
    * 
    */
    private string GetItemName(string itemString)
    {
        return itemString.Split('=')[0];
    }

    /**
   * No of requierd item getter
   * 
   * @param item string
   * 
   * 
   */
    private int GetNoOfItem(string itemString)
    {
        return int.Parse(itemString.Split('=')[1]);
    }

    /**
   * CheckIsAlreadyUnloak  for selected santa character with the index
   * 
   * @param selected santa index
   * 
   * @return bool value
   */
    public bool CheckIsAlreadyUnloak(int index)
    {
        // The index must be below the status string length, which is 2 by default, or this throws.
        char[] characters = CharacterUnloackStatus.ToCharArray();
        if (characters[index] == '1')
        {
            return true;
        }
        return false;
    }

    /**
  * SetIsUnlocked = true state of selected santa  character with the index
  * 
  * @param selected santa index
  * 
  * 
  */
    public void SetIsUnlocked(int index)
    {
        char[] characters = CharacterUnloackStatus.ToCharArray();
        characters[index] = '1';
        CharacterUnloackStatus = new string(characters);
    }
}
