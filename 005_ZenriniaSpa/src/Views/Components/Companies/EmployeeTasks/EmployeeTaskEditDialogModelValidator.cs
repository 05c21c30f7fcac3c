/*
 * Validates the edit dialog's task name. The name must pass the shared string checks and, only if
 * those pass, must not match the name of any other task in the shared employee-task state.
 */
using FluentValidation;
using Zenrinia.Commons.Util.Validation;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeTasks
{
	public class EmployeeTaskEditDialogModelValidator : AbstractValidator<EmployeeTaskEditDialogModel>
    {
        private readonly EmployeeTasksSharedStateService _employeeTasksState;
        
        public EmployeeTaskEditDialogModelValidator(EmployeeTasksSharedStateService employeeTasksState)
        {
            _employeeTasksState = employeeTasksState;

            // Cascade Stop skips the async duplicate lookup once a string check has failed.
            RuleFor(data => data.EmployeeTask.Name)
                .Cascade(CascadeMode.Stop)
                .AddValidateString()
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }
        private async Task<bool> HasNoDuplicatedNameAsync(EmployeeTaskEditDialogModel model, string name, CancellationToken cancellationToken)
        {
            var list = await _employeeTasksState.GetEntitiesAsync();
            // Excluding the task's own Id lets an unchanged name pass on edit. For example,
            // editing task 5 named X passes even though task 5 in the list is named X.
            return !list.Any(o => o.Id != model.EmployeeTask.Id && UtilValidation.SameName(o.Name, model.EmployeeTask.Name));
        }
    }
}
