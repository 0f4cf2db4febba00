/*
 * A ground enemy that runs left toward the player once started, and tilts to follow its flight
 * while airborne. Update sets isStart from the player's horizontal position and gap. FixedUpdate
 * moves the enemy while isStart holds and the player is alive. OnTriggerEnter2D settles a touch
 * with the player's body as either the enemy's death or the player's. OnEnable caches components
 * on the first enable and then calls ResetEnemy, which restores the saved pose and animator flags
 * so the same object can be reused.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    private Rigidbody2D enemyRigidbody;
    private Animator enemyAnimator;

    private bool isGrounded = true;
    private bool isStart = true;

    private float enemySpeed=100;
    private float distanceToDetectPlayer = 10;

    private Vector3 resetToPos = Vector3.zero;  // default position
    private Vector3 groundCheckPos;
    private Vector3 playerPosition;
    private Vector3 enemyPosition;
    private Vector3 fixAngleStart;
    private Vector3 fixAngleEnd;
    private Quaternion resetToRotate;
    private float enemySize;
    private float defaultGravity;
    private bool isDetectCollision=true;
    private Animator enemyEnemator;

    // Use this for initialization
    void Start ()
    {
		
	}
    // Update is called once per frame
    void Update()
    {
        #region Handle start animation on player distance
        // y and z are zeroed on both points, so only x is compared and the distance below is the
        // horizontal gap.
        playerPosition = CharacterScript.Instance.PlayerPosition;
        playerPosition.z = 0;
        playerPosition.y = 0;
        enemyPosition= transform.position;
        enemyPosition.y = 0;
        enemyPosition.z = 0;
        // A player at x 2 and an enemy at x 15 skip this stop, and the 13-unit gap then starts the
        // enemy below.
        if (playerPosition.x >= enemyPosition.x)
        {
            isStart = false;
            enemyRigidbody.velocity = new Vector2(0, 0);
        }

        // Both checks run every frame. An enemy the player has passed by 10 or more is stopped and
        // then restarted within the same frame.
        if (!isStart && Vector3.Distance(playerPosition, enemyPosition) >= distanceToDetectPlayer)
            isStart = true;
        #endregion
       
    }
    private void OnEnable()
    {

        if (resetToPos == Vector3.zero)
        {
            resetToPos = transform.localPosition;
            resetToRotate = transform.localRotation;

            enemyAnimator = GetComponent<Animator>();
            enemyRigidbody = GetComponent<Rigidbody2D>();
            enemySize = GetComponent<SpriteRenderer>().bounds.extents.y;
            defaultGravity = enemyRigidbody.gravityScale;

        }

        //to reset the enemy
        ResetEnemy();

    }
    void FixedUpdate ()
    {
        if (isStart && !CharacterScript.Instance.IsSantaDie)
        {
            groundCheckPos = transform.position;
            // The line reaches 0.6 units below the sprite's bottom edge; with a half-height of 0.5
            // it is 1.1 units long.
            groundCheckPos.y -= enemySize + 0.6f;
            playerPosition = groundCheckPos;
            // Only colliders on the layer named Ground count. This result replaces whatever the
            // collision callbacks set.
            isGrounded = Physics2D.Linecast(transform.position, groundCheckPos, 1 << LayerMask.NameToLayer("Ground"));

            if (isGrounded)
            {
                // Velocity follows the enemy's own left axis, so after a tilt it runs along that
                // angle at 100 units per second.
                enemyRigidbody.velocity = transform.right * -enemySpeed;
                enemyRigidbody.drag = 10;
                enemyRigidbody.gravityScale = 10;
            }
            else
            {
                #region FixJumpAngle
                enemyRigidbody.drag = 0;
                enemyRigidbody.gravityScale = 20;

                // Get the speed vector
                Vector2 speedVec = enemyRigidbody.velocity;
                // this will rotate the 2D object based on its gravity in the Y plane
                var direction = Mathf.Atan2(speedVec.y, speedVec.x) * Mathf.Rad2Deg;
                // This is the angle of the current velocity; falling straight down gives -90
                // degrees.
                var rotationQ = Quaternion.AngleAxis(direction, Vector3.forward);
                // apply the rotation to the object
                transform.rotation = Quaternion.RotateTowards(transform.rotation, rotationQ, enemyRigidbody.gravityScale * Time.deltaTime);
                // Cast the ray upwards
                var hit = Physics2D.Raycast(transform.position, Vector3.up, Mathf.Infinity, 1 << LayerMask.NameToLayer("Ground"));
                // rotate the object according to the plane is pointing upwards; with no hit it keeps
                // the jump angle
                transform.rotation = Quaternion.FromToRotation(transform.up, hit.normal) * transform.rotation;
                #endregion
            }
        }
    }
    // Detect Collision With Santa
    void OnTriggerEnter2D(Collider2D collisionInfo)
    {
        if (collisionInfo.gameObject.CompareTag(ConstantsAndTags.PLAYER_BODY_TAG) && isStart && isDetectCollision)
        {
            isStart = false;
            isDetectCollision = false;
            // The kill flag is consumed here, so each flag accounts for a single enemy.
            if (CharacterScript.Instance.IsKillEnemy)
            {
                CharacterScript.Instance.IsKillEnemy = false;
                // Death animation speed scales with current velocity, 1 at full run speed.
                enemyAnimator.speed = enemyRigidbody.velocity.magnitude / enemySpeed;
                enemyAnimator.SetBool("enemyDeath", true);
                enemyAnimator.SetBool("enemyRun", false);
               
                // The object stays active. DisableEnemy only hides the sprite, and ResetEnemy
                // shows it again.
                Invoke("DisableEnemy",0.5f);
                ScoreManagerScript.Instance.KillEnemy++; //Kill an enemy

                AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_ENEMY_DIE);

            }
            else if (!CharacterScript.Instance.santaAnimator.GetBool("santaJump"))
            {
                enemyRigidbody.velocity = new Vector2(0, 0);
                // The enemy is made kinematic so physics stops moving it while the player's death
                // plays; ResetEnemy turns physics back on.
                enemyRigidbody.isKinematic = true;
                //animation for enemy 
                enemyAnimator.SetBool("enemyIdle", true);
                enemyAnimator.SetBool("enemyRun", false);
                //animation for santa
                CharacterScript.Instance.PlaySantaDieWithEnemyAnimation();//play animation
                CharacterScript.Instance.IsSantaDie = true;                      //Game Over
                UIManagerScript.Instance.IsEnableSaveMePanel = true;           //for enable save me panel
                ScoreManagerScript.Instance.IsStartDistanceCounter = false;     //stop the distance counter

                AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_SANTA_DIE_WITH_ENEMY);
            }
        }
    }
    // To Detect Colliosion Enemy With Plateform
    void OnCollisionStay2D(Collision2D collisionInfo)
    {
        // isGrounded set here is overwritten by the linecast in FixedUpdate while the enemy is
        // running.
        if (collisionInfo.gameObject.CompareTag(ConstantsAndTags.PLATEFORM_TAG))
        {
            isGrounded = true;

        }
    }

    // Changes the jumping bool when I hit an object
    void OnCollisionExit2D(Collision2D collisionInfo)
    {

        if (collisionInfo.gameObject.CompareTag(ConstantsAndTags.PLATEFORM_TAG))
        {
            isGrounded = false;
        }

    }


    // to resetEnemy
    public void ResetEnemy()
    {
        // ResetEnemy needs the components cached by OnEnable. The animator speed returns to 1
        // after the kill branch scaled it.
        enemyAnimator.speed = 1;
        GetComponent<SpriteRenderer>().enabled = true; // DisableEnemy hid it when it was killed
        enemyAnimator.SetBool("enemyRun", true);
        enemyAnimator.SetBool("enemyDeath", false);
        enemyAnimator.SetBool("enemyIdle", false);
        // isStart is left false so that Update's distance check decides when the enemy starts
        // again.
        isStart = false;
        isDetectCollision = true;

        enemyRigidbody.velocity = new Vector2(0, 0);
        enemyRigidbody.isKinematic = false;
        enemyRigidbody.fixedAngle = false;

        gameObject.transform.localPosition = resetToPos;
        gameObject.transform.localRotation = resetToRotate;
    }
    private void DisableEnemy()
    {
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
}
