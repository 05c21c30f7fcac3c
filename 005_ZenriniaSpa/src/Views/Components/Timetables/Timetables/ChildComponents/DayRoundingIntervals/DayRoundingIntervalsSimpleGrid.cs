/*
 * Shows day rounding intervals in a simple grid with add, copy, edit and delete commands, and
 * keeps the list ordered by begin time. Add and copy create items with ever-decreasing negative
 * ids, so unsaved rows stay distinct from each other and from non-negative ids. Edit works on a
 * shallow copy, so cancelling the dialog leaves the row untouched. A saved dialog result is
 * matched by id to update a row in place or be appended, and then the list is re-sorted and
 * reported to the parent through EntitiesChanged.
 */
#nullable disable
namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DayRoundingIntervals;

using global::System.Collections.Generic;
using System;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Util;
using DataStrings = Gallerio.Zenrinia.Data.DataStrings;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.DomainModel.Timetables;

/// <summary> Simple grid for DayRoundingInterval2</summary>
public class DayRoundingIntervalsSimpleGrid : ComponentBase
{
    /// <summary>
    /// Decremented before each use, so the first new item gets -1 and the next -2. It is never
    /// reset during the component's lifetime.
    /// </summary>
    private int _lastNewItemNegativeId;

    /// <summary> DayRoundingIntervals2 </summary>
    [Parameter] public IEnumerable<DayRoundingInterval2> Entities { get; set; } = Enumerable.Empty<DayRoundingInterval2>();

    /// <summary> Callback of DayRoundingIntervals2 </summary>
    [Parameter] public EventCallback<IEnumerable<DayRoundingInterval2>> EntitiesChanged { get; set; }

    /// <summary>
    /// Captured in BuildRenderTree. Before the first render it is null, and OpenEditDialog then
    /// silently does nothing.
    /// </summary>
    private DayRoundingIntervalEditDialog EditDialog { get; set; }

    /// <summary> Simple grid for DayRoundingInterval2 </summary>
    private AsSimpleGrid<DayRoundingInterval2> Grid { get; set; }

    /// <inheritdoc />
    protected override void OnInitialized()
    {
        // Runs once, sorting the initial parameter and reporting it back. Entities that the parent
        // supplies later are not re-sorted here.
        SortEntities();
    }

    /// <summary> Invokes action depending on the received command from the Grid. </summary> 
    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                OpenEditDialog(null);
                break;

            case GridCommandType.Copy:
                var selectedForClone = Grid?.SelectedItem;
                if (selectedForClone != null)
                {
                    // The copy gets a fresh negative id, so saving it appends a new row instead of
                    // overwriting the source row.
                    var clone = selectedForClone.ShallowCopy(false);
                    _lastNewItemNegativeId--;
                    clone.Id = _lastNewItemNegativeId;

                    OpenEditDialog(clone);
                }

                break;

            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;

            case GridCommandType.Edit:

                var selectedForEdit = Grid?.SelectedItem;
                if (selectedForEdit != null)
                {
                    // The copy keeps the row's id, so a save finds the existing row and copies the
                    // fields back into it. Cancel simply drops the copy.
                    var clone = selectedForEdit.ShallowCopy(false);
                    OpenEditDialog(clone);
                }

