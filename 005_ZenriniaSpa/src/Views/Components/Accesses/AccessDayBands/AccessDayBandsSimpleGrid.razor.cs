/*
 * Renders an editable grid of access day bands, each row showing the begin time, end time and
 * linked access configuration label, with toolbar commands that add, copy, edit or delete rows
 * through an edit dialog. Initialization loads access configurations from shared state to resolve
 * those labels, then sorts the bands by begin time. Copy and edit send shallow copies to the
 * dialog. Confirmed results are merged back by Id or appended, then the list is re-sorted and
 * reported through EntitiesChanged.
 */
using Gallerio.Zenrinia.DomainModel.Accesses;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessDayBands {

    public class AccessDayBandsSimpleGrid : ComponentBase {

        /// <summary>
        /// Id source for rows created here; UpdateOrInsertItem matches on Id, so an id not present
        /// in Entities makes the dialog result append a band instead of updating one.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new();

        [Parameter]
        public IEnumerable<AccessDayBand2> Entities { get; set; } = Enumerable.Empty<AccessDayBand2>();

        [Inject]
        private AccessConfigurationsSharedStateService AccessConfigurationsState { get; set; }

        /// <summary>
        /// Stays empty until OnInitializedAsync finishes loading, so the configuration column
        /// renders blank text until then.
        /// </summary>
        private IEnumerable<Zenrinia.Commons.Collections.LongValueLabel> AccessConfigurations { get; set; } = Enumerable.Empty<Zenrinia.Commons.Collections.LongValueLabel>();

        [Parameter]
        public EventCallback<IEnumerable<AccessDayBand2>> EntitiesChanged { get; set; }
        private AccessDayBandEditDialog EditDialog { get; set; }
        private AsSimpleGrid<AccessDayBand2> Grid { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var columns = new AsSimpleColumn[]
            {
                new AsSimpleColumn(DataStrings.AccessDayBands_BeginInterval),
                new AsSimpleColumn(DataStrings.AccessDayBands_EndInterval),
                new AsSimpleColumn(DataStrings.AccessDayBands_IdAccessConfiguration)
            };
            // ColumnIndex follows the order of the columns array (0 begin, 1 end, 2
            // configuration); any other index adds no content.
            RenderFragment<SimpleGridItemContext<AccessDayBand2>> itemTemplate = context => itemBuilder =>
            {
                switch (context.ColumnIndex)
                {
                    case 0:
                        itemBuilder.AddContent(7, GetBeginInterval(context.Item));
                        break;
                    case 1:
                        itemBuilder.AddContent(8, GetEndInterval(context.Item));
                        break;
                    case 2:
                        itemBuilder.AddContent(9, GetAccessConfiguration(context.Item));
                        break;
                }
            };
            builder.OpenComponent<AsSimpleGrid<AccessDayBand2>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
            builder.AddAttribute(3, "Title", DataStrings.AccessDayBands);
            builder.AddAttribute(4, "Items", Entities);
            // A changed item sequence from the grid only replaces the local Entities; the parent
            // is not notified through this callback.
            builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<AccessDayBand2>>(this, value => Entities = value));
            builder.AddAttribute(6, "ItemTemplate", itemTemplate);
            // Commands read SelectedItem through this reference; it is null before the first
            // render, hence the null-conditional accesses below.
            builder.AddComponentReferenceCapture(10, value => Grid = (AsSimpleGrid<AccessDayBand2>)value);
            builder.CloseComponent();
            builder.AddMarkupContent(11, "\r\n\r\n");
            builder.OpenComponent<AccessDayBandEditDialog>(12);
            builder.AddComponentReferenceCapture(13, value => EditDialog = (AccessDayBandEditDialog)value);
            builder.CloseComponent();
        }

        protected override async Task OnInitializedAsync()
        {
            var accessConfigurations = await AccessConfigurationsState.GetEntitiesAsync();
            AccessConfigurations = accessConfigurations.ToValueLabels();
            // Sorting also raises EntitiesChanged, so the parent receives the ordered sequence
            // right after initialization.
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
                    var item = Grid?.SelectedItem;
                    if (item is not null)
                    {
                        // The copy gets a fresh id, so confirming the dialog appends a new band
                        // rather than overwriting the original.
                        item = UtilReflection.ShallowCopy(item);
                        item.Id = _temporaryIdProvider.GetNextId();
                        OpenEditDialog(item);
                    }
                    break;
                case GridCommandType.Delete:
                    DeleteSelectedItem();
                    break;
                case GridCommandType.Edit:
                    var itemToEdit = Grid?.SelectedItem;
                    if (itemToEdit is not null)
                    {
                        // Editing a copy means a cancelled dialog leaves the row unchanged; on
                        // confirm UpdateOrInsertItem copies the fields back onto the original.
                        OpenEditDialog(UtilReflection.ShallowCopy(itemToEdit));
                    }
                    break;
            }
        }
        private static string GetBeginInterval(AccessDayBand2 entity)
        {
            // Only the time-of-day part is shown; the date part of the value is ignored.
            return UtilFormat.TimeFull(entity.BeginInterval.TimeOfDay);
        }
        private static string GetEndInterval(AccessDayBand2 entity)
        {
            return UtilFormat.TimeFull(entity.EndInterval.TimeOfDay);
        }

        private string GetAccessConfiguration(AccessDayBand2 entity)
        {
            // SingleOrDefault throws if two configurations share a value; no match or a null label
            // yields an empty string.
            return AccessConfigurations.Where(o => o.Value == entity.IdAccessConfiguration).SingleOrDefault()?.Label ?? string.Empty;
        }

        private void DeleteSelectedItem()
        {
            var item = Grid?.SelectedItem;
            if (item is null)
            {
                return;
            }
            Grid?.RemoveItem(item);
            // The notification is started but not awaited before re-rendering.
            EntitiesChanged.InvokeAsync(Entities);
            StateHasChanged();
        }
        private void UpdateOrInsertItem(AccessDayBand2 item)
        {
            // If two bands share an Id, SingleOrDefault throws here.
            var entity = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
            if (entity is null)
            {
                // A new list is built because Entities may be the array produced by SortEntities.
                var entities = Entities.ToList();
                entities.Add(item);
                Entities = entities;
            }
            else
            {
                // Fields are copied onto the existing instance, so references already held by the
                // grid see the edit.
                UtilReflection.ShallowCopy(item, entity);
            }
            SortEntities();
        }
        private void OpenEditDialog(AccessDayBand2 entity)
        {
            if (entity is null)
            {
                entity = new AccessDayBand2()
                {
                    Id = _temporaryIdProvider.GetNextId()
                };
            }
            // The callback ignores Cancel; any other result is merged into Entities, which
            // re-sorts and notifies the parent, then the component re-renders.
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
            // Sorting uses the full DateTime, so a band dated earlier sorts first even if its time
            // of day is later.
            Entities = Entities.OrderBy(o => o.BeginInterval).ToArray();
            EntitiesChanged.InvokeAsync(Entities);
        }
    }
}
