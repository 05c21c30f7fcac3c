using FluentValidation;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Extensions
{
    /// <summary>
    /// The common rule of the validators' text fields.
    /// </summary>
    public static class StringRuleBuilderExtensions
    {
        /// <summary>
        /// A required text may not be empty or blank; any text may not be longer than
        /// <paramref name="maxLength"/> characters.
        /// </summary>
        public static IRuleBuilderOptions<T, string> AddValidateString<T>(this IRuleBuilder<T, string> ruleBuilder, bool required = true, int maxLength = 100)
        {
            return ruleBuilder
                .Must(text => !required || !string.IsNullOrWhiteSpace(text))
                .WithMessage(AppStrings.Validation_GenericFieldRequired)
                .Must(text => text == null || text.Length <= maxLength)
                .WithMessage(string.Format(AppStrings.Validation_MaximumLength, maxLength));
        }
    }
}
