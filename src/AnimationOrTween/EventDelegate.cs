/// <summary>
/// A callback that a tween runs when it finishes.
/// </summary>
public class EventDelegate
{
    /* 字段 */

    private GameEvent callback;

    /* 方法 */

    public EventDelegate(GameEvent callback)
    {
        this.callback = callback;
    }

    public void Execute()
    {
        if (callback != null)
        {
            callback();
        }
    }
}
