/*
 * A grid that edits a list of clocking rounding intervals, bound to its parent through Entities
 * and EntitiesChanged. Grid commands open an edit dialog: Add opens it with a new entity, Copy
 * with a shallow copy under a new negative Id, and Edit with a shallow copy of the selection. On
 * any non-cancel close, UpdateOrInsertItem matches the result by Id and either appends it or
 * copies its fields onto the existing entity. The list is then re-sorted and sent to the parent.
 * Delete removes the selected row through the grid and notifies the parent.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingRoundingIntervals;

public partial class ClockingRoundingIntervalsSimpleGrid : ComponentBase
{
    private ClockingRoundingIntervalEditDialog? EditDialog { get; set; }
    private AsSimpleGrid<ClockingRoundingInterval2>? Grid { get; set; }

    /// <summary>
    /// This counter is decremented before each use, so new and copied items get the Ids -1, -2, -3
    /// and so on. Distinct Ids let UpdateOrInsertItem tell these unsaved items apart.
    /// </summary>
    private int _lastNewItemNegativeId;

    [Parameter]
    public IEnumerable<ClockingRoundingInterval2> Entities { get; set; } = Enumerable.Empty<ClockingRoundingInterval2>();

    [Parameter]
    public EventCallback<IEnumerable<ClockingRoundingInterval2>> EntitiesChanged { get; set; }

    protected override void OnInitialized()
    {
        // Sorting on initialisation also pushes the sorted sequence to the parent once.
        SortEntities();
    }

    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                OpenEditDialog(null);
                break;

            case GridCommandType.Copy:
                if (Grid?.SelectedItem is { } entityToDuplicate)
                {
                    // Because the copy gets a fresh Id, saving it inserts a new row instead of
                    // overwriting the original.
                    entityToDuplicate = entityToDuplicate.ShallowCopy();
                    _lastNewItemNegativeId--;
                    entityToDuplicate.Id = _lastNewItemNegativeId;
                    OpenEditDialog(entityToDuplicate);
                }
                break;

            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;

            case GridCommandType.Edit:
                if (Grid?.SelectedItem is { } entityToEdit)
                {
                    // Editing a copy leaves the row unchanged if the dialog is cancelled. On save,
                    // UpdateOrInsertItem copies the fields back onto the original.
                    OpenEditDialog(entityToEdit.ShallowCopy());
                }
                break;
        }
    }

    private static string GetBeginInterval(ClockingRoundingInterval2 entity) => UtilFormat.TimeFull(entity.BeginInterval.TimeOfDay);

    private static string GetEndInterval(ClockingRoundingInterval2 entity) => UtilFormat.TimeFull(entity.EndInterval.TimeOfDay);

    private static string GetClockingDirection(ClockingRoundingInterval2 entity) => UtilAppLocalization.GetEnumLabel(entity.ClockingDirection);

    private static string GetRoundingType(ClockingRoundingInterval2 entity) => UtilAppLocalization.GetEnumLabel(entity.RoundingType);

    /// <summary>
    /// RoundingInterval is read as minutes: for example, 90 becomes 1:30 before formatting.
    /// Tolerance below is handled the same way.
    /// </summary>
    private static string GetRoundingInterval(ClockingRoundingInterval2 entity) => UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.RoundingInterval));

    private static string GetTimeToBeAssigned(ClockingRoundingInterval2 entity) => UtilFormat.TimeFull(entity.TimeToBeAssigned.TimeOfDay);

    private static string GetTolerance(ClockingRoundingInterval2 entity) => UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.Tolerance));

    private void DeleteSelectedItem()
    {
        if (Grid?.SelectedItem is not { } entity)
        {
            return;
        }
        Grid?.RemoveItem(entity);
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }

    private void UpdateOrInsertItem(ClockingRoundingInterval2 item)
    {
        // SingleOrDefault throws if more than one entity shares the Id.
        var found = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
        if (found == null)
        {
            var newList = Entities.ToList();
            newList.Add(item);

            // A new list is assigned instead of changing the bound sequence in place.
            Entities = newList;
        }
        else
        {
            UtilReflection.ShallowCopy(item, found, false);
        }

        SortEntities();
    }

    private void OpenEditDialog(ClockingRoundingInterval2? entity)
    {
        if (entity == null)
        {
            _lastNewItemNegativeId--;
            entity = new ClockingRoundingInterval2 {Id = _lastNewItemNegativeId};
        }
        // A Cancel result is ignored. Any other result leads to an insert or update, a re-sort and
        // a re-render.
        EditDialog?.Show(entity, (dlg, result) =>
        {
            if (dlg == DialogClosedResult.Cancel)
            {
                return;
            }
            UpdateOrInsertItem(result);
            StateHasChanged();
        });
    }

    private void SortEntities()
    {
        // Every change passes through here, so the parent always receives the list ordered by
        // direction and then by begin time, as an array.
        Entities = Entities
            .OrderBy(o=>o.ClockingDirection)
            .ThenBy(o=>o.BeginInterval)
            .ToArray();
        // This call is not awaited, so the method returns before the parent has handled the
        // change.
        EntitiesChanged.InvokeAsync(Entities);
    }
}
