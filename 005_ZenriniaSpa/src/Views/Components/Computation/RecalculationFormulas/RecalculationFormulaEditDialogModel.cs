/*
 * Holds the recalculation formula being edited in a dialog and validates it. The model wraps a new
 * formula, whose Id of 0 makes IsNewEntity true, or an existing one. The validator checks that
 * priority is positive and runs the description through string checks. It then compares that
 * description against the entities returned by the shared state service. Because that last rule is
 * asynchronous, this validator must be run through FluentValidation's async API.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

using FluentValidation;

using Localizer = Zenrinia.Spa.Resources.AppStrings;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Commons.Util.Validation;

using Gallerio.Zenrinia.DomainModel.Recalculations;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationFormulas;

public class RecalculationFormulaEditDialogModel
{
    public RecalculationFormulaEditDialogModel()
    {
        RecalculationFormula = new RecalculationFormula2();
    }

    public RecalculationFormulaEditDialogModel(RecalculationFormula2 recalculationFormula)
    {
        RecalculationFormula = recalculationFormula;
    }

    public RecalculationFormula2 RecalculationFormula { get; set; }

    public bool IsNewEntity => RecalculationFormula.Id == 0L;
}

public class RecalculationFormulaEditDialogModelValidator : AbstractValidator<RecalculationFormulaEditDialogModel>
{
    /// <summary>
    /// Supplies the existing entities for the duplicate-description rule.
    /// </summary>
    private readonly RecalculationsSharedStateService _recalculationFormulasState;

    public RecalculationFormulaEditDialogModelValidator(
                                RecalculationsSharedStateService recalculationFormulasState) 
    {
        _recalculationFormulasState = recalculationFormulasState;

        RuleFor(data => data.RecalculationFormula.Priority).GreaterThan(0)
                        .WithMessage(string.Format(Localizer.Validation_MinimumValue, 1));

        // CascadeMode.Stop ends at the first failure, so the state query runs only after the
        // string checks pass.
        RuleFor(data => data.RecalculationFormula.Description)
                        .Cascade(CascadeMode.Stop)
                        .AddValidateString(true, 100)
                        .MustAsync(HasNoDuplicatedNameAsync)
                        .WithMessage(o => Localizer.Validation_NameAlreadyInUse);

    }

    /// <summary>
    /// Fetches the entities on every validation and skips the formula's own Id, so an edited
    /// formula can keep its description. For example, when editing Id 7 "Base", the rule passes if
    /// only Id 7 holds that description. A new formula with Id 0 would fail.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(RecalculationFormulaEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        var dataList = await _recalculationFormulasState.GetEntitiesAsync();

        return !dataList.Any(o => o.Id != model.RecalculationFormula.Id && 
                                         UtilValidation.SameName(o.Description, model.RecalculationFormula.Description));
    }
}
