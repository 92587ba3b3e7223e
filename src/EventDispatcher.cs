/*
 * Keeps lists of listeners by event type and calls them synchronously on DispatchEvent. Every
 * access to the dictionary and its lists takes a lock on the dictionary, so listeners can be added
 * or removed from several threads.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件派发器: listeners by event type; a listener is held once per type.
/// </summary>
public class EventDispatcher
{
    protected Dictionary<string, List<Action<Event>>> m_listeners = new Dictionary<string, List<Action<Event>>>();

    public void AddEventListener(string eventType, Action<Event> listener)
    {
        lock (m_listeners)
        {
            List<Action<Event>> list;
            if (!m_listeners.TryGetValue(eventType, out list))
            {
                list = new List<Action<Event>>();
                m_listeners.Add(eventType, list);
            }
            // Contains uses delegate equality, so the same method on the same target is added only
            // once per type.
            if (!list.Contains(listener))
            {
                list.Add(listener);
            }
        }
    }

    public bool HasEventListener(string eventType, Action<Event> listener)
    {
        lock (m_listeners)
        {
            List<Action<Event>> list;
            return m_listeners.TryGetValue(eventType, out list) && list.Contains(listener);
        }
    }

    public void RemoveEventListener(string eventType, Action<Event> listener)
    {
        lock (m_listeners)
        {
            List<Action<Event>> list;
            if (m_listeners.TryGetValue(eventType, out list))
            {
                // The list stays in the dictionary even when it is empty.
                list.Remove(listener);
            }
        }
    }

    public void RemoveAllEventListeners()
    {
        lock (m_listeners)
        {
            m_listeners.Clear();
        }
    }

    /// <summary>
    /// Calls the listeners of the event's type that are registered now; a listener may add or remove
    /// listeners while it runs.
    /// </summary>
    public virtual void DispatchEvent(Event eventObject)
    {
        Action<Event>[] listeners;
        lock (m_listeners)
        {
            List<Action<Event>> list;
            if (!m_listeners.TryGetValue(eventObject.eventType, out list))
            {
                return;
            }
            // The snapshot is taken under the lock and the listeners run outside it, so a listener
            // can add or remove listeners without changing this loop; one removed during the
            // dispatch still receives this event.
            listeners = list.ToArray();
        }
        foreach (Action<Event> listener in listeners)
        {
            listener(eventObject);
        }
    }
}
