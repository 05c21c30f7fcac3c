using System.Globalization;
using FluentValidation;

namespace Zenrinia.Spa.Services;

/// <summary>
/// Defaults shared by the application's FluentValidation validators.
/// </summary>
public static class AppValidatorConfiguration
{
    /// <summary>
    /// FluentValidation's own messages follow the application's current UI culture.
    /// </summary>
    public static void ConfigureValidatorDefaults()
    {
        ValidatorOptions.Global.LanguageManager.Culture = CultureInfo.CurrentUICulture;
    }
}
