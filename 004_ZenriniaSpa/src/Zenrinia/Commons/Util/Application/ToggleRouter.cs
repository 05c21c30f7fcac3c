namespace Zenrinia.Commons.Util.Application;

/// <summary>
/// Which optional features a domain has switched on. The domain lists the names of its features
/// in one string, separated by commas, semicolons or blanks; case is ignored.
/// </summary>
public class ToggleRouter
{
    private readonly HashSet<string> _enabledFeatures;

    public ToggleRouter(string? featureToggles)
    {
        _enabledFeatures = new HashSet<string>(
            (featureToggles ?? string.Empty).Split(new[] { ',', ';', ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries),
            StringComparer.OrdinalIgnoreCase);
    }

    public bool AttendancePeriodClosingEnabled => _enabledFeatures.Contains("AttendancePeriodClosing");
}
