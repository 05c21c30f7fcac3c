using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using Zenrinia.DomainModel.Metadata;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ExemptsAutomaticVoices;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.OvertimeRoundingIntervalBands;

/// <summary>
/// Componente contenedor del control grid de las bandas de redondeo de horas extra, y del dialogo de edición.
/// </summary>
public class OvertimeRoundingIntervalBandsSimpleGrid : ComponentBase
{
    #region Stored properties.

    /// <summary>
    /// Variable para asignar ids negativos a los nuevos objetos que se añaden al grid, y así evitar que colisionen.
    /// </summary>
    private int _lastNewItemNegativeId;
    
    /// <summary>
    /// Entidades a mostrar en el grid.
    /// </summary>
    [Parameter]
    public IEnumerable<OvertimeRoundingIntervalBand2> Entities { get; set; } = Enumerable.Empty<OvertimeRoundingIntervalBand2>();

    /// <summary>
    /// Evento generado cuando cambian las entidades actuales del grid.
    /// </summary>
    [Parameter]
    public EventCallback<IEnumerable<OvertimeRoundingIntervalBand2>> EntitiesChanged { get; set; }
    
    /// <summary>
    /// Referencia al dialogo de edición de entidades del grid.
    /// </summary>
    private OvertimeRoundingIntervalBandEditDialog EditDialog { get; set; } = null!;

    /// <summary>
    /// Referencia a la vista del grid.
    /// </summary>
    private AsSimpleGrid<OvertimeRoundingIntervalBand2> Grid { get; set; } = null!;

    #endregion


