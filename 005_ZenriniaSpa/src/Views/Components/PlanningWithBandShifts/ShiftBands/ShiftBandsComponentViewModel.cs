/*
 * Binds the generic shared-state grid view model to shift bands: ShiftBandDataView rows,
 * ShiftBand2 entities and the shift-band shared state service. Everything else it does comes from
 * BaseSharedStateGridViewModel.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.ShiftBands;

public class ShiftBandsComponentViewModel : BaseSharedStateGridViewModel<DataViews.PlanningWithBandShifts.ShiftBandDataView,ShiftBand2>
{
    #region Constructors

    public ShiftBandsComponentViewModel(IAppCommonsService appCommonsService, ShiftBandsSharedStateService shiftBandsSharedStateService) : base(appCommonsService, shiftBandsSharedStateService)
    {
    }

    #endregion
}
