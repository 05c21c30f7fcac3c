/*
 * Binds the generic shared-state grid view model to access configuration data views and entities,
 * passing the common app services and the access configurations state to its base, and adds no
 * members of its own.
 */
using Zenrinia.Spa.DataViews.Accesses;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessConfigurations;

public class AccessConfigurationsComponentViewModel : BaseSharedStateGridViewModel<AccessConfigurationDataView, AccessConfiguration2>
{
    public AccessConfigurationsComponentViewModel(IAppCommonsService appCommonsService, AccessConfigurationsSharedStateService accessConfigurationsState)
        : base(appCommonsService, accessConfigurationsState)
    {
    }
}
