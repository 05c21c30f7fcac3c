namespace Zenrinia.Spa.Helpers;

/// <summary>
/// Timer that raises <see cref="Elapsed"/> after its interval, once or repeatedly. Restarting it
/// before it fires postpones the event, so a burst of calls to <see cref="StartOrReset()"/> ends
/// in one event.
/// </summary>
public sealed class TimerHelper : IDisposable
{
    private readonly Timer _timer;
    private readonly bool _repeat;
    private TimeSpan _interval;

    public TimerHelper(TimeSpan interval, bool repeat = false, bool startTimerImmediately = false)
    {
        _interval = interval;
        _repeat = repeat;
        _timer = new Timer(_ => Elapsed?.Invoke());

        if (startTimerImmediately)
            StartOrReset();
    }

    public TimerHelper(int intervalMilliseconds) : this(TimeSpan.FromMilliseconds(intervalMilliseconds))
    {
    }

    public event Action? Elapsed;

    /// <summary>
    /// Starts the timer, or starts it over when it is running.
    /// </summary>
    public void StartOrReset()
    {
        _timer.Change(_interval, _repeat ? _interval : Timeout.InfiniteTimeSpan);
    }

    /// <summary>
    /// Starts the timer over with a new interval, which it keeps from then on.
    /// </summary>
    public void StartOrReset(int intervalMilliseconds)
    {
        _interval = TimeSpan.FromMilliseconds(intervalMilliseconds);
        StartOrReset();
    }

    public void Stop()
    {
        _timer.Change(Timeout.InfiniteTimeSpan, Timeout.InfiniteTimeSpan);
    }

    public void Dispose()
    {
        _timer.Dispose();
    }
}
