using UnityEngine;
using System.Collections;

/// <summary>
/// Opens and closes panels with optional show or hide animator triggers and a shared background
/// image.
/// </summary>
public class UIManagerScript : MonoBehaviour
{

    private static UIManagerScript uiInstance;

    public GameObject gameOverPanel;
 
    public GameObject backImage;

    public GameObject startUpPanel;

    public GameObject saveMePanel;

    public GameObject instructionPanel;

    public GameObject santaUpgradePanel;

    void Awake()
    {
        uiInstance = this;
    }

    public static UIManagerScript Instance
    {
        get
        {
            return uiInstance;
        }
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
     * Return enable/disable state of the Game over panel
     * 
     * @return bool
     */

    public bool IsEnableGameOverPanel
    {
        // For animated panels this reads true immediately on opening, but only turns false after
        // the delay on closing.
        get
        {
            return gameOverPanel.activeSelf;
        }

        /**
         * 
         * and enable/disable the game over panel with fade tranition 
         * 
         **/
        set
        {
            // Both branches differ only in the last argument, which equals value, so the
            // background follows the panel's state.
            if (value)
            {
                StartCoroutine(WaitAndOpen(gameOverPanel, value, .5f, true));
            }
            else
            {
                StartCoroutine(WaitAndOpen(gameOverPanel, value, .5f, false));
            }

        }
    }

    public bool IsEnableStartUpPanel
    {
        get
        {
            return startUpPanel.activeSelf;
        }

        /**
         * 
         * and enable/disable the start up panel with fade tranition 
         * 
         **/
        set
        {
            if (value)
            {
                StartCoroutine(WaitAndOpen(startUpPanel, value, .5f, true));
            }
            else
            {
                StartCoroutine(WaitAndOpen(startUpPanel, value, .5f, false));
            }

        }
    }

    public bool IsEnableInstructionPanel
    {
        get
        {
            return instructionPanel.activeSelf;
        }

        /**
         * 
         * and enable/disable the instruction panel with fade tranition 
         * 
         **/
        set
        {
            if (value)
            {
                StartCoroutine(WaitAndOpen(instructionPanel, value, .5f, true));
            }
            else
            {
                StartCoroutine(WaitAndOpen(instructionPanel, value, .5f, false));
            }

        }
    }

    public bool IsEnableSaveMePanel
    {
        get
        {
            return saveMePanel.activeSelf;
        }
        /**
        * 
        * and enable/disable the Save Me panel with fade tranition 
        * 
        **/
        set
        {
            if (value)
            {
                // The Save Me panel waits 1 second when opening, while every other transition uses
                // 0.5 seconds.
                StartCoroutine(WaitAndOpen(saveMePanel, value, 1f, true));
            }
            else
            {
                StartCoroutine(WaitAndOpen(saveMePanel, value, .5f, false));
            }

        }
    }

    public bool IsEnableSantaUpgradePanel
    {
        get
        {
            return santaUpgradePanel.activeSelf;
        }
        /**
       * 
       * and enable/disable the Santa upgradePanel with fade tranition 
       * 
       **/
        set
        {
            if (value)
            {
                StartCoroutine(WaitAndOpen(santaUpgradePanel, value, .5f, true));
            }
            else
            {
                StartCoroutine(WaitAndOpen(santaUpgradePanel, value, .5f, false));
            }

        }
    }

    /**
   * 
   * Coroutine method to call enable/disable after t time. Used to swrich panels smootly
   * 
   *@param game object of the panel
   *@param  bool to state of the enable/disable
   *@param  t  wait for n second
   *
   */
    IEnumerator WaitAndOpen(GameObject gm, bool isEnable, float t,bool isEnableBackground)
    {
        // Panels without an Animator simply toggle after the delay.
        Animator animPanel = gm.GetComponent<Animator>();

        if (animPanel != null)
        {
            if (isEnable)
            {
                // The panel is activated before the trigger so its Animator can play "show".
                gm.SetActive(true);
                animPanel.SetTrigger("show");
            }
            else
            {
                // It stays active through the delay so the "hide" animation can play.
                animPanel.SetTrigger("hide");
            }
        }

        if (isEnableBackground)
        {
            // The background changes immediately, not after the delay.
            backImage.SetActive(true);
        }
        else
        {
            backImage.SetActive(false);
        }

        yield return new WaitForSeconds(t);

        // This runs for both directions. For an opening animated panel it repeats the earlier
        // activation.
        gm.SetActive(isEnable);
    }
}
