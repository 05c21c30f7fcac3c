using Zenrinia.Spa.State.Planning;
using FluentValidation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Commons.Util.Validation;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitEdit;

public class PlanningUnitEditDialogModelValidator : AbstractValidator<PlanningUnitEditDialogModel>
{
  private readonly PlanningUnitsSharedStateService _planningUnitsState;

  public PlanningUnitEditDialogModelValidator(PlanningUnitsSharedStateService planningUnitsState)
  {
    _planningUnitsState = planningUnitsState;

    // Validamos que no se repita el código ni el nombre de los puestos de trabajo
    RuleFor(data => data.PlanningUnit.Code).MustAsync(HasNoDuplicatedCodeAsync)
      .WithMessage(AppStrings.Validation_CodeAlreadyInUse);
    
    RuleFor(data => data.PlanningUnit.Name)
      .Cascade(CascadeMode.Stop)
      .AddValidateString()
      .MustAsync(HasNoDuplicatedDescriptionAsync)
      .WithMessage(AppStrings.Validation_NameAlreadyInUse);
  }

  private async Task<bool> HasNoDuplicatedCodeAsync(PlanningUnitEditDialogModel model, string? code, CancellationToken _)
  {
    if (string.IsNullOrWhiteSpace(code))
      return true;
    
    // Validamos que no exista otra psicion con el mismo código
    var planningUnits = await _planningUnitsState.GetEntitiesAsync();
    var otherPlanningUnit = planningUnits
      .Any(o => o.Id != model.PlanningUnit.Id && o.Code.SameName(model.PlanningUnit.Code));
    return !otherPlanningUnit;
  }
  
  /// <summary>
  /// Validamos que no exista otra posición con la misma descripción
  /// </summary>
  private async Task<bool> HasNoDuplicatedDescriptionAsync(PlanningUnitEditDialogModel model, string _, CancellationToken __)
  {
    // Unlike the code rule there is no blank check here, since the preceding string rules guard
    // this one.
    var planningUnits = await _planningUnitsState.GetEntitiesAsync();
    var otherPlanningUnit = planningUnits
      .Any(o => o.Id != model.PlanningUnit.Id && o.Name.SameName(model.PlanningUnit.Name));
    return !otherPlanningUnit;
  }
}
