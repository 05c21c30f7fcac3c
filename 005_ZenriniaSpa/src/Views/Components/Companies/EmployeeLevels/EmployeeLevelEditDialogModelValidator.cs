/*
 * Validates the name of an employee level in the edit dialog. The shared string checks run first,
 * with true and a limit of 100. Because the cascade stops at the first failure, the async
 * duplicate check runs only for names that passed those checks.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeLevels;

public class EmployeeLevelEditDialogModelValidator : AbstractValidator<EmployeeLevelEditDialogModel> {

    private readonly EmployeeLevelsSharedStateService _employeeLevelsState;

    public EmployeeLevelEditDialogModelValidator(EmployeeLevelsSharedStateService employeeLevelsState) {

        _employeeLevelsState = employeeLevelsState;

        RuleFor(data => data.EmployeeLevel.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedNameAsync).WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// Compares against the levels in shared state while skipping the record with the same Id, so
    /// saving a level under its own name passes. SameName decides what counts as a clash.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(EmployeeLevelEditDialogModel model, string name, CancellationToken cancellationToken) {
        var entities = await _employeeLevelsState.GetEntitiesAsync();
        return !entities.Any(o => o.Id != model.EmployeeLevel.Id && UtilValidation.SameName(o.Name, model.EmployeeLevel.Name));
    }
}
