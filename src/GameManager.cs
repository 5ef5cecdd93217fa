using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour
{
    public bool hitRocks;
    public string firstHitPoint;

    // Waits out TitleManager.Play's round panel (3 s delay, 0.6 s tween).
    public IEnumerator GameStart()
    {
        yield return new WaitForSeconds(3.6f);
        hitRocks = false;
        firstHitPoint = "";
        Time.timeScale = 1f;
    }

    // WaterScript records firstHitPoint just after this call, so the dive ends a second later.
    public void FinishDive()
    {
        Invoke("EndDive", 1f);
    }

    void EndDive()
    {
        Time.timeScale = 1f;
        Debug.Log("First hit point: " + firstHitPoint);
    }
}
