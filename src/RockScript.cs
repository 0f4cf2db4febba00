/*
 * Shows one randomly chosen coin-bunch child each time the rock is enabled, and ends the run when
 * the skateboard touches it.
 */
using System.Collections.Generic;
using UnityEngine;

public class RockScript : MonoBehaviour
{

    List<GameObject> coinBunches;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // Children are gathered once, on first enable; gathering again would miss the bunches
        // hidden last time, since GetComponentsInChildren skips inactive objects by default.
        if (coinBunches == null)
        {
            coinBunches = new List<GameObject>();
            Transform[] children = GetComponentsInChildren<Transform>();
            for (int i = 0; i < children.Length; i++)
            {
                if (children[i].gameObject.CompareTag(ConstantsAndTags.COIN_BUNCH_TAG))
                {
                    coinBunches.Add(children[i].gameObject);
                }
            }

        }

        // The upper bound is exclusive: with three bunches the index is 0, 1 or 2; with none,
        // nothing is shown.
        int coinBunchIndex = Random.Range(0, coinBunches.Count);
        for (int i = 0; i < coinBunches.Count; i++)
        {
            if (coinBunchIndex == i)
            {
                coinBunches[i].SetActive(true);
            }
            else
            {
                coinBunches[i].SetActive(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collisionInfo)
    {
        if (collisionInfo.CompareTag(ConstantsAndTags.SKATE_BOARD_TAG))
        {
            // The hit particle appears 15 units left of the skateboard; the death then stops
            // distance counting and opens the save-me panel.
            CharacterScript.Instance.PlayCollideWithRockParticle(collisionInfo.transform.position - new Vector3(15f, 0f, 0f));
            CharacterScript.Instance.PlaySantaDieAnimation();

            CharacterScript.Instance.IsSantaDie = true;

            UIManagerScript.Instance.IsEnableSaveMePanel = true;
            ScoreManagerScript.Instance.IsStartDistanceCounter = false;

            AudioManager.Instance.PlayAudioClip(ConstantsAndTags.SOUND_SANTA_DIE_HEAD_ROCK);
        }
    }
}
