/// <summary>
/// 计时器: every delay seconds of running it dispatches TimerEvent.Timer; with a repeat count it
/// completes after that many. It ticks with the frames once a TimerManager holds it.
/// </summary>
public class Timer : EventDispatcher
{
    public float delay;
    /// <summary>
    /// Zero or less means the timer repeats without end; a positive count stops it after that many
    /// Timer events.
    /// </summary>
    public int repeatCount;
    public int currentCount;
    public bool running;
    public bool paused;
    public bool enabled = true;
    /// <summary>
    /// Time carried over since the last Timer event; Reset clears it, Start does not.
    /// </summary>
    private float elapsed;

    public Timer(float delay, int repeatCount = 0)
    {
        this.delay = delay;
        this.repeatCount = repeatCount;
    }

    /// <summary>
    /// Start clears neither the count nor the elapsed time, so after Stop the timer resumes where
    /// it was unless Reset is called.
    /// </summary>
    public void Start()
    {
        running = true;
        paused = false;
        DispatchEvent(new TimerEvent(TimerEvent.TimerStart, this));
    }

    public void Stop()
    {
        running = false;
        DispatchEvent(new TimerEvent(TimerEvent.TimerStop, this));
    }

    public void Pause()
    {
        paused = true;
        DispatchEvent(new TimerEvent(TimerEvent.TimerPause, this));
    }

    public void Resume()
    {
        paused = false;
        DispatchEvent(new TimerEvent(TimerEvent.TimerResume, this));
    }

    public void Reset()
    {
        currentCount = 0;
        elapsed = 0;
        DispatchEvent(new TimerEvent(TimerEvent.TimerReset, this));
    }

    public void Tick(float deltaTime)
    {
        if (!running || paused || !enabled)
        {
            return;
        }
        elapsed += deltaTime;
        // Catches up several periods in one tick: with delay 0.5 and deltaTime 1.2, two Timer
        // events fire and 0.2 is carried over. Listeners run inside this loop, and one that calls
        // Stop ends it.
        while (running && elapsed >= delay)
        {
            elapsed -= delay;
            currentCount++;
            DispatchEvent(new TimerEvent(TimerEvent.Timer, this));
            if (repeatCount > 0 && currentCount >= repeatCount)
            {
                running = false;
                DispatchEvent(new TimerEvent(TimerEvent.TimerComplete, this));
            }
            if (delay <= 0)
            {
                elapsed = 0; // 无延迟: once a frame
                break;
            }
        }
    }
}
