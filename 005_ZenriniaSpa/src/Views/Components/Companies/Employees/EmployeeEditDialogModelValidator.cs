/*
 * Validates an employee edit model with FluentValidation: length limits on code, badges and names,
 * default-date checks on hiring and dismissal dates, and two asynchronous rules that read shared
 * state. Badge uniqueness is checked against every other employee in the employees state. Enabling
 * the mobile app passes only while the company's portal access count is not exceeded.
 */
using FluentValidation;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Companies;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Companies.Employees;

public class EmployeeEditDialogModelValidator : AbstractValidator<EmployeeEditDialogModel> {
    private readonly EmployeesSharedStateService _employeesState;
    private readonly CompaniesSharedStateService _companiesSharedStateService;

    public EmployeeEditDialogModelValidator(EmployeesSharedStateService employeesState, CompaniesSharedStateService companiesSharedStateService) {
        _employeesState = employeesState;
        _companiesSharedStateService = companiesSharedStateService;
        RuleFor(data => data.Employee.Code).AddStringMaxLength(40);
        // The Stop cascade runs the duplicate lookup only after the length rule passes.
        RuleFor(data => data.Employee.Badge1).Cascade(CascadeMode.Stop).AddStringMaxLength(20).MustAsync(HasNoDuplicatedBadgeAsync).WithMessage(AppStrings.Employee_Validation_BadgeAlreadyInUse);
        RuleFor(data => data.Employee.Badge2).Cascade(CascadeMode.Stop).AddStringMaxLength(20).MustAsync(HasNoDuplicatedBadgeAsync).WithMessage(AppStrings.Employee_Validation_BadgeAlreadyInUse);
        RuleFor(data => data.Employee.EnableMobileApp).MustAsync(HasMobileLicenseAvailableAsync).WithMessage(AppStrings.Employee_Validation_NoAvailableMobileLicenses);
        RuleFor(data => data.Employee.FirstName).AddValidateString(true, 100);
        RuleFor(data => data.Employee.LastName).AddValidateString(true, 100);
        RuleFor(data => data.Employee.DismissalDate).AddValidateDateDefault(false);
        RuleFor(data => data.Employee.HiringDate).AddValidateDateDefault(false);
    }

    private async Task<bool> HasMobileLicenseAvailableAsync(EmployeeEditDialogModel model, bool enableMobileApp, CancellationToken _) {
        // Counts other employees with the mobile app on and adds one for this employee; e.g. 4
        // others with WebMobilePortalAccesses 5 passes (5 <= 5), while a limit of 4 fails. Turning
        // the option off always passes.
        if (!enableMobileApp) return true;
        var currentCompany = await _companiesSharedStateService.GetEntityAsync(model.Employee.IdCompany);
        var mobileEnabledEmployeesCount = (await _employeesState.GetEntitiesAsync()).Where(o => o.Id != model.Employee.Id).Where(o => o.EnableMobileApp).Count() + 1;
        return mobileEnabledEmployeesCount <= currentCompany.WebMobilePortalAccesses;
    }

    private async Task<bool> HasNoDuplicatedBadgeAsync(EmployeeEditDialogModel model, string? badge, CancellationToken cancellationToken) {
        if (string.IsNullOrEmpty(badge)) return true;
        // When both badges match by UtilValidation.SameName, whichever non-empty badge is checked
        // fails, so each badge field reports the error.
        if (UtilValidation.SameName(model.Employee.Badge1, model.Employee.Badge2)) return false;
        var employees = await _employeesState.GetEntitiesAsync();
        // Excluding the edited employee's own Id keeps its saved badges from counting as
        // duplicates; a match in either badge slot of another employee fails.
        return !employees.Any(o => o.Id != model.Employee.Id && (UtilValidation.SameName(o.Badge1, badge) || UtilValidation.SameName(o.Badge2, badge)));
    }
}
