/// <summary>
/// 事件基类: the event's type names it, and context carries what goes with it.
/// </summary>
public class Event
{
    protected string m_eventType;
    protected object m_context;

    public Event(string eventType, object context = null)
    {
        m_eventType = eventType;
        m_context = context;
    }

    public string eventType { get { return m_eventType; } }

    public object context { get { return m_context; } }
}
