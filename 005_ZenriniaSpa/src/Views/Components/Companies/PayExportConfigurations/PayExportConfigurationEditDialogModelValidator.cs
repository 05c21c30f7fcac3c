/*
 * Validates the dialog model: the entity name goes through the shared string rule with true and a
 * limit of 40, and at least one of the two pay code export flags must be set, otherwise a
 * localized message is shown.
 */
using FluentValidation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Companies.PayExportConfigurations;

public class PayExportConfigurationEditDialogModelValidator : AbstractValidator<PayExportConfigurationEditDialogModel>
{
	public PayExportConfigurationEditDialogModelValidator()
	{
		RuleFor(data => data.PayExportConfiguration.Name)
			.AddValidateString(true, 40);

		RuleFor(data => data.AtLeastOneTypeOfCodeSelected)
			.Must(isTrue => isTrue)
			.WithMessage(MainStrings.PayExportConfigurationEditDialog_ValidationAtLeastOneTypeOfCode);
	}
}
