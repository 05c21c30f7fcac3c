/*
 * Grid that edits an in-memory list of ElasticityInterval2 received as Entities and reports each
 * change through EntitiesChanged. Add, Copy and Edit commands open the edit dialog; Delete removes
 * the selected row. New and copied items take decreasing negative ids from a per-component
 * counter, so they never match an existing row. After a save, the result is merged by id: it is
 * appended if no row matches, or copied onto the matching row otherwise. The list is then
 * re-sorted by BeginTime, which also notifies the parent.
 */
using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ElasticityIntervals;

public partial class ElasticityIntervalsSimpleGrid : ComponentBase {
    #region Borrar
    /// <summary>
    /// Decremented before each use, so new items get -1, -2 and so on, unique for this component's
    /// lifetime.
    /// </summary>
    int _lastNewItemNegativeId = 0;

    [Parameter]
    public EventCallback<IEnumerable<ElasticityInterval2>> EntitiesChanged { get; set; }
    [Parameter]
    public IEnumerable<ElasticityInterval2> Entities { get; set; } = Enumerable.Empty<ElasticityInterval2>();

    ElasticityIntervalEditDialog EditDialog { get; set; } = null!;
    AsSimpleGrid<ElasticityInterval2> Grid { get; set; } = null!;

    protected override void OnInitialized() {
        SortEntities();
    }

    void HandleGridCommand(GridBaseCommandArgs args) {
        switch (args.CommandType) {
            case GridCommandType.Add:
                OpenEditDialog(null);
                break;

            case GridCommandType.Copy: {
                    var selectedItem = Grid?.SelectedItem;
                    if (selectedItem != null) {
                        // The clone gets a fresh negative id, so saving appends a new row instead
                        // of overwriting the source.
                        var clonedItem = selectedItem.ShallowCopy();
                        _lastNewItemNegativeId--;
                        clonedItem.Id = _lastNewItemNegativeId;
                        OpenEditDialog(clonedItem);
                    }
                }
                break;

            case GridCommandType.Edit: {
                    var selectedItem = Grid?.SelectedItem;
                    if (selectedItem != null) {
                        // Edit keeps the id, so UpdateOrInsertItem finds the original row; passing
                        // a copy means the row changes only after a save.
                        OpenEditDialog(selectedItem.ShallowCopy());
                    }
                }
                break;

            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;
        }
    }

    /// <summary>
    /// Shows only the time of day; the date part of BeginTime is ignored.
    /// </summary>
    static string GetBeginTime(ElasticityInterval2 entity) {
        return UtilFormat.TimeFull(entity.BeginTime.TimeOfDay);
    }

    static string GetEndTime(ElasticityInterval2 entity) {
        return UtilFormat.TimeFull(entity.EndTime.TimeOfDay);
    }

    static string GetIntervalType(ElasticityInterval2 entity) {
        return UtilAppLocalization.GetEnumLabel(entity.IntervalType);
    }

    void DeleteSelectedItem() {
        var selectedItem = Grid?.SelectedItem;
        if (selectedItem == null) {
            return;
        }

        Grid?.RemoveItem(selectedItem);
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }

    void UpdateOrInsertItem(ElasticityInterval2 item) {
        // SingleOrDefault throws if two entities share an id.
        var itemToUpdate = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
        if (itemToUpdate == null) {
            // A new list is built because Entities may be the array stored by SortEntities, which
            // cannot grow.
            var entities = Entities.ToList();
            entities.Add(item);
            Entities = entities;
        } else {
            // The existing row object is kept and its properties are overwritten from item, so
            // references to it still see the update.
            UtilReflection.ShallowCopy(item, itemToUpdate);
        }
        SortEntities();
    }

    void OpenEditDialog(ElasticityInterval2? entity) {
        if (entity == null) {
            _lastNewItemNegativeId--;
            entity = new ElasticityInterval2 { Id = _lastNewItemNegativeId };
        }
        EditDialog?.Show(entity, (DialogClosedResult dlg, ElasticityInterval2 result) => {
            // Cancel discards the dialog result; any other result is merged.
            if (dlg == DialogClosedResult.Cancel) {
                return;
            }
            UpdateOrInsertItem(result);
            StateHasChanged();
        });
    }

    void SortEntities() {
        // OrderBy is stable, so rows with equal BeginTime keep their relative order; the
        // InvokeAsync call is not awaited.
        Entities = Entities.OrderBy(o => o.BeginTime).ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }
    #endregion

}
