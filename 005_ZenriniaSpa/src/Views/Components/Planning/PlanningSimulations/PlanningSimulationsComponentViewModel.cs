/*
 * Binds the shared-state grid view model base to planning simulations, pairing
 * PlanningSimulationDataView rows with PlanningSimulation2 entities; the class itself only
 * forwards its constructor arguments.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.DataViews.Planning;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningSimulations;

public class PlanningSimulationsComponentViewModel : BaseSharedStateGridViewModel<PlanningSimulationDataView, PlanningSimulation2>
{
    public PlanningSimulationsComponentViewModel(IAppCommonsService commons, PlanningSimulationsSharedStateService entityState)
        : base(commons, entityState)
    {
    }
}
