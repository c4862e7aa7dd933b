using UnityEngine;

/// <summary>
/// Moves the object from the position of one transform to that of another.
/// </summary>
public class TweenTransform : UGUITweener
{
    /* 字段 */

    public Transform from;
    public Transform to;

    /* 方法 */

    protected override void OnUpdate(float factor, bool isFinished)
    {
        transform.position = Vector3.Lerp(from.position, to.position, factor);
    }
}
