/*
 * Ties the shared grid view-model base to clocking custom format data views and entities, passing
 * the injected commons service and the clocking custom format shared state to the base, and adds
 * no members of its own.
 */
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Administration.ClockingCustomFormats;

public class ClockingCustomFormatsComponentViewModel
    : BaseSharedStateGridViewModel<ClockingCustomFormatDataView, ClockingCustomFormat2>
{
    public ClockingCustomFormatsComponentViewModel(IAppCommonsService appCommonsService, ClockingCustomFormatsSharedStateService clockingCustomFormatsState)
        : base(appCommonsService, clockingCustomFormatsState)
    {

    }
}
