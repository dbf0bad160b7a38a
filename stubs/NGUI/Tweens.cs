// Stand-in for NGUI's tweens: each moves its value from `from` to `to` over `duration` on the engine's
// clock, once, looping or ping-pong, and fires onFinished at the end of a once-tween.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Style { Once, Loop, PingPong }
    public Style style = Style.Once;
    public float duration = 1f;
    public float delay;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    float __start;
    bool __forward = true;

    protected abstract void OnUpdate(float factor);

    public void ResetToBeginning() { __start = Time.time; OnUpdate(__forward ? 0 : 1); }
    /// <summary>
    /// NGUI's PlayForward and PlayReverse continue from the current point; here both restart from
    /// an end through ResetToBeginning.
    /// </summary>
    public void PlayForward() { __forward = true; enabled = true; ResetToBeginning(); }
    public void PlayReverse() { __forward = false; enabled = true; ResetToBeginning(); }

    void Update()
    {
        float t = Time.time - __start - delay;
        if (t < 0) return;
        float f = duration > 0 ? t / duration : 1;
        if (style == Style.Loop) f = f % 1f;
        else if (style == Style.PingPong) { f = f % 2f; if (f > 1) f = 2 - f; }
        else f = Mathf.Clamp01(f);
        OnUpdate(__forward ? f : 1 - f);
        if (style == Style.Once && t >= duration)
        {
            enabled = false;
            EventDelegate.Execute(onFinished);
        }
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T tw = go.GetComponent<T>();
        if (tw == null) tw = go.AddComponent<T>();
        tw.style = Style.Once;
        tw.duration = duration;
        tw.delay = 0;
        tw.__forward = true;
        tw.__start = Time.time;
        tw.enabled = true;
        return tw;
    }

    /// <summary>
    /// NGUI's Begin lands a zero-length tween at once even with a delay; here a delay makes it wait
    /// and land in Update.
    /// </summary>
    protected void finishAtOnce()
    {
        // a tween of no time lands at once
        if (duration > 0 || delay > 0) return;
        OnUpdate(1);
        enabled = false;
        EventDelegate.Execute(onFinished);
    }
}

public class TweenAlpha : UITweener
{
    public float from = 1f, to = 1f;
    UIRect rect { get { return GetComponent<UIRect>(); } }
    protected override void OnUpdate(float f) { UIRect r = rect; if (r != null) r.alpha = from + (to - from) * f; }
    public static TweenAlpha Begin(GameObject go, float duration, float alpha, float delay = 0f)
    {
        TweenAlpha tw = Begin<TweenAlpha>(go, duration);
        UIRect r = tw.rect;
        tw.from = r != null ? r.alpha : 1f;
        tw.to = alpha;
        tw.delay = delay;
        tw.finishAtOnce();
        return tw;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localPosition = from + (to - from) * f; }
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tw = Begin<TweenPosition>(go, duration);
        tw.from = go.transform.localPosition;
        tw.to = pos;
        tw.finishAtOnce();
        return tw;
    }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f) { transform.localScale = from + (to - from) * f; }
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tw = Begin<TweenScale>(go, duration);
        tw.from = go.transform.localScale;
        tw.to = scale;
        tw.finishAtOnce();
        return tw;
    }
}

public class TweenFill : UITweener
{
    public float from = 1f, to = 1f;
    protected override void OnUpdate(float f) { UIBasicSprite s = GetComponent<UIBasicSprite>(); if (s != null) s.fillAmount = from + (to - from) * f; }
    public static TweenFill Begin(GameObject go, float duration, float fill)
    {
        TweenFill tw = Begin<TweenFill>(go, duration);
        UIBasicSprite s = go.GetComponent<UIBasicSprite>();
        tw.from = s != null ? s.fillAmount : 1f;
        tw.to = fill;
        tw.finishAtOnce();
        return tw;
    }
}
