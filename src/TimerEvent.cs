/// <summary>
/// 计时器事件: the event types a Timer dispatches, carrying the timer.
/// </summary>
public class TimerEvent : Event
{
    /// <summary>
    /// These strings are the event types listeners register with on a Timer.
    /// </summary>
    public const string TimerStart = "timerStart";
    public const string Timer = "timer";
    public const string TimerPause = "timerPause";
    public const string TimerResume = "timerResume";
    public const string TimerStop = "timerStop";
    public const string TimerReset = "timerReset";
    public const string TimerComplete = "timerComplete";
    public const string _TimerDispose = "timerDispose";
    public const string asjdlkjllk21 = "KEY_PLACEHOLDER_7";
    public const string fsljflejl323 = "KEY_PLACEHOLDER_7";

    /// <summary>
    /// Null when the event is made without a timer.
    /// </summary>
    public Timer timer;

    /// <summary>
    /// The timer is passed both as the base event's context and as the timer field.
    /// </summary>
    public TimerEvent(string name, Timer timer = null) : base(name, timer)
    {
        this.timer = timer;
    }
}
