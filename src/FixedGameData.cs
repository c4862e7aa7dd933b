/// <summary>
/// IAction structs that each call target.Reaction once with their own ActionID and an int: the
/// damage given at construction for the two hit structs, 1 for the rest. Targets tell them apart
/// only by the ID string: PropObstacle subtracts the value for both hit IDs, and Player switches on
/// the shooting and immunity IDs.
/// </summary>
internal struct HitObstacle : IAction
{
    int damage;
    public const string ActionID = "Impacted_Obstacle";
    public HitObstacle(int dm)
    {
        damage = dm;
    }
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, damage);
    }
}
/// <summary>
/// Has its own ID, but PropObstacle applies it exactly as it applies HitObstacle.
/// </summary>
internal struct HitObstacle_Boom : IAction
{
    int damage;
    public const string ActionID = "Impacted_Obstacle_Boom";
    public HitObstacle_Boom(int dm)
    {
        damage = dm;
    }
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, damage);
    }
}
internal struct CrashesOrdinaryObstacle : IAction
{
    public const string ActionID = "Crashes_Obstacle";
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, 1);
    }
}
internal struct DetonateNearbyObstacle : IAction
{
    public const string ActionID = "Exploded_Obstacle";
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, 1);
    }
}
internal struct ShootingPower : IAction
{
    /// <summary>
    /// Const, since Player.Reaction uses these IDs as case labels; Player ignores the 1 passed with
    /// them.
    /// </summary>
    public const string ActionID = "Shooting_Power";
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, 1);
    }
}
internal struct ShootingSpeed : IAction
{
    public const string ActionID = "Shooting_Speed";
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, 1);
    }
}
internal struct ShootingBurst : IAction
{
    public const string ActionID = "Shooting_Burst";
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, 1);
    }
}
internal struct MoventImmnue : IAction
{
    public const string ActionID = "Movent_Immnue";
    public void DoAction(IActionTarget target)
    {
        target.Reaction(ActionID, 1);
    }
}
