/*
 * Binds a grid of UserDataView rows to User2 entities, taking all of its behaviour from
 * BaseSharedStateGridViewModel through the commons service and UsersSharedStateService.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.ViewModels.Application
{
    public class UsersComponentViewModel : BaseSharedStateGridViewModel<UserDataView, User2> {
     
        public UsersComponentViewModel(
            IAppCommonsService appCommonsService,
            UsersSharedStateService usersState
        ) : base(appCommonsService, usersState) {
        }

    }
}
