// A small working replacement for the LeanTween library, written from the scripts' calls: a hidden
// "~LeanTween" object moves the tweens a frame at a time in scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { easeOutSine, easeOutBounce, easeOutElastic }

public class LTDescr
{
    internal float time, delay, elapsed;
    internal LeanTweenType ease;
    internal Func<Action<float>> begin;
    internal Action<float> apply;

    public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
    public LTDescr setDelay(float delay) { this.delay = delay; return this; }
}

public class LeanTween : MonoBehaviour
{
    List<LTDescr> tweens = new();

    public static LTDescr rotateAround(RectTransform rect, Vector3 axis, float add, float time) =>
        Add(time, () => { var from = rect.rotation.eulerAngles; return p => rect.rotation.eulerAngles = from + axis * (add * p); });

    public static LTDescr moveX(RectTransform rect, float to, float time) =>
        Add(time, () => { float from = rect.anchoredPosition3D.x; return p => rect.anchoredPosition3D.x = from + (to - from) * p; });

    public static LTDescr moveY(RectTransform rect, float to, float time) =>
        Add(time, () => { float from = rect.anchoredPosition3D.y; return p => rect.anchoredPosition3D.y = from + (to - from) * p; });

    static LTDescr Add(float time, Func<Action<float>> begin)
    {
        var runner = GameObject.Find("~LeanTween")?.GetComponent<LeanTween>() ?? new GameObject("~LeanTween").AddComponent<LeanTween>();
        var tween = new LTDescr { time = time, begin = begin };
        runner.tweens.Add(tween);
        return tween;
    }

    // Each tween takes its start value once its delay is over, then lands exactly on its end.
    void Update()
    {
        foreach (var tween in tweens.ToArray())
        {
            tween.elapsed += Time.deltaTime;
            if (tween.elapsed < tween.delay)
                continue;
            tween.apply ??= tween.begin();
            float t = (tween.elapsed - tween.delay) / tween.time;
            tween.apply(t < 1 ? Ease(tween.ease, t) : 1);
            if (t >= 1)
                tweens.Remove(tween);
        }
    }

    // The standard Penner curves; the last is easeOutElastic.
    static float Ease(LeanTweenType ease, float t) => ease switch
    {
        LeanTweenType.easeOutSine => MathF.Sin(t * MathF.PI / 2),
        LeanTweenType.easeOutBounce => t < 1 / 2.75f ? 7.5625f * t * t
            : t < 2 / 2.75f ? 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f
            : t < 2.5f / 2.75f ? 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f
            : 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f,
        _ => MathF.Pow(2, -10 * t) * MathF.Sin((t - 0.075f) * 2 * MathF.PI / 0.3f) + 1
    };
}
