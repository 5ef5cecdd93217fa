/*
 * Animates the title screen with LeanTween. Start first moves every panel off-screen or turns it
 * edge-on. It then brings back either the title group or, when the GameInProgress pref is nonzero,
 * the round and score panels. Play sends the title group away, starts GameManager.GameStart,
 * brings in the round and score panels, and stores GameInProgress as 1. Each tween is paired with
 * a PlayNavSound coroutine that plays a clip after a given delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class TitleManager : MonoBehaviour
{
    public RectTransform titleText;
    public RectTransform playBtn;
    public RectTransform serviceBtns;

    public RectTransform roundPanel;
    public RectTransform scorePanel;

    public AudioSource navAudio;
    public List<AudioClip> navSound;

    void Start()
    {
        // The tweens below turn or move each element back by the same amount, so these offsets and
        // those tween amounts must stay equal.
        roundPanel.RotateAround(roundPanel.position, Vector3.up, -180);
        scorePanel.anchoredPosition3D += new Vector3(0, -600, 0);

        titleText.RotateAround(titleText.position, Vector3.up, -180);
        playBtn.anchoredPosition3D += new Vector3(0, -1200, 0);
        serviceBtns.anchoredPosition3D += new Vector3(-1000, 0, 0);

        // GetInt returns 0 for a key that was never saved, so the first launch shows the title
        // group.
        if (PlayerPrefs.GetInt("GameInProgress") == 0)
        {
            LeanTween.rotateAround(titleText, Vector3.up, 180, 0.6f).setEase(LeanTweenType.easeOutElastic).setDelay(0.6f);
            StartCoroutine(PlayNavSound(0, 0.6f));

            LeanTween.moveY(playBtn, playBtn.anchoredPosition3D.y + 1200, 0.6f).setEase(LeanTweenType.easeOutBounce).setDelay(1.2f);
            StartCoroutine(PlayNavSound(1, 1.2f));

            LeanTween.moveX(serviceBtns, serviceBtns.anchoredPosition3D.x + 1000, 0.6f).setEase(LeanTweenType.easeOutBounce).setDelay(1.6f);
            StartCoroutine(PlayNavSound(2, 1.6f));
        }
        else
        {
            LeanTween.rotateAround(roundPanel, Vector3.up, 180, 0.6f).setEase(LeanTweenType.easeOutElastic).setDelay(1.0f);
            StartCoroutine(PlayNavSound(0, 0.6f));

            LeanTween.moveY(scorePanel, scorePanel.anchoredPosition3D.y + 600, 0.6f).setEase(LeanTweenType.easeOutBounce).setDelay(1.2f);
            StartCoroutine(PlayNavSound(1, 1.2f));

            // At 3 seconds the round panel slides 1000 units left, away from where its earlier
            // tweens brought it.
            LeanTween.moveX(roundPanel, roundPanel.anchoredPosition3D.x - 1000, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(3.0f);
            StartCoroutine(PlayNavSound(3, 3.0f));
        }

        
    }

    /// <summary>
    /// This runs after Start's title tweens, so each move here is measured from the restored
    /// positions.
    /// </summary>
    public void Play()
    {
        StartCoroutine(PlayNavSound(3, 0f));

        LeanTween.moveY(titleText, titleText.anchoredPosition3D.y + 1200, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(0);
        LeanTween.moveX(playBtn, playBtn.anchoredPosition3D.x + 1000, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(0);
        LeanTween.moveX(serviceBtns, serviceBtns.anchoredPosition3D.x - 1000, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(0);
        // The coroutine runs on this TitleManager, so it stops if this object is disabled or
        // destroyed.
        StartCoroutine(GameObject.Find("GameManager").GetComponent<GameManager>().GameStart());

        LeanTween.rotateAround(roundPanel, Vector3.up, 180, 0.6f).setEase(LeanTweenType.easeOutElastic).setDelay(1.0f);
        StartCoroutine(PlayNavSound(0, 1.0f));

        LeanTween.moveY(scorePanel, scorePanel.anchoredPosition3D.y + 600, 0.6f).setEase(LeanTweenType.easeOutBounce).setDelay(1.2f);
        StartCoroutine(PlayNavSound(1, 1.2f));

        LeanTween.moveX(roundPanel, roundPanel.anchoredPosition3D.x - 1000, 0.6f).setEase(LeanTweenType.easeOutSine).setDelay(3f);
        StartCoroutine(PlayNavSound(2, 3f));

        // With this value stored, the next Start skips the title group and shows the round and
        // score panels.
        PlayerPrefs.SetInt("GameInProgress", 1);
    }

    /// <summary>
    /// i indexes navSound, so an index past the end of the list throws when the delay ends.
    /// </summary>
    IEnumerator PlayNavSound(int i, float delay)
    {
        yield return new WaitForSeconds(delay);
        navAudio.PlayOneShot(navSound[i], 1.0f);
    }
}
