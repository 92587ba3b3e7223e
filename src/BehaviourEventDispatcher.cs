/*
 * Lets a component dispatch events from any thread and have them handled on the main thread:
 * DispatchEvent only queues the event in the inner ThreadEventDispatcher, and each Update of the
 * component hands the queued events to their listeners.
 */
using System;
using UnityEngine;

/// <summary>
/// 组件事件派发器: a component whose events, dispatched from any thread, reach their listeners in its
/// Update.
/// </summary>
public class BehaviourEventDispatcher : MonoBehaviour, IThreadEventDispatcher
{
    protected ThreadEventDispatcher m_eventDispatcher = new ThreadEventDispatcher();

    /// <summary>
    /// A subclass that overrides Update has to call this base, or queued events are never
    /// delivered.
    /// </summary>
    protected virtual void Update()
    {
        m_eventDispatcher.Update();
    }

    public void AddEventListener(string eventType, Action<Event> listener)
    {
        m_eventDispatcher.AddEventListener(eventType, listener);
    }

    public void DispatchEvent(Event eventObject)
    {
        m_eventDispatcher.DispatchEvent(eventObject);
    }

    public bool HasEventListener(string eventType, Action<Event> listener)
    {
        return m_eventDispatcher.HasEventListener(eventType, listener);
    }

    public void RemoveEventListener(string eventType, Action<Event> listener)
    {
        m_eventDispatcher.RemoveEventListener(eventType, listener);
    }

    public void RemoveAllEventListeners()
    {
        m_eventDispatcher.RemoveAllEventListeners();
    }
}
