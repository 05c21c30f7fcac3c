/*
 * Grid view model for users, backed by the shared users state. It keeps only AppUser entities from
 * that state, so the grid never shows other user types.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Administration.Users;

public class UsersComponentViewModel : BaseSharedStateGridViewModel<UserDataView, User2>
{
    public UsersComponentViewModel(
        IAppCommonsService appCommonsService,
        UsersSharedStateService usersState) : base(appCommonsService, usersState)
    {
    }

    protected override async Task<IEnumerable<User2>> GetEntitiesFromStateAsync()
    {
        var entities = await base.GetEntitiesFromStateAsync();
        // ToArray fixes the filtered list once, so it is not rebuilt each time it is enumerated.
        return entities.Where(o => o.Type == UserType2.AppUser).ToArray();
    }
}
