/*
 * Connects the employee competence grid view model to the shared competence state. All grid
 * behaviour comes from BaseSharedStateGridViewModel, and the constructor only passes it the
 * application services and that state.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeCompetences;

/// <summary>
/// Comment: Lógica de EmployeeCompetencesComponent.
/// </summary>
public class EmployeeCompetencesComponentViewModel : BaseSharedStateGridViewModel<EmployeeCompetenceDataView, EmployeeCompetence2>
{
	public EmployeeCompetencesComponentViewModel(IAppCommonsService appCommonsService, EmployeeCompetencesSharedStateService EmployeeCompetencesState)
		: base(appCommonsService, EmployeeCompetencesState)
	{
	}
}
