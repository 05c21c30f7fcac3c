/*
 * A grid view model for computed voices that adds no members of its own. It passes the app commons
 * service and the computed voices shared state to the generic base, which provides the data, edit
 * items and deletion the component uses.
 */
namespace Zenrinia.Spa.Views.Components.Attendance.ComputedVoices
{
    using Gallerio.Zenrinia.DomainModel.Attendance;
    using Zenrinia.Spa.DataViews.Attendance;
    using Zenrinia.Spa.Services.Application;
    using Zenrinia.Spa.State.Attendance;
    using Zenrinia.Spa.ViewModels;

    public class ComputedVoicesComponentViewModel : BaseSharedStateGridViewModel<ComputedVoiceDataView, ComputedVoice2>
    {
        public ComputedVoicesComponentViewModel(IAppCommonsService appCommonsService, ComputedVoicesSharedStateService computedVoicesState)
            : base(appCommonsService, computedVoicesState)
        {
        }
    }
}
