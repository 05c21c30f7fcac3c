/*
 * Grid view model for employees over EmployeeDataView rows and Employee2 entities, built on the
 * shared-state grid base with the employees state service. It adds a show-dismissed flag and an
 * optional category id, both plain settable properties.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;
using Telerik.DataSource;

namespace Zenrinia.Spa.Views.Components.Companies.Employees;

public class EmployeesComponentViewModel : BaseSharedStateGridViewModel<EmployeeDataView, Employee2> {
    public EmployeesComponentViewModel(IAppCommonsService appCommonsService, EmployeesSharedStateService employeesState) : base(appCommonsService, employeesState) { }
    public bool ShowDismissedEmployees { get; set; }
    public long? ShowIdEmployeeCategoryOnly { get; set; }
}
