namespace Zenrinia.Spa.Extensions;

/// <summary>
/// Helpers for the id-to-label dictionaries that grid data views look labels up in.
/// </summary>
public static class LabelsDictionaryExtensions
{
    /// <summary>
    /// Adds an empty label under id 0 (kept if one is there already), so a row with no reference still finds a label.
    /// </summary>
    public static Dictionary<long, string> AddEmptyItem(this Dictionary<long, string> labels)
    {
        labels.TryAdd(0, string.Empty);
        return labels;
    }
}
