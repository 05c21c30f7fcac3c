// Stand-in for Telerik.Blazor.Services of Telerik UI for Blazor: the string localizer the components read their
// own texts through, and the AddTelerikBlazor registration.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;

namespace Telerik.Blazor.Services;

/// <summary>Gives the components' own texts (pager, empty lists, upload button) by key.</summary>
public interface ITelerikStringLocalizer
{
    string this[string name] { get; }
}

/// <summary>English texts, used until the application registers its own localizer.</summary>
internal sealed class DefaultTelerikStringLocalizer : ITelerikStringLocalizer
{
    private static readonly Dictionary<string, string> Texts = new()
    {
        ["Grid_NoRecords"] = "No records available.",
        ["Pager_Of"] = "of",
        ["List_NoData"] = "No data",
        ["Upload_Select"] = "Select files...",
    };

    public string this[string name] => Texts.TryGetValue(name, out var text) ? text : name;
}

public static class TelerikServiceCollectionExtensions
{
    /// <summary>Registers what the components need: a localizer for their texts.</summary>
    public static IServiceCollection AddTelerikBlazor(this IServiceCollection services)
    {
        services.TryAddScoped<ITelerikStringLocalizer, DefaultTelerikStringLocalizer>();
        return services;
    }
}

internal static class LocalizerExtensions
{
    /// <summary>A missing localizer or a key the localizer does not know gives the English text.</summary>
    public static string Text(this ITelerikStringLocalizer? localizer, string key)
    {
        var english = new DefaultTelerikStringLocalizer()[key];
        if (localizer == null) return english;
        var text = localizer[key];
        return string.IsNullOrEmpty(text) || text == key ? english : text;
    }
}