    #region Initialization methods.

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        // Sorts before the first render so the grid always shows bands ordered by begin interval,
        // and pushes that order back to the parent through EntitiesChanged.
        SortEntities();
    }

    #endregion

    #region Rendering.

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var columns = new[]
        {
            new AsSimpleColumn(DataStrings.OvertimeRoundingIntervalBands_BeginInterval),
            new AsSimpleColumn(DataStrings.OvertimeRoundingIntervalBands_EndInterval),
            new AsSimpleColumn(MainStrings.OvertimeRoundingIntervalBands_BeginTime),
            new AsSimpleColumn(MainStrings.OvertimeRoundingIntervalBands_EndTime),
            new AsSimpleColumn(DataStrings.OvertimeRoundingIntervalBands_RoundingType),
            new AsSimpleColumn(DataStrings.OvertimeRoundingIntervalBands_RoundingInterval),
            new AsSimpleColumn(DataStrings.OvertimeRoundingIntervalBands_Tolerance),
            new AsSimpleColumn(DataStrings.OvertimeRoundingIntervalBands_TimeToBeAssigned)
        };

        // Each cell is filled by column index, so the order of cases must match the order of the
        // columns array above; an index with no case renders an empty cell.
        RenderFragment<SimpleGridItemContext<OvertimeRoundingIntervalBand2>> itemTemplate = context => itemBuilder =>
        {
            switch (context.ColumnIndex)
            {
                case 0:
                    itemBuilder.AddContent(7, GetBeginInterval(context.Item));
                    return;
                case 1:
                    itemBuilder.AddContent(8, GetEndInterval(context.Item));
                    return;
                case 2:
                    itemBuilder.AddContent(9, GetBeginTime(context.Item));
                    return;
                case 3:
                    itemBuilder.AddContent(10, GetEndTime(context.Item));
                    return;
                case 4:
                    itemBuilder.AddContent(11, GetRoundingType(context.Item));
                    return;
                case 5:
                    itemBuilder.AddContent(12, GetRoundingInterval(context.Item));
                    return;
                case 6:
                    itemBuilder.AddContent(13, GetTolerance(context.Item));
                    return;
                case 7:
                    itemBuilder.AddContent(14, GetTimeToBeAssigned(context.Item));
                    return;
            }
        };

        // Grid con las bandas de redondeo.
        builder.OpenComponent<AsSimpleGrid<OvertimeRoundingIntervalBand2>>(0);
        // The cast gives the attribute the declared parameter type IEnumerable<AsSimpleColumn>
        // rather than the array type.
        builder.AddAttribute(1, "Columns", columns);
        builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
        builder.AddAttribute(3, "Title", DataStrings.OvertimeRoundingIntervalBands);
        builder.AddAttribute(4, "Items", Entities);
        // Keeps Entities in step when the grid edits its own item list, so later lookups and sorts
        // see the same collection.
        builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<OvertimeRoundingIntervalBand2>>(this, value => Entities = value));
        builder.AddAttribute(6, "ItemTemplate", itemTemplate);
        // Sequence numbers 7 to 14 are used inside the item template, so the capture takes 15 to
        // keep every sequence number in this method distinct.
        builder.AddComponentReferenceCapture(15, value => Grid = (AsSimpleGrid<OvertimeRoundingIntervalBand2>)value);
        builder.CloseComponent();

        // Dialogo de edición.
        builder.OpenComponent<OvertimeRoundingIntervalBandEditDialog>(17);
        // EditDialog is only set after the first render; before that it is null, which is why
        // OpenEditDialog calls it with ?.
        builder.AddComponentReferenceCapture(18, value => EditDialog = (OvertimeRoundingIntervalBandEditDialog)value);
        builder.CloseComponent();
    }

    #endregion
    
    #region Grid events.

    /// <summary>
    /// Maneja el evento para la pulsación de un botón de comando del grid.
    /// </summary>
    /// <param name="args">Argumentos del evento</param>
    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        // Command types without a case are ignored.
        switch (args.CommandType)
        {
            case GridCommandType.Add:

                OpenEditDialog(null);
                return;

            case GridCommandType.Copy:

                // Copy and Edit do nothing when no row is selected.
                var itemToCopy = Grid?.SelectedItem;
                if( itemToCopy != null )
                {
                    // The copy is shallow, so reference-type members stay shared with the source
                    // row; only the Id is replaced.
                    itemToCopy = UtilReflection.ShallowCopy(itemToCopy);
                    // A fresh negative Id makes UpdateOrInsertItem see the copy as new and insert
                    // it instead of overwriting the source. For example, after two additions the
                    // counter is -2, so this copy gets -3.
                    _lastNewItemNegativeId--;
                    itemToCopy.Id = _lastNewItemNegativeId;
                    OpenEditDialog(itemToCopy);
                }

                return;

            case GridCommandType.Delete:

                DeleteSelectedItem();

                return;

            case GridCommandType.Edit:

                var itemToEdit = Grid?.SelectedItem;
                if( itemToEdit != null )
                {
                    // The dialog edits a copy, so cancelling leaves the grid row untouched; on
                    // accept the values are copied back onto the existing instance.
                    OpenEditDialog(UtilReflection.ShallowCopy(itemToEdit));
                }

                return;
        }
    }
        
    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad del intervalo de inicio en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetBeginInterval(OvertimeRoundingIntervalBand2 entity) => UtilFormat.TimeFull(entity.BeginInterval.TimeOfDay);

    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad del intervalo de fin en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetEndInterval(OvertimeRoundingIntervalBand2 entity) => UtilFormat.TimeFull(entity.EndInterval.TimeOfDay);

    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad de la hora de inicio en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetBeginTime(OvertimeRoundingIntervalBand2 entity) => UtilFormat.TimeFull(entity.BeginTime.TimeOfDay);

    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad de la hora de fin en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetEndTime(OvertimeRoundingIntervalBand2 entity) => UtilFormat.TimeFull(entity.EndTime.TimeOfDay);

    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad del tipo de redondeo en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetRoundingType(OvertimeRoundingIntervalBand2 entity) => UtilAppLocalization.GetEnumLabel(entity.RoundingType);

    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad del intervalo de redondeo en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetRoundingInterval(OvertimeRoundingIntervalBand2 entity) => UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.RoundingInterval));
        
    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad del tiempo asignado en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetTimeToBeAssigned(OvertimeRoundingIntervalBand2 entity) => UtilFormat.TimeFull(entity.TimeToBeAssigned.TimeOfDay);
        
    /// <summary>
    /// Obtiene el valor a mostrar para la propiedad de la tolerancia en los grids.
    /// </summary>
    /// <param name="entity">Entidad</param>
    /// <returns>Texto a mostrar</returns>
    private static string GetTolerance(OvertimeRoundingIntervalBand2 entity) => UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.Tolerance));

    #endregion

    #region Private methods.

    /// <summary>
    /// Borra el elemento seleccionado del grid.
    /// </summary>
    private void DeleteSelectedItem()
    {
        // Does nothing when no row is selected.
        var selectedItem = Grid?.SelectedItem;
        if( selectedItem == null )
        {
            return;
        }

        Grid?.RemoveItem(selectedItem);
        // The parent is notified with Entities, so that collection must already reflect the
        // removal made by the grid through ItemsChanged.
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }

    /// <summary>
    /// Trata de actualizar el elemento si ya existe una entrada en el grid, si no, se inserta.
    /// </summary>
    /// <param name="item">Elemento actualizado desde el dialog del grid.</param>
    private void UpdateOrInsertItem(OvertimeRoundingIntervalBand2 item)
    {
        // Tratamos de recuperar un elemento donde la pk sea la misma que la del item que estamos editando.
        var entityFind = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

        // Si no existe, lo añadimos a la fuente de datos ya que es un elemento nuevo que nos llega desde el dialogo.
        if( entityFind == null )
        {
            // A new list is built and assigned, so the parent receives a different collection
            // instead of having the one it passed mutated.
            var entities = Entities.ToList();
            entities.Add( item );
            Entities = entities;
        }
        else
        {
            // Si la entidad existe, copiamos sobre la instancia del item del grid los valores modificados (que son todos los de entrada).
            UtilReflection.ShallowCopy(item, entityFind);
        }

        // Sorting again puts inserted or edited rows back in begin-interval order and notifies the
        // parent.
        SortEntities();
    }

    /// <summary>
    /// Abre el dialogo de edición en modo insertar o editar, dependiendo de si se le pasa una entidad como parámetro.
    /// Si pasamos como parámetro una entidad, se pasará esa entidad al dialogo, en caso contrario, se pasará una nueva entidad para dar opción a la inserción en el detalle.
    /// Con el resultado que obtenemos de dicho dialogo, si se acepta se actualiza la fuente de datos, o en caso contrario no se hacen cambios.
    /// </summary>
    /// <param name="entity">Entidad a editar, o nulo para crear una nueva.</param>
    private void OpenEditDialog(OvertimeRoundingIntervalBand2? entity)
    {
        // New entities get decreasing negative Ids (-1, -2, ...) that cannot collide with each
        // other or with stored Ids, which are assumed positive.
        if( entity == null )
        {
            _lastNewItemNegativeId--;
            entity = new OvertimeRoundingIntervalBand2()
            {
                Id = _lastNewItemNegativeId
            };
        }

        // If the dialog reference has not been captured yet, nothing opens and the new Id is used
        // up.
        EditDialog?.Show(entity, (dlg, result) =>
            {
                if( dlg == DialogClosedResult.Cancel )
                {
                    return;
                }

                // The result is merged by Id: a match copies values onto the existing row;
                // otherwise the row is appended.
                UpdateOrInsertItem(result);

                StateHasChanged();
            });
    }

    /// <summary>
    /// Ordena las entidades del grid.
    /// </summary>
    private void SortEntities()
    {
        // ToArray materializes the order once, so later enumerations do not re-sort and Entities
        // is never a lazy query.
        Entities = Entities.OrderBy(o => o.BeginInterval).ToArray();

        // Notificamos al componente contenedor de que las entidades han cambiado.
        EntitiesChanged.InvokeAsync(Entities);
    }

    #endregion
}
