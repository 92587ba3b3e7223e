using System;

/// <summary>
/// 线程事件派发接口: what holders of a ThreadEventDispatcher offer.
/// </summary>
public interface IThreadEventDispatcher
{
    void AddEventListener(string eventType, Action<Event> listener);

    void DispatchEvent(Event eventObject);

    bool HasEventListener(string eventType, Action<Event> listener);

    void RemoveEventListener(string eventType, Action<Event> listener);
}
