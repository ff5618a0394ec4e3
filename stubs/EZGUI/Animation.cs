// Stand-in for the EZ GUI plug-in: tween animations (EZAnimation, AnimateScale, AnimatePosition, AnimateRotation)
// run by EZAnimator, and the transitions of panels (EZTransition, AnimParams). A tween moves a transform value from
// its start to its end over its duration, frame by frame, sets the end value, then calls its completion delegate.
using System.Collections.Generic;
using UnityEngine;

public abstract class EZAnimation
{
    public enum ANIM_MODE { FromTo, To, By, From }
    public enum EASING_TYPE { Linear }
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

    internal static Interpolator GetInterpolator(EASING_TYPE type) { return linear; }

    /// <summary>
    /// FromTo runs from begin to dest, To from the current value to dest, By from the current value to it plus dest,
    /// From from dest to the current value.
    /// </summary>
    protected void Begin(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float wait, CompletionDelegate startDel, CompletionDelegate del)
    {
        subject = sub;
        from = mode == ANIM_MODE.FromTo ? begin : mode == ANIM_MODE.From ? dest : Value;
        to = mode == ANIM_MODE.By ? from + dest : mode == ANIM_MODE.From ? Value : dest;
        interpolator = interp;
        duration = dur; delay = wait;
        startDelegate = startDel; endDelegate = del;
        EZAnimator.instance.Add(this);
    }

    /// <summary>Stops the tween where it is, without calling its completion delegate.</summary>
    public void Stop() { EZAnimator.instance.Remove(this); }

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
        return Do(sub, mode, sub.transform.localPosition, dest, interp, dur, delay, startDel, del);
    }
    public static AnimatePosition Do(GameObject sub, ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float dur, float delay, CompletionDelegate startDel, CompletionDelegate del)
    {
        AnimatePosition a = new AnimatePosition();
        a.Begin(sub, mode, begin, dest, interp, dur, delay, startDel, del);
        return a;
    }
}

/// <summary>Turns a transform: the values are its Euler angles in degrees.</summary>
public class AnimateRotation : EZAnimation
{
    protected override Vector3 Value { get { return subject.transform.localEulerAngles; } set { subject.transform.localEulerAngles = value; } }

    public static AnimateRotation Do(GameObject sub, ANIM_MODE mode, Vector3 dest, Interpolator interp, float dur)
    {
        AnimateRotation a = new AnimateRotation();
        a.Begin(sub, mode, sub.transform.localEulerAngles, dest, interp, dur, 0f, null, null);
        return a;
    }
}

/// <summary>A panel's move during a transition; unlike AnimatePosition, it does not replace other tweens.</summary>
class AnimateTransition : AnimatePosition
{
    /// <summary>FromTo moves from vec to vec2, From from vec to where the panel is, To to vec, By by vec.</summary>
    internal static AnimateTransition Do(GameObject sub, AnimParams p, CompletionDelegate del)
    {
        AnimateTransition a = new AnimateTransition();
        a.Begin(sub, p.mode, p.vec, p.mode == ANIM_MODE.FromTo ? p.vec2 : p.vec, GetInterpolator(p.easing), p.duration, 0f, null, del);
        return a;
    }
}

/// <summary>One animation of a transition. By default it moves the panel by nothing, at once (on the next frame).</summary>
public class AnimParams
{
    public EZAnimation.ANIM_MODE mode = EZAnimation.ANIM_MODE.By;
    public EZAnimation.EASING_TYPE easing = EZAnimation.EASING_TYPE.Linear;
    public Vector3 vec, vec2;
    public float duration;
}

/// <summary>The animations that run together while a panel is brought in or dismissed.</summary>
public class EZTransition
{
    public AnimParams[] animParams = { new AnimParams() };
    List<EZAnimation> running = new List<EZAnimation>();

    /// <summary>Runs every animation on the subject; once the last has ended, calls done.</summary>
    internal void Start(GameObject subject, System.Action done)
    {
        Stop();
        if (animParams.Length == 0) { done(); return; }
        foreach (AnimParams p in animParams)
            running.Add(AnimateTransition.Do(subject, p, a => { running.Remove(a); if (running.Count == 0) done(); }));
    }
    internal void Stop()
    {
        foreach (EZAnimation a in running) a.Stop();
        running.Clear();
    }
}

/// <summary>A panel's transitions: bring in forwards, bring in backwards, dismiss forwards, dismiss backwards.</summary>
public class EZTransitionList
{
    public EZTransition[] list = { new EZTransition(), new EZTransition(), new EZTransition(), new EZTransition() };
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

    /// <summary>A new tween replaces one of the same kind already running on the same object (a panel's transition replaces none).</summary>
    internal void Add(EZAnimation anim)
    {
        if (!(anim is AnimateTransition)) running.RemoveAll(a => a.subject == anim.subject && a.GetType() == anim.GetType());
        running.Add(anim);
    }
    internal void Remove(EZAnimation anim) { running.Remove(anim); }
    public void Stop(GameObject obj) { running.RemoveAll(a => a.subject == obj); }

    void Update()
    {
        foreach (EZAnimation a in running.ToArray())
            if (running.Contains(a) && a.Step(Time.deltaTime)) running.Remove(a);
    }
}
