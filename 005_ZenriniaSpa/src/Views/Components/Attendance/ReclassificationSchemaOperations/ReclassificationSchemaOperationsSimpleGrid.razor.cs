/*
 * Renders an editable grid of reclassification schema operations and keeps the bound Entities list
 * in step with the parent through EntitiesChanged. On init it loads base voices from the shared
 * state service, so that voice ids can be shown as labels, and then sorts the list. Add, Copy and
 * Edit open the edit dialog with either a new item or a shallow copy. A save merges the result
 * back by Id and sorts again, while Delete removes the selected grid item and notifies the parent.
 * The Grid and EditDialog references are captured during rendering and are null-guarded wherever
 * commands use them.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemaOperations {

    public class ReclassificationSchemaOperationsSimpleGrid : ComponentBase {
        /// <summary>
        /// New and copied items get their Id from this provider; SortEntities treats any negative
        /// Id as temporary and places it after the positive ones.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider();

        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        [Parameter]
        public IEnumerable<ReclassificationSchemaOperation2> Entities { get; set; } = Enumerable.Empty<ReclassificationSchemaOperation2>();

        [Parameter] public EventCallback<IEnumerable<ReclassificationSchemaOperation2>> EntitiesChanged { get; set; }

        /// <summary>
        /// Filled once in OnInitializedAsync; until then every voice lookup yields an empty label.
        /// </summary>
        private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        private ReclassificationSchemaOperationEditDialog EditDialog { get; set; } = default!;

        private AsSimpleGrid<ReclassificationSchemaOperation2> Grid { get; set; } = default!;

        protected override async Task OnInitializedAsync() {
            IReadOnlyList<BaseVoice2> baseVoices = await BaseVoicesState.GetEntitiesAsync();

            BaseVoices = baseVoices.ToValueLabels();

            SortEntities();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            AsSimpleColumn[] columns = new AsSimpleColumn[] {
                new AsSimpleColumn(DataStrings.ReclassificationSchemaOperations_OperationType),
                new AsSimpleColumn(DataStrings.ReclassificationSchemaOperations_IdVoiceSource),
                new AsSimpleColumn(DataStrings.ReclassificationSchemaOperations_IdVoiceTarget),
            };

            builder.OpenComponent<AsSimpleGrid<ReclassificationSchemaOperation2>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
            builder.AddAttribute(3, "Title", DataStrings.ReclassificationSchemaOperations);
            builder.AddAttribute(4, "Items", Entities);
            // This only replaces the local reference; the parent is not notified here.
            builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<ReclassificationSchemaOperation2>>(
                this, value => { Entities = value; }
            ));
            // The column index picks each cell's content: column 0 shows the localized enum label,
            // and columns 1 and 2 resolve the source and target voice ids to labels.
            builder.AddAttribute(6, "ItemTemplate", (RenderFragment<SimpleGridItemContext<ReclassificationSchemaOperation2>>)(context => itemBuilder => {
                switch(context.ColumnIndex) {
                    case 0: itemBuilder.AddContent(7, GetOperationType(context.Item)); break;

                    case 1: itemBuilder.AddContent(8, GetBaseVoice(context.Item.IdVoiceSource)); break;

                    case 2: itemBuilder.AddContent(9, GetBaseVoice(context.Item.IdVoiceTarget)); break;
                }
            }));
            builder.AddComponentReferenceCapture(10, value => Grid = (AsSimpleGrid<ReclassificationSchemaOperation2>)value);
            builder.CloseComponent();

            builder.AddMarkupContent(11, "\r\n\r\n");

            builder.OpenComponent<ReclassificationSchemaOperationEditDialog>(12);
            builder.AddComponentReferenceCapture(13, value => EditDialog = (ReclassificationSchemaOperationEditDialog)value);
            builder.CloseComponent();
        }

        private void HandleGridCommand(GridBaseCommandArgs args) {
            switch(args.CommandType) {
                case GridCommandType.Add: OpenEditDialog(null); break;

                // The copy gets a fresh Id, so saving it inserts a new entry instead of
                // overwriting the original.
                case GridCommandType.Copy: {
                    ReclassificationSchemaOperation2? sel = Grid?.SelectedItem;

                    if(sel != null) {
                        sel = UtilReflection.ShallowCopy(sel);
                        sel.Id = _temporaryIdProvider.GetNextId();

                        OpenEditDialog(sel);
                    }
                }
                break;

                case GridCommandType.Delete: DeleteSelectedItem(); break;

                // The dialog edits a shallow copy, so closing it without saving leaves the grid
                // item unchanged; on save, UpdateOrInsertItem copies the fields back into the
                // entity with the same Id.
                case GridCommandType.Edit: {
                    ReclassificationSchemaOperation2? sel = Grid?.SelectedItem;

                    if(sel != null) {
                        OpenEditDialog(UtilReflection.ShallowCopy(sel));
                    }
                }
                break;
            }
        }

        private string GetOperationType(ReclassificationSchemaOperation2 entity) {
            return UtilAppLocalization.GetEnumLabel(entity.OperationType);
        }

        private string GetBaseVoice(long idBaseVoice) {
            // An id that no voice has yields an empty string, and SingleOrDefault throws if two
            // voices share the id.
            return BaseVoices.Where(o => o.Value == idBaseVoice).SingleOrDefault()?.Label ?? string.Empty;
        }

        private void DeleteSelectedItem() {
            ReclassificationSchemaOperation2? sel = Grid?.SelectedItem;

            if(sel == null) {
                return;
            }

            // EntitiesChanged is then raised with Entities as it stands after the grid removal.
            Grid?.RemoveItem(sel);

            EntitiesChanged.InvokeAsync(Entities);

            StateHasChanged();
        }

        private void UpdateOrInsertItem(ReclassificationSchemaOperation2 item) {
            // SingleOrDefault throws if more than one entity already has this Id.
            ReclassificationSchemaOperation2? existing = Entities.Where(
                o => o.Id == item.Id
            ).SingleOrDefault();

            if(existing == null) {
                List<ReclassificationSchemaOperation2> items = Entities.ToList();

                items.Add(item);

                Entities = items;
            } else {
                // For an existing item, the edited fields are copied into the instance already in
                // the list, so its reference in Entities stays the same.
                UtilReflection.ShallowCopy(item, existing);
            }

            SortEntities();
        }

        private void OpenEditDialog(ReclassificationSchemaOperation2? entity) {
            if(entity == null) {
                // A new item starts with only a temporary Id set.
                entity = new() {
                    Id = _temporaryIdProvider.GetNextId(),
                };
            }

            // The merge runs only when the dialog closes as Saved; any other result discards the
            // edited copy.
            EditDialog?.Show(entity, (dlg, result) => {
                if(dlg == DialogClosedResult.Saved) {
                    UpdateOrInsertItem(result);

                    StateHasChanged();
                }
            });
        }

        /// <summary>
        /// Orders positive ids ascending, then negative ids descending: for example, ids 5, -2, 3,
        /// -1 become 3, 5, -1, -2. An item with Id 0 matches neither filter and is left out of the
        /// result.
        /// </summary>
        private void SortEntities() {
            ReclassificationSchemaOperation2[] positives = Entities.Where(
                o => o.Id > 0
            ).OrderBy(o => o.Id).ToArray();

            ReclassificationSchemaOperation2[] temporaries = Entities.Where(
                o => o.Id < 0
            ).OrderByDescending(o => o.Id).ToArray();

            List<ReclassificationSchemaOperation2> all = new(positives);

            all.AddRange(temporaries);

            Entities = all.ToArray();

            // The returned task is not awaited, so the parent's handler may still be running after
            // this method returns.
            EntitiesChanged.InvokeAsync(Entities);
        }
    }
}
