/*
 * Shows a parent-owned list of day intervals in a simple grid, sorted by begin time, with add,
 * copy, edit and delete commands. Add, copy and edit all go through the edit dialog. A saved
 * result is inserted or merged by id, then the list is re-sorted and pushed back through
 * EntitiesChanged. Unsaved items get decreasing negative ids so they never collide with each other
 * or with stored ids.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Microsoft.AspNetCore.Components;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DayIntervals;

public partial class DayIntervalsSimpleGrid
{
    /// <summary>
    /// Decremented before use, so the first new item gets -1, the next -2, and so on, for this
    /// component's lifetime.
    /// </summary>
    private int _lastNewItemNegativeId;
    
    [Parameter]
    public IEnumerable<DayInterval2> Entities { get; set; } = Enumerable.Empty<DayInterval2>();

    [Inject]
    private BandCausalsSharedStateService BandCausalsState { get; set; } = default!;

    private IEnumerable<LongValueLabel> DailyBandCausals { get; set; } = Enumerable.Empty<LongValueLabel>();

    [Parameter]
    public EventCallback<IEnumerable<DayInterval2>> EntitiesChanged { get; set; }

    private DayIntervalEditDialog? EditDialog { get; set; }

    private AsSimpleGrid<DayInterval2>? Grid { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The causal labels are cached once, so GetTimeIntervalCausal can resolve ids for each row
        // without further calls.
        BandCausal2[] dailyBandCausals = await BandCausalsState.GetDailyBandCausals();
        DailyBandCausals = dailyBandCausals.ToValueLabels();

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
                var itemToClone = Grid?.SelectedItem;
                if (itemToClone != null)
                {
                    // The copy gets a fresh negative id, so saving it inserts a new row instead of
                    // overwriting the source row.
                    var cloned = itemToClone.ShallowCopy()!;
                    _lastNewItemNegativeId--;
                    cloned.Id = _lastNewItemNegativeId;
                    OpenEditDialog(cloned);
                }

                break;
            
            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;
            
            case GridCommandType.Edit:
                var itemToEdit = Grid?.SelectedItem;
                if (itemToEdit != null)
                {
                    // A copy is edited so that the grid row stays unchanged if the dialog is
                    // cancelled.
                    OpenEditDialog(itemToEdit.ShallowCopy());
                }
                break;
        }
    }

    private static string GetBeginInterval(DayInterval2 entity)
    {
        return entity.BeginInterval.TimeOfDay.TimeFull();
    }
    
    private static string GetEndInterval(DayInterval2 entity)
    {
        return entity.EndInterval.TimeOfDay.TimeFull();
    }

    private string GetTimeIntervalCausal(DayInterval2 entity)
    {
        // An unknown or unset causal id shows as an empty cell.
        return DailyBandCausals.Where(o => o.Value == entity.IdTimeIntervalCausal).SingleOrDefault()?.Label ?? string.Empty;
    }

    private void DeleteSelectedItem()
    {
        var item = Grid?.SelectedItem;
        // If no row is selected, nothing happens.
        if (item == null)
        {
            return;
        }

        Grid?.RemoveItem(item);
        
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }

    private void UpdateOrInsertItem(DayInterval2 item)
    {
        // The id decides between inserting and updating. New and copied items carry unused
        // negative ids, so they always take the insert branch.
        var itemToUpdate = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
        
        if (itemToUpdate == null)
        {
            // A list copy is built because Entities is only an IEnumerable and may be an array.
            var list = Entities.ToList();
            list.Add(item);
            Entities = list;
        }
        else
        {
            // The existing instance is passed to UtilReflection.ShallowCopy with the edited item
            // rather than being replaced in the sequence.
            UtilReflection.ShallowCopy(item, itemToUpdate);
        }
        
        // Sorting also raises EntitiesChanged, so both the insert and the update paths notify the
        // parent.
        SortEntities();
    }

    private void OpenEditDialog(DayInterval2? entity)
    {
        if (entity == null)
        {
            _lastNewItemNegativeId--;
            entity = new DayInterval2 { Id = _lastNewItemNegativeId };
        }
        
        // Nothing opens while the dialog reference is still unset.
        EditDialog?.Show(entity, (dlg, result) =>
        {
            // A cancelled dialog leaves the list as it was.
            if (dlg == Dialogs.DialogClosedResult.Cancel)
            {
                return;
            }

            UpdateOrInsertItem(result);
            
            StateHasChanged();
        });
    }

    private void SortEntities()
    {
        // The sort is materialised to an array so the order is fixed. The change event is raised
        // without awaiting it.
        Entities = Entities.OrderBy(o => o.BeginInterval).ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }
}
