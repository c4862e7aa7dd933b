/// <summary>
/// A reward that a task hands out once it is completed.
/// </summary>
public interface IReward
{
    void ReachedReward();
}
