/*
 * Keeps a list of timers and ticks them once per frame through a hidden Ticker component created
 * by getInstance. Adding a timer does not start it; Tick does nothing until the timer's Start. The
 * all-timer methods and Update loop over a copy of the list, so a listener that adds or removes
 * timers while one runs does not disturb the loop.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 计时器管理器: holds timers and ticks them every frame; the all-timer calls reach each one.
/// </summary>
public class TimerManager
{
    private static TimerManager instance;
    private static Ticker ticker;
    private List<Timer> timers = new List<Timer>();

    /// <summary>
    /// The number of timers added so far.
    /// </summary>
    public int timerNum { get; set; }

    /// <summary>
    /// Count is the current number of timers, while timerNum only grows on Add and is not lowered
    /// by Remove or Clear.
    /// </summary>
    public int Count
    {
        get { return timers.Count; }
    }

    public static TimerManager getInstance()
    {
        if (instance == null)
        {
            instance = new TimerManager();
        }
        // Checked apart from the instance, so a destroyed ticker object, which Unity compares as
        // null, is made again on the next call.
        if (ticker == null)
        {
            GameObject go = new GameObject("TimerManager");
            ticker = go.AddComponent<Ticker>();
            ticker.manager = instance;
            GameObject.DontDestroyOnLoad(go);
        }
        return instance;
    }

    public void Add(Timer timer)
    {
        if (!timers.Contains(timer))
        {
            timers.Add(timer);
            timerNum++;
        }
    }

    public bool Contains(Timer timer)
    {
        return timers.Contains(timer);
    }

    public bool Remove(Timer timer)
    {
        return timers.Remove(timer);
    }

    public void Clear()
    {
        timers.Clear();
    }

    public void StartAll()
    {
        foreach (Timer t in timers.ToArray()) t.Start();
    }

    public void StopAll()
    {
        foreach (Timer t in timers.ToArray()) t.Stop();
    }

    public void PauseAll()
    {
        foreach (Timer t in timers.ToArray()) t.Pause();
    }

    public void ResumeAll()
    {
        foreach (Timer t in timers.ToArray()) t.Resume();
    }

    public void ResetAll()
    {
        foreach (Timer t in timers.ToArray()) t.Reset();
    }

    public void SetAllEnabled(bool enabled)
    {
        foreach (Timer t in timers.ToArray()) t.enabled = enabled;
    }

    public void Update(float deltaTime)
    {
        foreach (Timer t in timers.ToArray()) t.Tick(deltaTime);
    }

    private class Ticker : MonoBehaviour
    {
        public TimerManager manager;

        void Update()
        {
            manager.Update(Time.deltaTime);
        }
    }
}
