using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Zenrinia.Spa.Helpers;

/// <summary>
/// The application's logger factory for static classes, which cannot have one injected. Set once
/// at start-up; until then loggers write nowhere.
/// </summary>
public static class StaticLoggerFactory
{
    private static ILoggerFactory _loggerFactory = NullLoggerFactory.Instance;

    public static void SetLoggerFactory(ILoggerFactory loggerFactory)
    {
        _loggerFactory = loggerFactory;
    }

    public static ILogger CreateLogger(string categoryName)
    {
        return _loggerFactory.CreateLogger(categoryName);
    }
}
