/*
 * Binds the shared-state grid view model base to rotation profile data views and entities, with
 * the profile shared state service as its source; all behaviour comes from the base class.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles;

public class PlanningRotationProfilesComponentViewModel : BaseSharedStateGridViewModel<PlanningRotationProfileDataView, PlanningRotationProfile2>
{
    public PlanningRotationProfilesComponentViewModel(IAppCommonsService commons, PlanningRotationProfilesSharedStateService entityState)
        : base(commons, entityState)
    {
    }
}
