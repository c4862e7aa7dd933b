/// <summary>
/// An action done to a target, such as a hit or a power-up.
/// </summary>
public interface IAction
{
    void DoAction(IActionTarget target);
}

/// <summary>
/// Something that reacts to actions, keyed by the action's attribute name.
/// </summary>
public interface IActionTarget
{
    /// <summary>
    /// Returns whether the target responded to the action.
    /// </summary>
    bool Reaction(string attributeName, int value);
    bool Reaction(string attributeName, float value);
}
