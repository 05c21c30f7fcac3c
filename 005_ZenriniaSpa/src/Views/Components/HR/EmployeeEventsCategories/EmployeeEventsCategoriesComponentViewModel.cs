/*
 * Grid view model for employee event categories that adds nothing of its own and passes the app
 * commons service and the categories shared-state service to the shared-state grid base class.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories;

public class EmployeeEventsCategoriesComponentViewModel
    : BaseSharedStateGridViewModel<EmployeeEventsCategoryDataView, EmployeeEventsCategory2>
{
    public EmployeeEventsCategoriesComponentViewModel(
        IAppCommonsService appCommonsService,
        EmployeeEventsCategoriesSharedStateService employeeEventsCategoriesState)
        : base(appCommonsService, employeeEventsCategoriesState)
    {
    }
}
