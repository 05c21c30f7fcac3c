/*
 * Specialises the shared-state grid view model for access profiles, using AccessProfileDataView
 * rows and AccessProfile2 entities, and passes the injected services straight to the base.
 */
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.Accesses;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessProfiles;

public class AccessProfilesComponentViewModel : BaseSharedStateGridViewModel<AccessProfileDataView, AccessProfile2>
{
    public AccessProfilesComponentViewModel(IAppCommonsService appCommonsService, AccessProfilesSharedStateService accessProfilesState)
        : base(appCommonsService, accessProfilesState)
    {
    }
}
