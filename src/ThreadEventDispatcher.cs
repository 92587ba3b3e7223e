using System.Collections.Concurrent;

/// <summary>
/// 线程事件派发器: events dispatched from any thread are queued and reach their listeners in Update,
/// on the main thread.
/// </summary>
public class ThreadEventDispatcher : EventDispatcher, IThreadEventDispatcher
{
    private ConcurrentQueue<Event> m_events = new ConcurrentQueue<Event>();

    public override void DispatchEvent(Event eventObject)
    {
        m_events.Enqueue(eventObject);
    }

    public void Update()
    {
        Event eventObject;
        while (m_events.TryDequeue(out eventObject))
        {
            base.DispatchEvent(eventObject);
        }
    }
}
