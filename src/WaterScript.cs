/*
 * Handles the diver entering the water trigger. The first tagged collider to arrive spawns a
 * splash prefab at the surface, plays the splash clip, slows time, calls GameManager.FinishDive
 * and records that collider's tag as firstHitPoint. Every tagged entry also sets the flag for its
 * body-part tag, so after a dive the flags show each part that touched the water.
 */
using UnityEngine;

public class WaterScript : MonoBehaviour
{
    public GameManager gameManager;
    private GameObject waterClone;
    public GameObject waterPrefab;
    public Transform splashRotator;

    public AudioSource mainAudio;
    public AudioClip splash1;

    public bool hitWater;
    public bool frontHead;
    public bool backHead;
    public bool stomache;
    public bool back;
    public bool frontFeet;
    public bool backFeet;

    /// <summary>
    /// hitWater is not reset here, so it keeps its inspector value.
    /// </summary>
    void Start()
    {
        frontHead = false;
        backHead = false;
        stomache = false;
        back = false;
        frontFeet = false;
        backFeet = false;
    }

    void OnTriggerEnter(Collider col)
    {
        // Untagged colliders are skipped entirely, so only tagged parts can start the splash or
        // set a flag.
        if(!col.transform.CompareTag("Untagged"))
        { 
            if (hitWater == false)
            {
                Vector3 pos = col.transform.position;
                // The splash keeps the collider's x and z but is placed at a fixed height of 0.37.
                pos.y = 0.37f;
                waterClone = Instantiate(waterPrefab, pos, splashRotator.rotation);
                mainAudio.PlayOneShot(splash1, 0.8f);
                Time.timeScale = 0.8f;
                hitWater = true;
                // FinishDive runs before firstHitPoint is assigned, so during that call it still
                // sees the earlier value.
                gameManager.FinishDive();

                gameManager.firstHitPoint = col.transform.tag;
            }

            
            // A tag outside these six sets no flag but can still start the splash.
            if(col.transform.gameObject.CompareTag("FrontHead"))
            {
                frontHead = true;
            }

            if (col.transform.gameObject.CompareTag("BackHead"))
            {
                backHead = true;
            }

            if(col.transform.gameObject.CompareTag("Back"))
            {
                back = true;
            }

            if(col.transform.gameObject.CompareTag("Stomache"))
            {
               stomache = true;
            }

            if(col.transform.gameObject.CompareTag("FrontFeet"))
            {
               frontFeet = true;
            }

            if(col.transform.gameObject.CompareTag("BackFeet"))
            {
               backFeet = true;
            }
            

        }
    }
}
