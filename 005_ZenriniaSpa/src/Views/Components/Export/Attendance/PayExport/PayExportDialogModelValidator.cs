/*
 * Validates the pay export form with FluentValidation: a valid file name, a defined format, a
 * positive custom format id when Custom is chosen, a period that does not run backwards, and at
 * least one pay code or custom format.
 */
using System.Linq.Expressions;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;


public class PayExportDialogModelValidator : AbstractValidator<PayExportDialogModel>
{
	public PayExportDialogModelValidator()
	{
		RuleFor(data => data.Filename).AddValidateFilename(true);

		RuleFor(data => data.PayFileFormatSelected)
			.Must(v => v != PayFileFormat.Undefined)
			.WithMessage(_ => MainStrings.PayExportDialog_ValidationPayFileFormatRequired);

		RuleFor(data => data.IdCustomPayFormat)
			.Must(ValidateCustomPayFormat)
			.WithMessage(MainStrings.PayExportDialog_ValidationPayFileFormatRequired);

		RuleFor(data => data.FromDate)
			.Must((model, value) => model.FromDate <= model.ToDate)
			.WithMessage(_ => AppStrings.Validation_InvalidDatesSequence);

		RuleFor(data => data.AtLeastOneCodeOrConfigurationSelected)
			.Must(o => o).WithMessage(_ => MainStrings.PayExportDialog_ValidationAtLeastOneCodeOrConfigurationSelected);
	}

	private static bool ValidateCustomPayFormat(PayExportDialogModel model, long? idCustomPayFormat)
	{
		// Other formats accept any custom id, including null.
		if ( model.PayFileFormatSelected == PayFileFormat.Custom )
		{
			return idCustomPayFormat > 0;
		}

		return true;
	}
}
