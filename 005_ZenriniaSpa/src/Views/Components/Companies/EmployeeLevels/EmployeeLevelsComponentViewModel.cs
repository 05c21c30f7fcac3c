/*
 * Connects EmployeeLevelDataView grid rows and EmployeeLevel2 entities to the shared
 * employee-level state. It adds nothing beyond passing the injected services to the base grid view
 * model.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeLevels;

public class EmployeeLevelsComponentViewModel : BaseSharedStateGridViewModel<EmployeeLevelDataView, EmployeeLevel2> {

    public EmployeeLevelsComponentViewModel(IAppCommonsService appCommons, EmployeeLevelsSharedStateService EmployeeLevelsState) : base(appCommons, EmployeeLevelsState) {
    }
}
