/// <summary>
/// Steering input read by AMovement, each value in [-1, 1].
/// </summary>
public interface IController
{
    float GetMoveHorizontal();
    float GetMoveVertical();
    float GetMoveThrottle();
}
