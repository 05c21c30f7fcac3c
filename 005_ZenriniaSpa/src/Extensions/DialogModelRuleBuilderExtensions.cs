using FluentValidation;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Extensions;

/// <summary>
/// Common rules of the edit dialogs' validators: text length, dates within the application's
/// default period, and file names.
/// </summary>
public static class DialogModelRuleBuilderExtensions
{
    public static IRuleBuilderOptions<T, string> AddStringMaxLength<T>(this IRuleBuilder<T, string> ruleBuilder, int maxLength)
    {
        return ruleBuilder
            .MaximumLength(maxLength)
            .WithMessage(string.Format(AppStrings.Validation_MaximumLength, maxLength));
    }

    /// <summary>
    /// An empty date (the zero date) is allowed unless required; a date must lie between the
    /// default minimum date and the end of the default maximum year.
    /// </summary>
    public static IRuleBuilderOptions<T, DateTime> AddValidateDateDefault<T>(this IRuleBuilder<T, DateTime> ruleBuilder, bool required = false)
    {
        return ruleBuilder
            .Must(date => !required || !UtilDateTime.IsZeroDate(date))
            .WithMessage(AppStrings.Validation_DateRequired)
            .Must(date => UtilDateTime.IsZeroDate(date) || date >= StaticSettings.DefaultMinimumDate)
            .WithMessage(string.Format(AppStrings.Validation_MinimumDate, UtilFormat.Date(StaticSettings.DefaultMinimumDate)))
            .Must(date => UtilDateTime.IsZeroDate(date) || date.Year <= StaticSettings.DefaultMaximumYear)
            .WithMessage(string.Format(AppStrings.Validation_MaximumDate, UtilFormat.Date(new DateTime(StaticSettings.DefaultMaximumYear, 12, 31))));
    }

    /// <summary>
    /// A missing date is allowed unless required; a date must lie between the default minimum date
    /// and the end of the default maximum year.
    /// </summary>
    public static IRuleBuilderOptions<T, DateTime?> AddValidateDateDefault<T>(this IRuleBuilder<T, DateTime?> ruleBuilder, bool required = false)
    {
        return ruleBuilder
            .Must(date => !required || date.HasValue && !UtilDateTime.IsZeroDate(date.Value))
            .WithMessage(AppStrings.Validation_DateRequired)
            .Must(date => !date.HasValue || UtilDateTime.IsZeroDate(date.Value) || date.Value >= StaticSettings.DefaultMinimumDate)
            .WithMessage(string.Format(AppStrings.Validation_MinimumDate, UtilFormat.Date(StaticSettings.DefaultMinimumDate)))
            .Must(date => !date.HasValue || UtilDateTime.IsZeroDate(date.Value) || date.Value.Year <= StaticSettings.DefaultMaximumYear)
            .WithMessage(string.Format(AppStrings.Validation_MaximumDate, UtilFormat.Date(new DateTime(StaticSettings.DefaultMaximumYear, 12, 31))));
    }

    /// <summary>
    /// A file name may not contain characters that are invalid in file names; an empty one is
    /// allowed unless required.
    /// </summary>
    public static IRuleBuilderOptions<T, string> AddValidateFilename<T>(this IRuleBuilder<T, string> ruleBuilder, bool required = false)
    {
        return ruleBuilder
            .Must(name => !required || !string.IsNullOrWhiteSpace(name))
            .WithMessage(string.Format(AppStrings.Validation_FieldRequired, AppStrings.Commons_Filename))
            .Must(name => string.IsNullOrEmpty(name) || name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
            .WithMessage(string.Format(AppStrings.Validation_FieldRequired, AppStrings.Commons_Filename));
    }
}
