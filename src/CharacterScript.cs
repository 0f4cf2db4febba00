using UnityEngine;

/// <summary>
/// Santa, the player. He runs right while a run is on, jumps, flips once a jump, attacks and dies.
/// </summary>
public class CharacterScript : MonoBehaviour
{

    private static CharacterScript characterInstance;

    public Animator santaAnimator;
    public ParticleSystem collideWithRockParticle;
    public float runSpeed = 10;
    public float jumpSpeed = 20;

    private Rigidbody2D santaRigidbody;
    private Vector3 startPosition;
    private float santaSize;
    // The menus come first, so Santa stands still until ResetPlayer starts a run.
    private bool isSantaDie = true;
    private bool isKillEnemy;
    private bool isBackFlip;
    private int savePlayerCounter;

    void Awake()
    {
        characterInstance = this;
        santaRigidbody = GetComponent<Rigidbody2D>();
        santaSize = GetComponent<BoxCollider2D>().bounds.extents.y;
        startPosition = transform.position;
    }

    public static CharacterScript Instance
    {
        get
        {
            return characterInstance;
        }
    }

    void FixedUpdate()
    {
        santaRigidbody.velocity = new Vector2(isSantaDie ? 0 : runSpeed, santaRigidbody.velocity.y);

        // The jump is over once he stands on the ground again.
        if (santaAnimator.GetBool("santaJump") && santaRigidbody.velocity.y <= 0 && IsGrounded())
        {
            santaAnimator.SetBool("santaJump", false);
        }
    }

    /**
     * Is Santa on the ground: a line cast just below him meets the "Ground" layer
     * 
     * @return bool
     */
    private bool IsGrounded()
    {
        Vector3 groundCheckPos = transform.position;
        groundCheckPos.y -= santaSize + 0.1f;
        return Physics2D.Linecast(transform.position, groundCheckPos, 1 << LayerMask.NameToLayer("Ground"));
    }

    /**
     * On jump buton press: a jump from the ground, or one back flip while in the air
     * 
     * 
     */
    public void OnJumpButtonClick()
    {
        if (isSantaDie)
        {
            return;
        }
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        if (IsGrounded())
        {
            santaRigidbody.velocity = new Vector2(santaRigidbody.velocity.x, jumpSpeed);
            santaAnimator.SetBool("santaJump", true);
            isBackFlip = false;
        }
        else if (!isBackFlip)
        {
            isBackFlip = true;
            ScoreManagerScript.Instance.BackFlip++;
        }
    }

    /**
     * On attack buton press: the next enemy met within half a second is killed
     * 
     * 
     */
    public void OnAttackButtonClick()
    {
        if (isSantaDie)
        {
            return;
        }
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_BUTTON_CLICK);
        IsKillEnemy = true;
        AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_ATTACK);
        Invoke("StopAttack", 0.5f);
    }

    private void StopAttack()
    {
        IsKillEnemy = false;
    }

    public void PlaySantaDieWithEnemyAnimation()
    {
        santaAnimator.SetBool("santaDieWithEnemy", true);
    }

    public void PlaySantaDieAnimation()
    {
        santaAnimator.SetBool("santaDie", true);
    }

    public void ResetSantaAnimation()
    {
        santaAnimator.SetBool("santaDieWithEnemy", false);
        santaAnimator.SetBool("santaDie", false);
        santaAnimator.SetBool("santaJump", false);
    }

    public void PlayCollideWithRockParticle(Vector3 position)
    {
        collideWithRockParticle.transform.position = position;
        collideWithRockParticle.Play();
    }

    /**
     * Back to the start for a new run
     * 
     * 
     */
    public void ResetPlayer()
    {
        transform.position = startPosition;
        santaRigidbody.velocity = new Vector2(0, 0);
        ResetSantaAnimation();
        IsSantaDie = false;
        IsKillEnemy = false;
        SavePlayerCounter = 0;
        // A death turned the counter off and ResetScoreStatistics leaves it as it was.
        ScoreManagerScript.Instance.IsStartDistanceCounter = true;
    }

    /**
     * Revive: Santa runs on from where he fell
     * 
     * 
     */
    public void SavePlayer()
    {
        SavePlayerCounter++;
        IsSantaDie = false;
        ScoreManagerScript.Instance.IsStartDistanceCounter = true;
    }

    public Vector3 PlayerPosition
    {
        get
        {
            return transform.position;
        }
    }

    public bool IsSantaDie
    {
        get
        {
            return isSantaDie;
        }
        set
        {
            isSantaDie = value;
        }
    }

    public bool IsKillEnemy
    {
        get
        {
            return isKillEnemy;
        }
        set
        {
            isKillEnemy = value;
        }
    }

    public int SavePlayerCounter
    {
        get
        {
            return savePlayerCounter;
        }
        set
        {
            savePlayerCounter = value;
        }
    }
}
