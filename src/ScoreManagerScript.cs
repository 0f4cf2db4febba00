using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Holds the current run's counters and the totals and records kept in PlayerPrefs.
/// </summary>
public class ScoreManagerScript : MonoBehaviour
{

    private static ScoreManagerScript scoreManagerInstance;

    private int distance;
    private int killEnemy;
    private int coins;
    private int backflip;
    private int score;

    public Text coinText;
    public Text distanceText;
    public Text killEnemyText;

    // Off in the menus; CharacterScript.ResetPlayer turns it on when a run starts.
    private bool isStartDistanceCointer = false;


    void Awake()
    {
        scoreManagerInstance = this;
    }

    public static ScoreManagerScript Instance
    {
        get
        {
            return scoreManagerInstance;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Runs for the component's lifetime; IsStartDistanceCounter is off in the menus and after a
        // death.
        StartCoroutine(DistanceCounter());
    }

    //Wait for .1 second and increment the distane Counter
    IEnumerator DistanceCounter()
    {
        // Ten increments per second while counting, so 30 seconds of running gives 300.
        while (true)
        {
            if (isStartDistanceCointer)
            {
                Distance++;
            }
            yield return new WaitForSeconds(.1f);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /**
   * Reset the statistics of the current run
   * 
   * 
   */
    public void ResetScoreStatistics()
    {
        // Writes the fields directly, skipping the setters, so totals and high distance are not
        // changed. Score and the distance flag are left as they were.
        distance = 0;
        killEnemy = 0;
        coins = 0;
        backflip = 0;

        coinText.text = string.Empty + coins;
        distanceText.text = string.Empty + distance;
        killEnemyText.text = string.Empty + killEnemy;

    }

    /*
     * Getter setter of the Score
     * 
     */

    public int Score
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
        }
    }

    /*
     * Getter setter of the coint collected by the player in currnet itreation
     * 
     */

    public int Coin
    {
        get
        {
            return coins;
        }
        set
        {
            coins = value;
            // Every assignment adds exactly one to the total whatever the new value, so callers
            // should only ever increment by one.
            TotalCoins = TotalCoins + 1;
            coinText.text = string.Empty + coins;

        }
    }

    /*
    * Getter setter of the distance that player covered in currnet itreation
    * 
    */
    public int Distance
    {
        get
        {
            return distance;
        }
        set
        {
            distance = value;
            distanceText.text = string.Empty + distance;
            // Checked on every tick, so the record is saved during the run rather than at its end.
            if (distance > HighDistance)
                HighDistance = distance;

        }
    }

    /*
   * Getter setter of the enemy killed by the player in currnet itreation
   * 
   */
    public int KillEnemy
    {
        get
        {
            return killEnemy;
        }
        set
        {
            killEnemy = value;
            // Adds one to the stored total for each increment, as Coin does.
            TotalKillEnemy = TotalKillEnemy + 1;
            killEnemyText.text = string.Empty + killEnemy;
        }
    }

    /*
   * Getter setter of the backflip the player done in currnet itreation
   * 
   * 
   */
    public int BackFlip
    {
        get
        {
            return backflip;
        }
        set
        {
            backflip = value;
            TotalBackFlip = TotalBackFlip + 1;

        }
    }

    /*
   * Getter setter of the high Distance that player done so far
   * 
   * 
   */
    public int HighDistance
    {
        get
        {
            // Each persistent getter writes 0 on first read when the key is missing. The same
            // pattern repeats below.
            if (PlayerPrefs.HasKey("highDistance"))
            {
                return PlayerPrefs.GetInt("highDistance");

            }
            else
            {
                PlayerPrefs.SetInt("highDistance", 0);
            }
            return PlayerPrefs.GetInt("highDistance");
        }
        set
        {
            PlayerPrefs.SetInt("highDistance", value);
        }
    }

    /*
  * Getter setter of the high score that player scored so far
  * 
  * 
  */
    public int HighScore
    {
        get
        {
            if (PlayerPrefs.HasKey("highScore"))
            {
                return PlayerPrefs.GetInt("highScore");

            }
            else
            {
                PlayerPrefs.SetInt("highScore", 0);
            }
            return PlayerPrefs.GetInt("highScore");
        }
        set
        {
            PlayerPrefs.SetInt("highScore", value);
        }
    }

    /*
  * Getter setter of the total distance that player covered so far
  * 
  * 
  */
    public int TotalDistance
    {
        get
        {
            if (PlayerPrefs.HasKey("totalDistance"))
            {
                return PlayerPrefs.GetInt("totalDistance");

            }
            else
            {
                PlayerPrefs.SetInt("totalDistance", 0);
            }
            return PlayerPrefs.GetInt("totalDistance");
        }
        set
        {
            PlayerPrefs.SetInt("totalDistance", value);
        }
    }

    /*
 * Getter setter of the total Enemy that player kilked so far
 * 
 * 
 */
    public int TotalKillEnemy
    {
        get
        {
            if (PlayerPrefs.HasKey("totalKillEnemy"))
            {
                return PlayerPrefs.GetInt("totalKillEnemy");

            }
            else
            {
                PlayerPrefs.SetInt("totalKillEnemy", 0);
            }
            return PlayerPrefs.GetInt("totalKillEnemy");
        }
        set
        {
            PlayerPrefs.SetInt("totalKillEnemy", value);
        }
    }

    /*
 * Getter setter of the total coin that player collected so far
 * 
 * 
 */
    public int TotalCoins
    {
        get
        {
            if (PlayerPrefs.HasKey("totalCoins"))
            {
                return PlayerPrefs.GetInt("totalCoins");

            }
            else
            {
                PlayerPrefs.SetInt("totalCoins", 0);
            }
            return PlayerPrefs.GetInt("totalCoins");
        }
        set
        {
            // Negative values are not prevented here; spending callers check the balance first.
            PlayerPrefs.SetInt("totalCoins", value);
        }
    }

    /*
  * Getter setter of the total Backflip that player done so far
  * 
  * 
  */
    public int TotalBackFlip
    {
        get
        {
            if (PlayerPrefs.HasKey("totalBackFlip"))
            {
                return PlayerPrefs.GetInt("totalBackFlip");

            }
            else
            {
                PlayerPrefs.SetInt("totalBackFlip", 0);
            }
            return PlayerPrefs.GetInt("totalBackFlip");
        }
        set
        {
            PlayerPrefs.SetInt("totalBackFlip", value);
        }
    }

    /*
   * Getter setter of the distance counter for currnet iteration
   * 
   * 
   */
    public bool IsStartDistanceCounter
    {
        get
        {
            return isStartDistanceCointer;
        }

        set
        {
            isStartDistanceCointer = value;
        }
    }
}
