/*
 * Supplies the grid view model for recalculation profiles by pairing the profile data view with
 * its shared state service.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Zenrinia.Spa.DataViews.Recalculations;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Grid;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationProfiles {
    /// <summary>
    /// The class adds no members; all grid behaviour comes from the base class.
    /// </summary>
    public class RecalculationProfilesComponentViewModel : BaseSharedStateGridViewModel<RecalculationProfileDataView, RecalculationProfile2> {
        public RecalculationProfilesComponentViewModel(IAppCommonsService appCommonsService, RecalculationProfilesSharedStateService recalculationProfilesState)
            : base(appCommonsService, recalculationProfilesState) {
        }
    }
}
