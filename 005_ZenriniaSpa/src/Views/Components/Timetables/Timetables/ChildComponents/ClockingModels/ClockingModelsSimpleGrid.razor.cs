/*
 * Renders a grid of clocking models plus one shared edit dialog, building the render tree by hand.
 * Grid toolbar commands go through HandleGridCommand: add and copy create entities with decreasing
 * negative ids, and edit passes a shallow copy. The dialog's callback merges the result back by id
 * and then re-sorts. Sorting and deleting push the list to the parent through EntitiesChanged. The
 * grid and the dialog are reached through component references captured during rendering, so
 * commands need a completed first render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.Grid;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ClockingModels
{
    public class ClockingModelsSimpleGrid : ComponentBase
    {
        /// <summary>
        /// Temporary id counter for unsaved rows. Each add or copy decrements it first, giving -1,
        /// -2 and so on, so no two rows created by this instance share an id.
        /// </summary>
        private int _lastNewItemNegativeId = 0;
        
        [Inject]
        private BandCausalsSharedStateService BandCausalsState { get; set; }

        [Parameter]
        public IEnumerable<ClockingModel2> Entities { get; set; } = Enumerable.Empty<ClockingModel2>();

        [Parameter]
        public EventCallback<IEnumerable<ClockingModel2>> EntitiesChanged {get;set;}

        private ClockingModelEditDialog EditDialog {get;set;}

        private AsSimpleGrid<ClockingModel2> Grid { get; set; }

        private IEnumerable<LongValueLabel> DailyBandCausals = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// Loads the daily band causals from shared state, then sorts the incoming entities, which
        /// also reports the sorted array to the parent.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            var dailyBandCausals = await BandCausalsState.GetDailyBandCausals();
            DailyBandCausals = dailyBandCausals.ToValueLabels();
            SortEntities();
        }

        /// <summary>
        /// Sequence numbers are fixed per call site so the renderer can diff. The ItemTemplate
        /// switch picks cell text by column index, so its cases must follow the order of the
        /// columns array.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var columns = new[]
            {
                new AsSimpleColumn(DataStrings.ClockingModels_ClockingTime),
                new AsSimpleColumn(DataStrings.ClockingModels_ClockingDirection),
                new AsSimpleColumn(DataStrings.ClockingModels_Day),
                new AsSimpleColumn(DataStrings.ClockingModels_ComputationType),
                new AsSimpleColumn(DataStrings.ClockingModels_BeginAcceptanceInterval),
                new AsSimpleColumn(DataStrings.ClockingModels_EndAcceptanceInterval)
            };

            builder.OpenComponent<AsSimpleGrid<ClockingModel2>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
            builder.AddAttribute(3, "Title", DataStrings.ClockingModels);
            builder.AddAttribute(4, "Items", Entities);
            // When the grid raises ItemsChanged, the new sequence replaces Entities locally
            // without notifying the parent.
            builder.AddAttribute(5, "ItemsChanged",
                EventCallback.Factory.Create<IEnumerable<ClockingModel2>>(this,
                    new Action<IEnumerable<ClockingModel2>>(value => Entities = value)));
            builder.AddAttribute(6, "ItemTemplate",
                (RenderFragment<SimpleGridItemContext<ClockingModel2>>)(context => itemBuilder =>
                {
                    switch (context.ColumnIndex)
                    {
                        case 0:
                            itemBuilder.AddContent(7, GetClockingTime(context.Item));
                            break;
                        case 1:
                            itemBuilder.AddContent(8, GetClockingDirection(context.Item));
                            break;
                        case 2:
                            itemBuilder.AddContent(9, GetDay(context.Item));
                            break;
                        case 3:
                            itemBuilder.AddContent(10, GetComputationType(context.Item));
                            break;
                        case 4:
                            itemBuilder.AddContent(11, GetBeginAcceptanceInterval(context.Item));
                            break;
                        case 5:
                            itemBuilder.AddContent(12, GetEndAcceptanceInterval(context.Item));
                            break;
                    }
                }));
            // References are assigned only after rendering, so Grid and EditDialog are null before
            // that, and the null-conditional calls below then do nothing.
            builder.AddComponentReferenceCapture(13, value => Grid = (AsSimpleGrid<ClockingModel2>)value);
            builder.CloseComponent();
            builder.AddMarkupContent(14, "\r\n\r\n");
            builder.OpenComponent<ClockingModelEditDialog>(15);
            builder.AddComponentReferenceCapture(16, value => EditDialog = (ClockingModelEditDialog)value);
            builder.CloseComponent();
        }

        private void HandleGridCommand(GridBaseCommandArgs args)
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditDialog(null);
                    break;
                case GridCommandType.Copy:
                    // Copy shallow-copies the selected row and gives it a fresh negative id, so
                    // saving inserts a new row instead of overwriting the source.
                    var entity1 = Grid?.SelectedItem;
                    if (entity1 != null)
                    {
                        entity1 = UtilReflection.ShallowCopy(entity1, false);
                        _lastNewItemNegativeId -= 1;
                        entity1.Id = _lastNewItemNegativeId;
                        OpenEditDialog(entity1);
                    }
                    break;
                case GridCommandType.Delete:
                    DeleteSelectedItem();
                    break;
                case GridCommandType.Edit:
                    var entity2 = Grid?.SelectedItem;
                    // Edit works on a shallow copy that keeps the same id. Cancelling leaves the
                    // row untouched, while saving overwrites it in UpdateOrInsertItem.
                    if (entity2 != null)
                        OpenEditDialog(UtilReflection.ShallowCopy(entity2, false));
                    break;
            }
        }

        /// <summary>
        /// Cells show only the time of day; the date part of stored times is ignored.
        /// </summary>
        private static string GetClockingTime(ClockingModel2 entity) => UtilFormat.TimeFull(entity.ClockingTime.TimeOfDay);

        private static string GetClockingDirection(ClockingModel2 entity) => UtilAppLocalization.GetEnumLabel(entity.ClockingDirection);

        private static string GetComputationType(ClockingModel2 entity) => UtilAppLocalization.GetEnumLabel(entity.ComputationType);

        /// <summary>
        /// Only Day == 1 shows Yes, matching DayValue in the dialog model.
        /// </summary>
        private static string GetDay(ClockingModel2 entity) => entity.Day == 1 ? AppStrings.Commons_Yes : AppStrings.Commons_No;
        
        private static string GetBeginAcceptanceInterval(ClockingModel2 entity) => UtilFormat.TimeFull(entity.BeginAcceptanceInterval.TimeOfDay);
        
        private static string GetEndAcceptanceInterval(ClockingModel2 entity) => UtilFormat.TimeFull(entity.EndAcceptanceInterval.TimeOfDay);
        
        private void DeleteSelectedItem()
        {
            var item = Grid?.SelectedItem;
            if (item == null) return;
            
            Grid?.RemoveItem(item);

            // After the grid removes the item, the parent is notified with Entities as currently
            // held here.
            EntitiesChanged.InvokeAsync(Entities);
            StateHasChanged();
        }

        private void UpdateOrInsertItem(ClockingModel2 item)
        {
            // Matches by id. A hit is overwritten in place by shallow copy, so the same object
            // stays in the list. A miss, such as a new row with id -2, is appended to a new list.
            // SingleOrDefault throws if two rows share the id.
            var detail = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
            if (detail == null)
            {
                var list = Entities.ToList();
                list.Add(item);
                Entities = list;
            }
            else
            {
                UtilReflection.ShallowCopy(item, detail, false);
            }
            // Re-sorting also notifies the parent, so both inserts and updates propagate.
            SortEntities();
        }

        private void OpenEditDialog(ClockingModel2 entity)
        {
            // Null means Add: a blank entity gets the next negative id, for example -3 after two
            // earlier adds or copies.
            if (entity == null)
            {
                _lastNewItemNegativeId -= 1;
                entity = new ClockingModel2
                {
                    Id = _lastNewItemNegativeId
                };
            }

            EditDialog?.Show(entity, (dlg, result) =>
            {
                // Cancel discards the edited copy; any other result merges it and re-renders.
                if (dlg == DialogClosedResult.Cancel) return;
                UpdateOrInsertItem(result);

                StateHasChanged();
            });
        }

        private void SortEntities()
        {
            // Orders by Day, then clocking time, then acceptance start. For example, a Day 0 row
            // at 22:00 sorts before a Day 1 row at 06:00. ToArray materializes the order once.
            Entities = Entities
                .OrderBy(o => o.Day)
                .ThenBy(o => o.ClockingTime)
                .ThenBy(o => o.BeginAcceptanceInterval)
                .ToArray();

            EntitiesChanged.InvokeAsync(Entities);
        }
    }
}
