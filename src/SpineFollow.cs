/*
 * Moves this object up and down, aimSpeed per frame, between the position it has 0.2 seconds after
 * Start and a point 2 units below. While controlManager.jump is false, the current depth below the
 * top is written into the ControlManager's jump and distance multipliers. Start finds the
 * ControlManager by object name, replacing any inspector value.
 */
using UnityEngine;

public class SpineFollow : MonoBehaviour
{
    public Vector3 startPos;
    public Vector3 endPos;
    public GameObject player;
    public ControlManager controlManager;
    public bool moveDown;
    public float aimSpeed;
    public float height;
    public float distance;

    void Start()
    {
        controlManager = GameObject.Find("ControlManager").GetComponent<ControlManager>();
        moveDown = true;
        // Until this runs, startPos and endPos are both the zero vector, so the first frames
        // reverse against y = 0.
        Invoke("MoveToPosition", 0.2f);
    }

    void MoveToPosition()
    {
        startPos = transform.position;
        endPos = startPos;
        endPos.y -= 2f;
    }

    void Update()
    {
        Vector3 pos = transform.position;

        if (moveDown == true)
        {
            pos.y -= aimSpeed;
        }
        else if (moveDown == false)
        {
            pos.y += aimSpeed;
        }

        transform.position = pos;

        // Because the checks come after the move, the object can overshoot a bound by up to one
        // aimSpeed step before it turns.
        if (transform.position.y < endPos.y)
        {
            moveDown = false;
        }
        else if (transform.position.y > startPos.y)
        {
            moveDown = true;
        }

        if(controlManager.jump == false)
        {
            // Example: startPos.y 5 and current y 4.5 give distance 0.5 and height 1.5; height
            // falls from 2 at the top to 0 at the bottom.
            height = 2f - (startPos.y - transform.position.y);
            distance = startPos.y - transform.position.y;
            controlManager.jumpMultiplier = height;
            controlManager.distanceMultiplier = distance;
        }
    }
}
