/*
 * Validates the dialog model's category name. Defaults are applied first, then the name must pass
 * the shared string checks with a 100-character limit and must not match another stored category's
 * name. Cascade Stop skips the async duplicate lookup once an earlier check fails.
 */
using FluentValidation;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Extensions;
using Resources = Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories
{
    public class EmployeeEventsCategoryEditDialogModelValidator : AbstractValidator<EmployeeEventsCategoryEditDialogModel>
    {
        private readonly EmployeeEventsCategoriesSharedStateService _employeeEventsCategoriesState;

        public EmployeeEventsCategoryEditDialogModelValidator(EmployeeEventsCategoriesSharedStateService employeeEventsCategorysState)
        {
            _employeeEventsCategoriesState = employeeEventsCategorysState;

            // Setup.
            AppValidatorConfiguration.ConfigureValidatorDefaults();

            // Rules.
            RuleFor(data => data.EmployeeEventsCategory.Name)
                .Cascade(CascadeMode.Stop)
                .AddValidateString(maxLength: 100)
                .MustAsync(HasNoDuplicatedNameAsync)
                    .WithMessage(Resources.AppStrings.Validation_NameAlreadyInUse);
        }

        #region Private methods

        /// <summary>
        /// Loads the stored categories and fails when any one with a different Id has the same name
        /// according to SameName. Skipping the model's own Id lets an existing category keep its
        /// name, while a new one (Id 0) is compared with every stored category that has a different
        /// Id.
        /// </summary>
        private async Task<bool> HasNoDuplicatedNameAsync(EmployeeEventsCategoryEditDialogModel model, string code, CancellationToken cancellationToken)
        {
            var employeeEventsCategories = await _employeeEventsCategoriesState.GetEntitiesAsync();
            return !employeeEventsCategories
                .Any(o => o.Id != model.EmployeeEventsCategory.Id && Zenrinia.Commons.Util.Validation.UtilValidation.SameName(o.Name, model.EmployeeEventsCategory.Name));
        }

        #endregion
    }
}