                break;
        }
    }

    private static string GetBeginInterval(DayRoundingInterval2 entity)
    {
        return UtilFormat.TimeFull(entity.BeginInterval.TimeOfDay);
    }

    private static string GetEndInterval(DayRoundingInterval2 entity)
    {
        return UtilFormat.TimeFull(entity.EndInterval.TimeOfDay);
    }

    private static string GetRoundingType(DayRoundingInterval2 entity)
    {
        return UtilAppLocalization.GetEnumLabel(entity.RoundingType);
    }

    private static string GetRoundingInterval(DayRoundingInterval2 entity)
    {
        // RoundingInterval holds minutes. For example, 90 becomes a TimeSpan of 1:30 before
        // formatting.
        return UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.RoundingInterval));
    }

    private static string GetTimeToBeAssigned(DayRoundingInterval2 entity)
    {
        return UtilFormat.TimeFull(entity.TimeToBeAssigned.TimeOfDay);
    }

    private static string GetTolerance(DayRoundingInterval2 entity)
    {
        return UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.Tolerance));
    }

    /// <summary> Deletes selected item on the simple grid </summary>
    private void DeleteSelectedItem()
    {
        var selectedItem = Grid?.SelectedItem;
        if (selectedItem == null)
        {
            return;
        }

        // The grid removes the row, and Entities is then published to the parent. The ItemsChanged
        // binding in BuildRenderTree is how the grid's list gets assigned back to Entities.
        Grid?.RemoveItem(selectedItem);
        EntitiesChanged.InvokeAsync(Entities);

        StateHasChanged();
    }

    /// <summary> Updates or adds a new item of type DayRoundingInterval2 </summary>    
    private void UpdateOrInsertItem(DayRoundingInterval2 item)
    {
        // SingleOrDefault throws when two entities share an id. The negative ids created here are
        // unique, but the incoming ids are not checked.
        var existingItem = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
        if (existingItem == null)
        {
            // Entities is often an array after SortEntities, so it is copied to a list before
            // appending.
            var entities = Entities.ToList();
            entities.Add(item);
            Entities = entities;
        }
        else
        {
            // Copies the values into the existing object instead of replacing it, so references
            // the grid already holds stay valid.
            UtilReflection.ShallowCopy(item, existingItem, false);
        }

        SortEntities();
    }

    private void OpenEditDialog(DayRoundingInterval2 entity)
    {
        if (entity == null)
        {
            _lastNewItemNegativeId--;
            entity = new DayRoundingInterval2 { Id = _lastNewItemNegativeId };
        }

        EditDialog?.Show(entity, (dlg, result) =>
        {
            // A cancelled dialog changes nothing, and its result object is ignored.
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
        // OrderBy is stable, so rows with equal begin times keep their order. Every sort also
        // notifies the parent with the new array.
        Entities = Entities.OrderBy(o => o.BeginInterval).ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        IEnumerable<AsSimpleColumn> columns = new[]
        {
            new AsSimpleColumn(DataStrings.DayRoundingIntervals_BeginInterval),
            new AsSimpleColumn(DataStrings.DayRoundingIntervals_EndInterval),
            new AsSimpleColumn(DataStrings.DayRoundingIntervals_RoundingType),
            new AsSimpleColumn(DataStrings.DayRoundingIntervals_RoundingInterval),
            new AsSimpleColumn(DataStrings.DayRoundingIntervals_Tolerance),
            new AsSimpleColumn(DataStrings.DayRoundingIntervals_TimeToBeAssigned)
        };

        // ColumnIndex follows the order of the columns array. Index 4 is tolerance and 5 is time
        // to be assigned, matching the headers above.
        RenderFragment<SimpleGridItemContext<DayRoundingInterval2>> itemTemplate = context => itemBuilder =>
        {
            switch (context.ColumnIndex)
            {
                case 0:
                    itemBuilder.AddContent(0, GetBeginInterval(context.Item));
                    break;
                case 1:
                    itemBuilder.AddContent(1, GetEndInterval(context.Item));
                    break;
                case 2:
                    itemBuilder.AddContent(2, GetRoundingType(context.Item));
                    break;
                case 3:
                    itemBuilder.AddContent(3, GetRoundingInterval(context.Item));
                    break;
                case 4:
                    itemBuilder.AddContent(4, GetTolerance(context.Item));
                    break;
                case 5:
                    itemBuilder.AddContent(5, GetTimeToBeAssigned(context.Item));
                    break;
            }
        };

        builder.OpenComponent<AsSimpleGrid<DayRoundingInterval2>>(0);
        builder.AddAttribute(1, "Columns", columns);
        builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
        builder.AddAttribute(3, "Title", DataStrings.DayRoundingIntervals);
        builder.AddAttribute(4, "Items", Entities);
        builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<DayRoundingInterval2>>(this, value =>
        {
            // This is the path by which the grid's own changes to the list become the component's
            // Entities.
            Entities = value;
        }));
        builder.AddAttribute(6, "ItemTemplate", itemTemplate);
        builder.AddComponentReferenceCapture(7, value => Grid = (AsSimpleGrid<DayRoundingInterval2>)value);
        builder.CloseComponent();

        // The dialog is rendered alongside the grid so that the reference capture can fill
        // EditDialog before any command arrives.
        builder.OpenComponent<DayRoundingIntervalEditDialog>(8);
        builder.AddComponentReferenceCapture(9, value => EditDialog = (DayRoundingIntervalEditDialog)value);
        builder.CloseComponent();
    }
}
