/*
 * A collectible coin that, when the player's body touches it, adds one to the coin count, plays
 * the coin sound and flies to a screen corner before hiding or destroying itself. OnEnable puts
 * the coin back at the position and renderer state saved on its first enable, so a hidden coin
 * reappears at its spot when re-enabled. The trigger handler starts the AnimateCoin coroutine.
 * AnimateCoin gets the corner's world point from GetCameraPositionVector and moves the coin there
 * over the given time.
 */
using System.Collections;
using UnityEngine;

public class CoinScript : MonoBehaviour
{
    public enum CameraPosition
    {
        TOP_CENTER,
        BOTTOM_CENTER,
        LEFT_CENTER,
        RIGHT_CENTER,
        TOP_LEFT,
        TOP_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_RIGHT,
        SCREEN_CENTER
    }

    private SpriteRenderer sp;
    private Animator coinAnimator;
    /// <summary>
    /// Vector3.zero doubles as the "not yet cached" marker for OnEnable.
    /// </summary>
    private Vector3 defaultPos = Vector3.zero;  // default position

    // Use this for initialization
    void Start ()
    {		
	}

    private void OnEnable()
    {
        // If the coin sits exactly at local zero, this stays true and the same values are simply
        // cached again on every enable.
        if (defaultPos == Vector3.zero)
        {
            defaultPos = gameObject.transform.localPosition;
            sp = GetComponent<SpriteRenderer>();
            coinAnimator = GetComponent<Animator>();
        }

        // AnimateCoin left a collected coin at the screen corner with its renderer off; this
        // undoes both.
        transform.localPosition = defaultPos;
        sp.enabled = true;  // active the coin Renderer
        coinAnimator.SetBool("isCollect", false);
    }

    void Update ()
    {
    }

    void OnTriggerEnter2D(Collider2D collisionInfo)
    {
        if (collisionInfo.gameObject.CompareTag(ConstantsAndTags.PLAYER_BODY_TAG))
        {
            // The Animator must define an "isCollect" bool; OnEnable sets it back to false.
            coinAnimator.SetBool("isCollect", true);
            // Flies to the coin counter at the top left and hides until its platform comes back.
            StartCoroutine(AnimateCoin(gameObject, CameraPosition.TOP_LEFT, 0.5f, true));

            ScoreManagerScript.Instance.Coin++;
            AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_COIN);
        }
    }

    // Returns camera coordinates..
    public Vector3 GetCameraPositionVector(CameraPosition camPos, float zPos)
    {
        // Each of the nine members has its own branch, so this stays zero only for an out-of-range
        // value. ScreenToWorldPoint reads zPos as the distance in front of the camera.
        // Screen.width / 2 is integer division, so a 1081-pixel width gives 540.
        Vector3 posVector = Vector3.zero;

        if (camPos == CameraPosition.TOP_CENTER)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height, zPos));
        else if (camPos == CameraPosition.TOP_LEFT)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, zPos));
        else if (camPos == CameraPosition.TOP_RIGHT)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, zPos));
        else if (camPos == CameraPosition.BOTTOM_CENTER)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, 0, zPos));
        else if (camPos == CameraPosition.BOTTOM_LEFT)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, zPos));
        else if (camPos == CameraPosition.BOTTOM_RIGHT)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, zPos));
        else if (camPos == CameraPosition.LEFT_CENTER)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height / 2, zPos));
        else if (camPos == CameraPosition.RIGHT_CENTER)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2, zPos));
        else if (camPos == CameraPosition.SCREEN_CENTER)
            posVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, zPos));

        return posVector;
    }

    // Coin Collect Animation
    IEnumerator AnimateCoin(GameObject gameObj, CameraPosition cameraPosition, float reachTime, bool isRecycle)
    {
        Vector3 currentObjectPosision = gameObj.transform.position;
        Vector3 targetObjectPosition = GetCameraPositionVector(cameraPosition, gameObj.transform.position.z);

        float i = 0.0f;
        // i runs from 0 to 1. With reachTime 0.5 the rate is 2, so at 60 frames per second i grows
        // by about 0.033 a frame and the flight lasts about 30 frames.
        float rate = 1.0f / reachTime;

        while (i < 1.0)
        {
            i += Time.deltaTime * rate;
            // Vector3.Slerp clamps i to 1, so the overshoot on the last frame lands on the target.
            // The path arcs around the world origin rather than running straight.
            gameObj.transform.position = Vector3.Slerp(currentObjectPosision, targetObjectPosition, i);
            yield return 0;
        }

        // One extra frame at the target before the coin is hidden or destroyed.
        yield return 0;

        // When isRecycle is true only hide the coin, otherwise destroy it
        if (isRecycle)
        {
            sp.enabled = false;
        }
        else
        {
            Destroy(gameObj);
        }
    }
}
