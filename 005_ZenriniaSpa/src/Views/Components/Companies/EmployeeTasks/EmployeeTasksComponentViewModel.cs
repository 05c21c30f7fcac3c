/*
 * Supplies the base shared-state grid view model with the EmployeeTaskDataView and EmployeeTask2
 * types, along with the application commons service and employee-task shared state service it
 * receives. All of its behaviour comes from that base class.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeTasks
{
    public class EmployeeTasksComponentViewModel :
        BaseSharedStateGridViewModel<EmployeeTaskDataView, EmployeeTask2>
    {
        public EmployeeTasksComponentViewModel(
            IAppCommonsService appCommonsService,
            EmployeeTasksSharedStateService EmployeeTasksState) : base(appCommonsService, EmployeeTasksState)
        { }
    }
}
