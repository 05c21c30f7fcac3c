/*
 * Creates a script-side grid for rows of type T and holds the handle to it. CreateAndRenderAsync
 * builds the table descriptor, turns its fields into column definitions, derives a default
 * configuration of sort and visible fields from them, then has the interop factory create the grid
 * and renders it with the given state and global settings. DestroyGridIstance tears the instance
 * down and clears it, so Grid is null before creation and after destruction.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Model.Application.DataGrid;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.Services.JsInterop.Bases.Grid;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Grid;

namespace Zenrinia.Spa.Views.Bases.JsGrid;

public class JsGridHelper<T>
{
    private readonly IJsInteropObjectsFactoryService _asGridFactoryInteropService;

    private GridConfigurationData? _defaultConfiguration;

    private readonly JsGridSettings _jsGridSettings;

    private AsGridInteropInstance? _gridInstance;

    public List<GridColumnDefinition> ColumnDefinitions { get; private set; } = new();

    public GridBaseHelper GridBaseHelper { get; } = new();

    public JsGridHelper(IJsInteropObjectsFactoryService asGridFactoryInteropService, JsGridSettings jsGridSettings)
    {
        _asGridFactoryInteropService = asGridFactoryInteropService;
        _jsGridSettings = jsGridSettings;
    }

    public AsGridInteropInstance? Grid => _gridInstance;

    public GridConfigurationData? DefaultConfiguration => _defaultConfiguration;

    public async Task CreateAndRenderAsync(JsGridState defaultGridState, JsGridGlobalSettings gridGlobalSettings)
    {
        // Build runs first so that the Fields read for the columns come from the built descriptor.
        _jsGridSettings.TableDescriptor.Build();

        // Definitions are appended to the existing list, which is not cleared first.
        CreateColumnDefinitions();

        _defaultConfiguration = CreateDefaultConfiguration(_jsGridSettings.GridId, ColumnDefinitions);

        _gridInstance = await _asGridFactoryInteropService.CreateGridAsync(_jsGridSettings.GridId, _jsGridSettings.IdGridElement, ColumnDefinitions);

        await _gridInstance.RenderAsync(defaultGridState, gridGlobalSettings);
    }

    public void DestroyGridIstance()
    {
        // With no instance, Destroy and Dispose are skipped and the call does nothing.
        _gridInstance?.Destroy();
        _gridInstance?.Dispose();
        _gridInstance = null;
    }

    private static GridConfigurationData CreateDefaultConfiguration(string gridId, IEnumerable<GridColumnDefinition> columnDefinitions)
    {
        var configuration = new GridConfigurationData {
            GridId = gridId,
            SortingFields = columnDefinitions
                .Where(o => o.SortOrder > -1)
                .OrderBy(o => o.SortOrder)
                .Select(o => new GridSortingField(o.Field, o.SortAscending))
                .ToArray(),
            GroupActive = false,
            VisibleFields = columnDefinitions
                .Where(o => o.Visible)
                .OrderBy(o => o.ColumnOrder)
                .Select(o => new GridVisibleField(o.Field, o.Width))
                .ToArray()
        };

        return configuration;
    }

    private void CreateColumnDefinitions()
    {
        List<GridColumnDefinition> gridColumnDefinitions = GridBaseHelper.BuildColumnsFromMetadata<T>(_jsGridSettings.TableDescriptor.Fields);

        ColumnDefinitions.AddRange(gridColumnDefinitions);
    }
}
