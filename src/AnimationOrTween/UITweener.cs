using UnityEngine;

namespace AnimationOrTween
{
    /// <summary>
    /// How the tween's activity will affect the game object's active state.
    /// </summary>

    public enum EnableCondition
    {
        /// <summary>
        /// Values are explicit because tween settings store them as integers.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    /// <summary>
    /// What to do with the game object when the animation finishes?
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// Signs match Direction: -1 disables after the reverse play, 1 after the forward play.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    /// <summary>
    /// Direction to play the animation (forward, or in reverse)
    /// </summary>

    public enum Direction
    {
        Reverse = -1,
        /// <summary>
        /// Toggle at zero stands for neither sign: it plays opposite to the last direction.
        /// </summary>
        Toggle = 0,
        Forward = 1,
    }
}
