using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

/// <summary>
/// Base of the UGUI tweens. While enabled it waits out delay after a play starts, then moves
/// tweenFactor by deltaTime / duration toward the end of the play direction and samples it; at the
/// end it runs onFinished and disables itself.
/// </summary>
public abstract class UGUITweener : MonoBehaviour
{
    /* 字段 */

    /// <summary>
    /// Seconds a play takes from one end to the other; 0 jumps to the end.
    /// </summary>
    public float duration = 1f;

    /// <summary>
    /// Seconds waited after a play starts before the factor moves.
    /// </summary>
    public float delay = 0f;

    /// <summary>
    /// Where the tween stands, 0 at the start and 1 at the end.
    /// </summary>
    [Range(0f, 1f)]
    public float tweenFactor = 0f;

    /// <summary>
    /// Run once each time a play reaches its end.
    /// </summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    private Direction direction = Direction.Forward;

    /// <summary>
    /// Seconds of the delay waited since the play started.
    /// </summary>
    private float delayWaited = 0f;

    /* 方法 */

    void Update()
    {
        float deltaTime = Time.deltaTime;
        if (delayWaited < delay)
        {
            delayWaited += deltaTime;
            if (delayWaited < delay)
            {
                return;
            }
            // Only the part of this frame past the delay moves the factor.
            deltaTime = delayWaited - delay;
        }

        float step = duration > 0f ? deltaTime / duration : 1f;
        tweenFactor = Mathf.Clamp01(tweenFactor + step * (int)direction);
        bool isFinished = direction == Direction.Forward ? tweenFactor >= 1f : tweenFactor <= 0f;
        Sample(tweenFactor, isFinished);

        if (isFinished)
        {
            // Disabled first, so a callback may start the tween again.
            enabled = false;
            foreach (EventDelegate item in onFinished.ToArray())
            {
                item.Execute();
            }
        }
    }

    /// <summary>
    /// Plays toward 1 when forward, otherwise toward 0, from the current factor.
    /// </summary>
    public void Play(bool forward)
    {
        direction = forward ? Direction.Forward : Direction.Reverse;
        delayWaited = 0f;
        enabled = true;
    }

    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>
    /// Puts the factor back at the start of the current direction and applies it.
    /// </summary>
    public void ResetToBeginning()
    {
        tweenFactor = direction == Direction.Forward ? 0f : 1f;
        Sample(tweenFactor, false);
    }

    /// <summary>
    /// Applies the tween at the given factor.
    /// </summary>
    public void Sample(float factor, bool isFinished)
    {
        OnUpdate(factor, isFinished);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// Set the 'from' value to the current one.
    /// </summary>
    public virtual void SetStartToCurrentValue()
    {
    }

    /// <summary>
    /// Set the 'to' value to the current one.
    /// </summary>
    public virtual void SetEndToCurrentValue()
    {
    }

    /// <summary>
    /// Gets or adds a T on go and plays it forward from the start.
    /// </summary>
    static public T Begin<T>(GameObject go, float duration, float delay) where T : UGUITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.duration = duration;
        comp.delay = delay;
        comp.tweenFactor = 0f;
        comp.Play(true);
        return comp;
    }
}
