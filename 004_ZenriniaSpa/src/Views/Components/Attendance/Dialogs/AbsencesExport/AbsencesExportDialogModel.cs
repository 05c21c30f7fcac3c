/*
 * Defines the month-and-year range edited by the absences export dialog, and a FluentValidation
 * rule that rejects a start period falling after the end period. The rule is attached to YearTo
 * but reads all four fields.
 */
using FluentValidation;
using FluentValidation.Results;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsencesExport;

#pragma warning disable CS1591 // Falta el comentario XML

/// <summary>
/// Model for the AbsencesExport dialog.
/// </summary>
public class AbsencesExportDialogModel
{
    public int MonthFrom { get; set; }
    public int YearFrom { get; set; }
    public int MonthTo { get; set; }
    public int YearTo { get; set; }
}
#pragma warning restore CS1591 // Falta el comentario XML

/// <summary>
/// AbsencesExportDialogModel validator
/// </summary>
public class AbsencesExportDialogModelValidator : AbstractValidator<AbsencesExportDialogModel>
{
    /// <summary>
    /// Inicializa una nueva instancia de la clase <see cref="AbsencesExportDialogModelValidator" />.
    /// </summary>
    public AbsencesExportDialogModelValidator()
    {
        RuleFor(o => o.YearTo)
            .Must(ValidPeriodsSequence)
            .WithMessage(AppStrings.Validation_InvalidPeriodsSequence);
    }

    /// <summary>
    /// Compares the first day of each month, so only year and month matter. Month 5 of one year to
    /// month 4 of the next passes, and month 5 to month 4 of the same year fails. A month outside
    /// 1–12 makes the DateTime constructor throw.
    /// </summary>
    private bool ValidPeriodsSequence(AbsencesExportDialogModel model, int yearTo)
    {
        var periodFrom = new DateTime(model.YearFrom, model.MonthFrom, 1);
        var periodTo = new DateTime(model.YearTo, model.MonthTo, 1);

        return periodFrom <= periodTo;
    }
}
