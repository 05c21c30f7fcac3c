/*
 * Shows and edits an employee health check's prescription attributes in a simple grid, keeping its
 * own list and handing every change back to the parent through EntitiesChanged. Add, copy and edit
 * open the attribute edit dialog on a new or copied row, so the shown row is untouched until the
 * dialog is saved. On save, UpdateOrInsertItem matches by Id to either overwrite the existing row
 * or append a new one, and the list is then re-sorted by Description. New rows get decreasing
 * negative ids so each one is matched as a new row.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks;

public partial class EmployeeHealthCheckPrescriptionsSimpleGrid {

    /// <summary>
    /// Decremented before each use, so the first new row gets -1001, the next -1002, and so on;
    /// each new or copied row thus gets an Id not used by any earlier new row, and
    /// UpdateOrInsertItem appends it rather than overwriting another row.
    /// </summary>
    private int _lastNewItemNegativeId = -1000;
    private EmployeeHealthCheckAttributeEditDialog? EditDialog { get; set; }
    private IEnumerable<SanitaryAttribute2> _sanitaryAttributes = Enumerable.Empty<SanitaryAttribute2>();

    [Inject]
    private SanitaryAttributesSharedStateService SanitaryAttributesState { get; set; }

    [Parameter]
    public IEnumerable<EmployeeHealthCheckAttribute2> Entities { get; set; } = Enumerable.Empty<EmployeeHealthCheckAttribute2>();

    [Parameter]
    public EventCallback<IEnumerable<EmployeeHealthCheckAttribute2>> EntitiesChanged { get; set; }
    private AsSimpleGrid<EmployeeHealthCheckAttribute2>? Grid { get; set; }

    protected override void OnInitialized() {
        SortEntities();
    }

    protected override async Task OnInitializedAsync() {

        await base.OnInitializedAsync();

        // Attribute names for the Name column come from this shared list; until it loads,
        // GetSanitaryAttributeName returns empty strings.
        _sanitaryAttributes = await SanitaryAttributesState.GetEntitiesAsync();

    }

    private void HandleGridCommand(GridBaseCommandArgs args) {
        switch (args.CommandType) {
            case GridCommandType.Add:
                OpenEditDialog(null);
                break;
            case GridCommandType.Copy: {
                var selectedItem = Grid?.SelectedItem;
                if (selectedItem is null) {
                    return;
                }

                // The copy gets a fresh negative Id so saving it inserts a new row instead of
                // updating the one it was copied from.
                var newItem = selectedItem.ShallowCopy();
                _lastNewItemNegativeId--;
                newItem.Id = _lastNewItemNegativeId;
                OpenEditDialog(newItem);
                break;
            }
            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;
            case GridCommandType.Edit: {
                var selectedItem = Grid?.SelectedItem;
                if( selectedItem is not null ) {
                    // The dialog edits a copy, so cancelling leaves the grid row as it was.
                    OpenEditDialog(selectedItem.ShallowCopy());
                }
                break;
            }
        }
    }

    private string GetSanitaryAttributeName(EmployeeHealthCheckAttribute2 employeeHealthCheckAttribute) {
        // SingleOrDefault throws if two attributes share the Id, and gives an empty string when
        // none matches.
        return _sanitaryAttributes
            .Where(o => o.Id == employeeHealthCheckAttribute.IdSanitaryAttribute)
            .Select(o => o.Name)
            .SingleOrDefault() ?? string.Empty;
    }

    private void DeleteSelectedItem() {
        var selectedItem = Grid?.SelectedItem;
        if(selectedItem is null) {
            return;
        }
        Grid?.RemoveItem(selectedItem);
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }

    private void UpdateOrInsertItem(EmployeeHealthCheckAttribute2 item) {

        // Existing rows are found by Id; a duplicate Id in Entities makes SingleOrDefault throw.
        var entity = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
        if(entity is null) {
            var newItems = Entities.ToList();
            newItems.Add(item);
            Entities = newItems;
        } else {
            // Edited values are copied into the existing instance, so the same object already held
            // in the list shows the change.
            UtilReflection.ShallowCopy(item, entity, false);
        }

        SortEntities();
    }

    private void OpenEditDialog(EmployeeHealthCheckAttribute2? entity) {

        if(entity is null) {
            _lastNewItemNegativeId--;
            entity = new EmployeeHealthCheckAttribute2 {
                Id = _lastNewItemNegativeId
            };
        }

        // On Cancel the callback returns at once, so neither the list nor the parent is touched.
        EditDialog?.Show(entity, SanitaryAttributeType.Prescription, (result, sessionHealthCheckEdited) => {

            if (result is DialogClosedResult.Cancel) {
                return;
            }

            this.UpdateOrInsertItem(sessionHealthCheckEdited);

            this.StateHasChanged();
        });

    }

    private void SortEntities() {
        // Entities is replaced by a new sorted array, not sorted in place, and the parent is then
        // told of the new sequence.
        this.Entities = this.Entities.OrderBy(o => o.Description).ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }
}
