// Stand-in for the EZ GUI plug-in: tween animations (EZAnimation, AnimateScale, AnimatePosition) run by
// EZAnimator. A tween moves a transform value from its start to its end over its duration, frame by frame,
// sets the end value, then calls its completion delegate.
using System.Collections.Generic;
using UnityEngine;

public abstract class EZAnimation
{
    public enum ANIM_MODE { FromTo, To, By }
    public delegate float Interpolator(float time, float start, float delta, float duration);
    public delegate void CompletionDelegate(EZAnimation anim);

    public static float linear(float time, float start, float delta, float duration) { return start + delta * time / duration; }
    public static float elasticOut(float time, float start, float delta, float duration)
    {
        float t = time / duration, period = duration * 0.3f;
        if (t <= 0f) return start;
        if (t >= 1f) return start + delta;
        return start + delta + delta * Mathf.Pow(2f, -10f * t) * Mathf.Sin((t * duration - period / 4f) * 2f * Mathf.PI / period);
    }

    internal GameObject subject;
    Vector3 from, to;
    Interpolator interpolator;
    float duration, delay, elapsed;
    bool started;
    CompletionDelegate startDelegate, endDelegate;

    protected abstract Vector3 Value { get; set; }

    /// <summary>FromTo starts at begin, To and By at the current value; By ends at start + dest, the others at dest.</summary>
    protected void Begin(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float wait, CompletionDelegate startDel, CompletionDelegate del)
    {
        subject = sub;
        from = mode == ANIM_MODE.FromTo ? begin : Value;
        to = mode == ANIM_MODE.By ? from + dest : dest;
        interpolator = interp;
        duration = dur; delay = wait;
        startDelegate = startDel; endDelegate = del;
        EZAnimator.instance.Add(this);
    }

    /// <summary>Advances by dt seconds; true once finished (or once the subject is gone).</summary>
    internal bool Step(float dt)
    {
        if (subject == null) return true;
        elapsed += dt;
        if (elapsed < delay) return false;
        if (!started) { started = true; if (startDelegate != null) startDelegate(this); }
        float t = elapsed - delay;
        if (t >= duration)
        {
            Value = to;
            if (endDelegate != null) endDelegate(this);
            return true;
        }
        Vector3 d = to - from;
        Value = new Vector3(interpolator(t, from.x, d.x, duration), interpolator(t, from.y, d.y, duration), interpolator(t, from.z, d.z, duration));
        return false;
    }
}

public class AnimateScale : EZAnimation
{
    protected override Vector3 Value { get { return subject.transform.localScale; } set { subject.transform.localScale = value; } }

    public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur)
    {
        return Do(sub, mode, begin, dest, interp, dur, 0f, null, null);
    }
    public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
    {
        return Do(sub, mode, sub.transform.localScale, dest, interp, dur, delay, startDel, del);
    }
    public static AnimateScale Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
    {
        AnimateScale a = new AnimateScale();
        a.Begin(sub, mode, begin, dest, interp, dur, delay, startDel, del);
        return a;
    }
}

public class AnimatePosition : EZAnimation
{
    protected override Vector3 Value { get { return subject.transform.localPosition; } set { subject.transform.localPosition = value; } }

    public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
    {
        AnimatePosition a = new AnimatePosition();
        a.Begin(sub, mode, sub.transform.localPosition, dest, interp, dur, delay, startDel, del);
        return a;
    }
}

/// <summary>Runs the tweens, one step per frame; made (and kept across scenes) on first use.</summary>
public class EZAnimator : MonoBehaviour
{
    static EZAnimator s_instance;
    List<EZAnimation> running = new List<EZAnimation>();

    public static EZAnimator instance
    {
        get
        {
            if (s_instance == null)
            {
                GameObject go = new GameObject("EZAnimator");
                DontDestroyOnLoad(go);
                s_instance = go.AddComponent<EZAnimator>();
            }
            return s_instance;
        }
    }

    /// <summary>A new tween replaces one of the same kind already running on the same object.</summary>
    internal void Add(EZAnimation anim)
    {
        running.RemoveAll(a => a.subject == anim.subject && a.GetType() == anim.GetType());
        running.Add(anim);
    }
    public void Stop(GameObject obj) { running.RemoveAll(a => a.subject == obj); }

    void Update()
    {
        foreach (EZAnimation a in running.ToArray())
            if (running.Contains(a) && a.Step(Time.deltaTime)) running.Remove(a);
    }
}
