/*
 * Converts a DateTimeOffset to the browser's offset. It asks the JS side for the timezone offset
 * on the first call and keeps that value for the lifetime of the instance.
 */
namespace Zenrinia.Spa.Services.Application;

public class DateTimeService
{
    private readonly ICommonsJsInterop _commonsJs;

    public DateTimeService(ICommonsJsInterop commonsJs)
    {
        _commonsJs = commonsJs;
    }

    private TimeSpan? _timeOffset;

    public async Task<DateTimeOffset> GetLocalDateTime(DateTimeOffset dateTime)
    {
        if (_timeOffset == null)
        {
            var minutesOffset = await _commonsJs.GetTimezoneOffsetAsync();
            // The reported minutes are negated, e.g. a reported -60 becomes an offset of +01:00.
            _timeOffset = TimeSpan.FromMinutes(-minutesOffset);
        }

        return dateTime.ToOffset(_timeOffset.Value);
    }
}
