/*
 * Binds the shared-state grid view-model base to planning position data views and
 * PlanningPosition2 entities. The constructor only forwards the commons service and the positions
 * shared state to the base.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.DataViews.Planning;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningPositions;

public class PlanningPositionsComponentViewModel :
    BaseSharedStateGridViewModel<PlanningPositionDataView, PlanningPosition2>
{
    public PlanningPositionsComponentViewModel(
        IAppCommonsService appCommonsService,
        PlanningPositionsSharedStateService jobsState)
        : base(appCommonsService, jobsState)
    {
    }
}
