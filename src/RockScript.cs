/*
 * When a collider whose root is tagged Player hits this rock while its DiverScript has
 * readyForTrick set, the rock's collider becomes solid, time slows, the diver's Animator and
 * Rigidbody are removed, and GameManager.hitRocks is set.
 */
using UnityEngine;

public class RockScript : MonoBehaviour
{
    public ControlManager controlManager;
    public GameManager gameManager;

    void OnCollisionEnter(Collision col)
    {
        if (col.transform.root.CompareTag("Player") && col.transform.root.GetComponent<DiverScript>().readyForTrick == true)
        {
            transform.GetComponent<MeshCollider>().isTrigger = false;
            Time.timeScale = 0.8f;
            col.transform.root.GetComponent<Animator>().enabled = false;
            // Destroy takes effect at the end of the frame, so the diver keeps its Rigidbody for
            // the rest of this frame.
            Destroy(col.transform.root.GetComponent<Rigidbody>());
            gameManager.hitRocks = true;
        }
    }
}
