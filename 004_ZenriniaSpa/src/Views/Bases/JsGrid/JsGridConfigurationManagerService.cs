/*
 * Looks up saved grid configurations in the shared custom-configuration state: all user grid
 * configurations tagged with a grid id, the unnamed one among them as the default, and that
 * default's details parsed into grid configuration data. Each method builds on the one before it,
 * so each call reads the shared state again.
 */
using Zenrinia.Spa.Model.Application.DataGrid;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.Views.Bases.JsGrid;

internal class JsGridConfigurationManagerService
{
    private CustomConfigurationsSharedStateService CustomConfigurationState { get; set; }

    public JsGridConfigurationManagerService(CustomConfigurationsSharedStateService customConfigurationState)
    {
        CustomConfigurationState = customConfigurationState;
    }

    public async Task<IEnumerable<CustomConfiguration2>> GetGridCustomConfigurationsAsync(string gridId)
    {
        // A null, empty or blank grid id returns an empty sequence without reading the shared
        // state.
        if (string.IsNullOrWhiteSpace(gridId))
        {
            return Enumerable.Empty<CustomConfiguration2>();
        }

        IEnumerable<CustomConfiguration2> configurations = await CustomConfigurationState.GetEntitiesAsync();

        return configurations
            .Where(o => o.ConfigurationType == CustomConfigurationType.UserGridConfiguration && o.Tag == gridId)
            .ToArray();
    }

    public async Task<CustomConfiguration2?> GetDefaultCustomConfigurationAsync(string gridId)
    {
        IEnumerable<CustomConfiguration2> gridConfigurations = await GetGridCustomConfigurationsAsync(gridId);

        // The default is the first configuration in sequence order whose Name is null or empty;
        // null if there is none.
        return gridConfigurations.FirstOrDefault(o => string.IsNullOrEmpty(o.Name));
    }

    public async Task<GridConfigurationData?> GetDefaultGridConfigurationAsync(string gridId)
    {
        CustomConfiguration2? defaultCustomConfiguration = await GetDefaultCustomConfigurationAsync(gridId);

        // Null when no default exists; otherwise whatever GridConfigurationData.TryParse makes of
        // its Details.
        return defaultCustomConfiguration == null ? null : GridConfigurationData.TryParse(defaultCustomConfiguration.Details);
    }
}
