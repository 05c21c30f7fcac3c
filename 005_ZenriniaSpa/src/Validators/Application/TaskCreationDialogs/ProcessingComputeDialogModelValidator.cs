/*
 * Validates the processing compute dialog's date range. Both dates go through the default date
 * check, and the end date must also not come before the start date and may span at most 62 days.
 * Cascade Stop on the end date makes the first failing check skip the later ones, so only one
 * message shows.
 */
using System;
using FluentValidation;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;

using Zenrinia.Spa.Model.Application.TaskCreationgDialogs;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Validators.Application.TaskCreationDialogs
{
  public class ProcessingComputeDialogModelValidator : AbstractValidator<ProcessingComputeDialogModel>
  {
    public ProcessingComputeDialogModelValidator()
    {
      RuleFor(data => data.FromDate)
        .AddValidateDateDefault(true);

      RuleFor(data => data.ToDate)
        .Cascade(CascadeMode.Stop)
        .AddValidateDateDefault(true)
        .Must(ValidateSequence)
        .WithMessage(AppStrings.Validation_InvalidDatesSequence)
        .Must(MaxPeriod)
        .WithMessage("Periodo massimo 62 giorni");
    }

    private bool ValidateSequence(ProcessingComputeDialogModel model, DateTime? toDate)
    {
      if (!toDate.HasValue) return false;
      // A null start date makes this comparison false, so the sequence check passes and MaxPeriod
      // handles that case.
      if (toDate < model.FromDate) return false;
      return true;
    }

    // Limite dettato dallo stored del calcolo.
    private bool MaxPeriod(ProcessingComputeDialogModel model, DateTime? toDate)
    {
      // Fails when either date is missing. Example in a non-leap year: 1 Jan to 4 Mar is 62 days
      // and passes, 1 Jan to 5 Mar is 63 and fails, and any time part counts as a fraction of a
      // day.
      if (!toDate.HasValue || !model.FromDate.HasValue) return false;
      if (toDate.Value.Subtract(model.FromDate.Value).TotalDays > 62) return false;
      return true;
    }
  }
}
