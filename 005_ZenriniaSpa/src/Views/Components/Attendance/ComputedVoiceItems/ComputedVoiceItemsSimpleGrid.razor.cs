/*
 * Shows an editable list of computed voice items in a simple grid, paired with an edit dialog, and
 * keeps the parent's bound Entities in step through EntitiesChanged. When the component
 * initializes, it loads base voices once and uses them to turn each item's IdBaseVoice into a
 * label. Grid commands lead to adding, copying, editing or deleting a row. Add, copy and edit open
 * the dialog on a new item or a shallow copy. A confirmed result is merged back by Id, then the
 * list is re-sorted and passed to the parent.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.ComputedVoiceItems
{
    public class ComputedVoiceItemsSimpleGrid : ComponentBase
    {
        /// <summary>
        /// Gives new and copied items an Id that no existing row holds, so that UpdateOrInsertItem
        /// appends them instead of overwriting a row.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new();

        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;

        [Parameter] public IEnumerable<ComputedVoiceItem2> Entities { get; set; } = Enumerable.Empty<ComputedVoiceItem2>();
        [Parameter] public EventCallback<IEnumerable<ComputedVoiceItem2>> EntitiesChanged { get; set; }

        private ComputedVoiceItemEditDialog? EditDialog { get; set; }
        private AsSimpleGrid<ComputedVoiceItem2>? Grid { get; set; }
        private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var columns = new[]
            {
                new AsSimpleColumn(DataStrings.ComputedVoiceItems_ComputationType),
                new AsSimpleColumn(DataStrings.ComputedVoiceItems_IdBaseVoice),
                new AsSimpleColumn(DataStrings.ComputedVoiceItems_Formula),
            };

            builder.OpenComponent<AsSimpleGrid<ComputedVoiceItem2>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
            builder.AddAttribute(3, "Title", DataStrings.ComputedVoiceItems);
            builder.AddAttribute(4, "Items", Entities);
            // Changes made by the grid to its items are written straight into Entities, and the
            // parent is not notified here.
            builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<ComputedVoiceItem2>>(this, value => Entities = value));
            // The column indexes 0 to 2 follow the order of the columns array above. Any other
            // index renders an empty cell.
            builder.AddAttribute(6, "ItemTemplate", (RenderFragment<SimpleGridItemContext<ComputedVoiceItem2>>)(context => itemBuilder =>
            {
                switch (context.ColumnIndex)
                {
                    case 0:
                        itemBuilder.AddContent(7, GetComputationType(context.Item));
                        break;
                    case 1:
                        itemBuilder.AddContent(8, GetBaseVoice(context.Item));
                        break;
                    case 2:
                        itemBuilder.AddContent(9, GetFormulaPreview(context.Item));
                        break;
                }
            }));
            // The captured grid provides SelectedItem to the command handlers. It stays null until
            // the grid has rendered, so those handlers do nothing before then.
            builder.AddComponentReferenceCapture(10, value => Grid = (AsSimpleGrid<ComputedVoiceItem2>)value);
            builder.CloseComponent();
            builder.AddMarkupContent(11, "\r\n\r\n");
            builder.OpenComponent<ComputedVoiceItemEditDialog>(12);
            builder.AddComponentReferenceCapture(13, value => EditDialog = (ComputedVoiceItemEditDialog)value);
            builder.CloseComponent();
        }


        protected override async Task OnInitializedAsync()
        {
            var baseVoices = await BaseVoicesState.GetEntitiesAsync();
            BaseVoices = baseVoices.ToValueLabels();
            // Entities are sorted once the base voices have loaded, and the sorted list is pushed
            // back to the parent.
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
                    if (Grid?.SelectedItem is { } selItem)
                    {
                        // The copy gets a fresh Id, so confirming the dialog inserts a new row and
                        // leaves the original as it was.
                        var clone = UtilReflection.ShallowCopy(selItem);
                        clone.Id = _temporaryIdProvider.GetNextId();
                        OpenEditDialog(clone);
                    }
                    break;
                case GridCommandType.Delete:
                    DeleteSelectedItem();
                    break;
                case GridCommandType.Edit:
                    if (Grid?.SelectedItem is { } selItem2)
                    {
                        // The dialog works on a copy, so cancelling leaves the row unchanged. On
                        // confirm, the copy still has the same Id, and its fields are copied into
                        // the original row.
                        OpenEditDialog(UtilReflection.ShallowCopy(selItem2));
                    }
                    break;
            }
        }


        private string GetComputationType(ComputedVoiceItem2 entity) => entity.ComputationType.GetEnumLabel();
        /// <summary>
        /// If no base voice matches, the cell is empty. If two base voices share the same value,
        /// SingleOrDefault throws.
        /// </summary>
        private string GetBaseVoice(ComputedVoiceItem2 entity) => BaseVoices.Where(o => o.Value == entity.IdBaseVoice).SingleOrDefault()?.Label ?? string.Empty;
        private string GetFormulaPreview(ComputedVoiceItem2 entity) => entity.Formula.GetStringPreview(100);


        private void DeleteSelectedItem()
        {
            if (Grid?.SelectedItem is not { } item)
            {
                return;
            }

            Grid?.RemoveItem(item);
            // The parent is notified with Entities as it stands after the grid removes the item.
            EntitiesChanged.InvokeAsync(Entities);
            StateHasChanged();
        }


        private void UpdateOrInsertItem(ComputedVoiceItem2 item)
        {
            // If two entities share the same Id, SingleOrDefault throws.
            var entity = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

            if (entity == null)
            {
                var entities = Entities.ToList();
                entities.Add(item);
                Entities = entities;
            }
            else
            {
                // The existing instance is updated in place rather than replaced, so references
                // held by the grid stay valid.
                UtilReflection.ShallowCopy(item, entity);
            }

            SortEntities();
        }

        private void OpenEditDialog(ComputedVoiceItem2? entity)
        {
            // A null entity means Add, so a blank item with a fresh Id is created.
            entity ??= new ComputedVoiceItem2() { Id = _temporaryIdProvider.GetNextId() };

            EditDialog?.Show(entity, (dlg, result) =>
            {
                // Cancel discards the edited copy. Any other result is merged and the component
                // re-renders.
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
            // Positive Ids come first in ascending order, then negative Ids in descending order.
            // For example, 3, -2, 1, -1 becomes 1, 3, -1, -2. An Id of zero matches neither
            // filter, so such an item is not kept.
            var idPositives = Entities.Where(o => o.Id > 0).OrderBy(o => o.Id).ToArray();
            var idNegatives = Entities.Where(o => o.Id < 0).OrderByDescending(o => o.Id).ToArray();
            var rows = new List<ComputedVoiceItem2>(idPositives);
            rows.AddRange(idNegatives);
            Entities = rows.ToArray();
            // Every sort pushes the new array to the parent, including the sort that runs after a
            // dialog merge.
            EntitiesChanged.InvokeAsync(Entities);
        }
    }
}
