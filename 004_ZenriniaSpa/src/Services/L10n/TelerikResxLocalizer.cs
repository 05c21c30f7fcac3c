using Zenrinia.Spa.Resources;
using Telerik.Blazor.Services;

namespace Zenrinia.Spa.Services.L10n;

/// <summary>
/// Implementación de los mensajes Telerik apoyada en un fichero RESX para localización en tiempo de 
/// compilación en Blazor.
/// Inicialmente localizamos sólo en español y en inglés.
/// </summary>
public class TelerikResxLocalizer : ITelerikStringLocalizer
{
    /// <summary>
    /// Telerik asks for each text by key; missing keys fall back to the key itself.
    /// </summary>
    public string this[string name] => GetStringFromResource(name);

    public string GetStringFromResource(string key)
    {
        // When TelerikMessages.Culture is null, ResourceManager uses the current UI culture.
        return TelerikMessages.ResourceManager.GetString(key, TelerikMessages.Culture) ?? key;
    }
}
