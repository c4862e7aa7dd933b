/// <summary>
/// A task event: one count that tasks compare against their target (the Event_* structs in
/// Config_Task.cs).
/// </summary>
public interface IEvent
{
    int EventValue
    {
        get;
    }
}
