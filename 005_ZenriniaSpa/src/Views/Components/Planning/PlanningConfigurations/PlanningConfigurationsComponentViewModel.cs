/*
 * Binds the shared-state grid view-model base to planning configuration data views and
 * PlanningConfiguration2 entities. The constructor only forwards the commons service and the
 * configurations shared state to the base.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.DataViews.Planning;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningConfigurations;

public class PlanningConfigurationsComponentViewModel :
    BaseSharedStateGridViewModel<PlanningConfigurationDataView, PlanningConfiguration2>
{
    public PlanningConfigurationsComponentViewModel(
        IAppCommonsService commons,
        PlanningConfigurationsSharedStateService entityState)
        : base(commons, entityState)
    { }
}
