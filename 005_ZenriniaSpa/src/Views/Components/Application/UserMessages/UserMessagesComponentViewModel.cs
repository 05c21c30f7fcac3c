using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Application.UserMessages
{
    /// <summary>
    /// <see cref="UserMessagesComponentViewModel"/> component.
    /// </summary>
    public class UserMessagesComponentViewModel : BaseSharedStateGridViewModel<UserMessageDataView, UserNotification>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public UserMessagesComponentViewModel(IAppCommonsService appCommonsService,
            UserMessagesSharedStateService userMessagesSharedState)
            : base(appCommonsService, userMessagesSharedState) { }
    }
}
