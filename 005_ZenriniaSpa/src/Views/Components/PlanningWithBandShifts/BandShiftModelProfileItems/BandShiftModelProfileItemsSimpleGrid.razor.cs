/*
 * A Blazor component that shows an ordered list of band shift model profile items in a simple
 * grid, with add, copy, edit and delete commands and up/down buttons for reordering. Entities is
 * two-way bound: each reorder, insert or update re-sorts it by ItemIndex and raises
 * EntitiesChanged so the parent gets the new array. Added and copied items get a temporary id and
 * an ItemIndex one past the current maximum. Edits go through a dialog and are merged back only
 * when it is not cancelled. Model names for the description column are loaded on initialization
 * into a static field shared by all instances.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Commons.Util;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfileItems
{
    #pragma warning disable CS1998
    
    public class BandShiftModelProfileItemsSimpleGrid : ComponentBase
    {
    /// <summary>
    /// Gives ids to items created here, so UpdateOrInsertItem finds no existing row with that Id
    /// and inserts them.
    /// </summary>
    private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider();

        [Inject]
        private BandShiftModelsSharedStateService BandShiftModelState { get; set; }

        [Parameter] public IEnumerable<BandShiftModelProfileItem2> Entities { get; set; } = Enumerable.Empty<BandShiftModelProfileItem2>();
        [Parameter] public EventCallback<IEnumerable<BandShiftModelProfileItem2>> EntitiesChanged { get; set; }
        [Parameter] public long IdPlanningUnit { get; set; }

        /// <summary>Accede al diálogo de edición</summary>
        public BandShiftModelProfileItemEditDialog EditDialog { get; set; }

        /// <summary>Accede al grid interno</summary>
        private AsSimpleGrid<BandShiftModelProfileItem2> Grid { get; set; }

        /// <summary>Modelos de franjas</summary>
        private static IEnumerable<BandShiftModel2> BandShiftModels { get; set; } = Enumerable.Empty<BandShiftModel2>();

        #region INTERFAZ PUBLICA

        protected override async Task OnInitializedAsync()
        {
            // BandShiftModels is static, so each initialization replaces the name list used by
            // every instance of this grid.
            BandShiftModels = await BandShiftModelState.GetEntitiesAsync();
            // Orders the incoming items by ItemIndex before the first render and hands the sorted
            // array back to the parent.
            SortEntities();
        }

        #endregion

        #region RENDERIZADO

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var columns = new AsSimpleColumn[]
            {
                new AsSimpleColumn(DataStrings.BandShiftModelProfileItems_ItemIndex),
                new AsSimpleColumn(DataStrings.BandShiftModel),
            };

            builder.OpenComponent<AsSimpleGrid<BandShiftModelProfileItem2>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
            builder.AddAttribute(3, "Title", DataStrings.BandShiftModelProfiles);
            builder.AddAttribute(4, "Items", Entities);
            // This binding only reassigns Entities locally; it does not raise EntitiesChanged
            // itself.
            builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<BandShiftModelProfileItem2>>(this, value => Entities = value));
            // Two extra buttons next to the grid's own commands, one moving the selected row up
            // and one moving it down.
            builder.AddAttribute(6, "CustomActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<AsButton>(7);
                actions.AddAttribute(8, "IconClass", CssClasses.Info("fas fa-arrow-up"));
                actions.AddAttribute(9, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonMoveUpClicked));
                actions.CloseComponent();
                actions.OpenComponent<AsButton>(11);
                actions.AddAttribute(12, "IconClass", CssClasses.Info("fas fa-arrow-down"));
                actions.AddAttribute(13, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonMoveDownClicked));
                actions.CloseComponent();
            }));
            builder.AddAttribute(14, "ItemTemplate", (RenderFragment<SimpleGridItemContext<BandShiftModelProfileItem2>>)(context => cell =>
            {
                // Column 0 shows the item index and column 1 the model name; any other column
                // index renders nothing.
                switch (context.ColumnIndex)
                {
                    case 0:
                        cell.AddContent(15, GetItemIndex(context.Item));
                        break;
                    case 1:
                        cell.AddContent(16, GetDescription(context.Item));
                        break;
                }
            }));
            // The grid reference is null until the first render, which is why every handler reads
            // SelectedItem through a null-conditional.
            builder.AddComponentReferenceCapture(17, value => Grid = (AsSimpleGrid<BandShiftModelProfileItem2>)value);
            builder.CloseComponent();

            // A single dialog instance is rendered once and reused through Show for add, copy and
            // edit.
            builder.OpenComponent<BandShiftModelProfileItemEditDialog>(19);
            builder.AddComponentReferenceCapture(20, value => EditDialog = (BandShiftModelProfileItemEditDialog)value);
            builder.CloseComponent();
        }

        #endregion

        #region EVENTOS
            
        /// <summary>Gestiona los comandos del grid</summary>
        private void HandleGridCommand(GridBaseCommandArgs args)
        {
            // Command types not listed here are ignored.
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditDialog();
                    break;
                case GridCommandType.Copy:
                    var toCopy = Grid?.SelectedItem;
                    if (toCopy is not null)
                    {
                        // The copy gets a fresh temporary id and the next index, so saving it
                        // inserts a new row instead of overwriting its source; with indexes 1, 2
                        // and 5 the copy gets 6.
                        toCopy = toCopy.ShallowCopy();
                        toCopy.Id = _temporaryIdProvider.GetNextId();
                        toCopy.ItemIndex = GetNextProposaltemIndex();
                        OpenEditDialog(toCopy);
                    }
                    break;
                case GridCommandType.Delete:
                    DeleteSelectedItem();
                    break;
                case GridCommandType.Edit:
                    var toEdit = Grid?.SelectedItem;
                    if (toEdit is not null)
                    {
                        // The dialog edits a copy, so the grid row keeps its values if the dialog
                        // is cancelled; on accept the same Id lets UpdateOrInsertItem merge the
                        // changes back.
                        OpenEditDialog(toEdit.ShallowCopy());
                    }
                    break;
            }
        }

        /// <summary>Gestiona los clicks de los botones de cambio de orden</summary>
        private void HandleButtonMoveDownClicked()
        {
            try
            {
                MoveDownSelectedItem();
            }
            catch
            { }
        }
        private void HandleButtonMoveUpClicked()
        {
            try
            {
                MoveUpSelectedItem();
            }
            catch
            { }
        }

        #endregion

        #region OPERACIONES

        /// <summary>Mueve el ítem seleccionado a la posición siguiente</summary>
        private void MoveDownSelectedItem()
        {
            var selected = Grid?.SelectedItem;
            if (selected is null)
            {
                return;
            }

            // Picks the neighbour with the smallest ItemIndex above the selected one; with indexes
            // 1, 3 and 7 and 3 selected it picks 7. Rows sharing the selected index are skipped.
            var other = Entities
                .OrderBy(o => o.ItemIndex)
                .Where(o => o.ItemIndex > selected.ItemIndex)
                .FirstOrDefault()
                ;

            // The selected row already has the highest index, so nothing moves.
            if (other is null)
            {
                return;
            }

            // Intercambiar los índices
            var temp = selected.ItemIndex;
            // Only the two indexes are swapped, so gaps in the numbering stay as they were: 3 and
            // 7 become 7 and 3.
            selected.ItemIndex = other.ItemIndex;
            other.ItemIndex = temp;

            // Re-sorting puts the rows in their new order and notifies the parent.
            SortEntities();
            StateHasChanged();
        }

        /// <summary>Mueve el ítem seleccionado a la posición anterior</summary>
        private void MoveUpSelectedItem()
        {
            var selected = Grid?.SelectedItem;
            if (selected is null)
            {
                return;
            }

            // Mirror of the move down: the neighbour with the largest ItemIndex below the selected
            // one, or none if it is already first.
            var other = Entities
                .OrderByDescending(o => o.ItemIndex)
                .Where(o => o.ItemIndex < selected.ItemIndex)
                .FirstOrDefault()
                ;

            if (other is null)
            {
                return;
            }

            // Intercambiar los índices
            var temp = selected.ItemIndex;
            selected.ItemIndex = other.ItemIndex;
            other.ItemIndex = temp;

            SortEntities();
            StateHasChanged();
        }

        /// <summary>Eliminar el ítem seleccionado</summary>
        private void DeleteSelectedItem()
        {
            var selected = Grid?.SelectedItem;
            if (selected is null)
            {
                return;
            }

            // Removal is left to the grid; Entities only changes through the ItemsChanged binding,
            // and the parent is then sent the current Entities.
            Grid?.RemoveItem(selected);
            EntitiesChanged.InvokeAsync(Entities);

            StateHasChanged();
        }

        /// <summary>Inserta o actualiza un ítem</summary>
        private void UpdateOrInsertItem(BandShiftModelProfileItem2 item)
        {
            // No match by Id means a new item. SingleOrDefault throws if two items share the Id.
            var current = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
            if (current is null)
            {
                // Entities may be an array after sorting, so a new list is built to append to.
                var x = Entities.ToList();
                x.Add(item);
                Entities = x;
            }
            else
            {
                // The edited values are copied onto the existing instance, so the grid keeps the
                // same object reference.
                UtilReflection.ShallowCopy(item, current);
            }

            SortEntities();
            StateHasChanged();
        }

        /// <summary>Retorna el índice para el nuevo ítem</summary>
        private int GetNextProposaltemIndex()
        {
            // An empty list starts numbering at 1; otherwise the maximum plus one, so indexes 1, 2
            // and 5 give 6.
            if (!Entities.Any())
            {
                return 1;
            }

            return Entities.Max(o => o.ItemIndex) + 1;
        }

        private string GetItemIndex(BandShiftModelProfileItem2 entity) => entity.ItemIndex.ToString();

        /// <summary>
        /// Looks up the model by IdBandShiftModel; an empty string is shown when no model matches
        /// or the list has not loaded yet.
        /// </summary>
        private string GetDescription(BandShiftModelProfileItem2 entity) => BandShiftModels.Where(o => o.Id == entity.IdBandShiftModel).Select(o => o.Name).FirstOrDefault() ?? string.Empty;

        /// <summary>Ordena los elementos</summary>
        private void SortEntities()
        {
            // ToArray fixes the order once, so later enumerations do not re-sort. OrderBy is
            // stable, so rows with equal indexes keep their relative order.
            Entities = Entities
                .OrderBy(o => o.ItemIndex)
                .ToArray();
            // The returned task is not awaited, so the parent is notified without blocking this
            // call.
            EntitiesChanged.InvokeAsync(Entities);
        }

        /// <summary>Abrir el diálogo de edición</summary>
        private void OpenEditDialog(BandShiftModelProfileItem2 entity = null)
        {
            if (entity is null)
            {
                // The Add command passes no entity, so a blank item with a temporary id and the
                // next index is built.
                entity = new BandShiftModelProfileItem2
                {
                    Id = _temporaryIdProvider.GetNextId(),
                    ItemIndex = GetNextProposaltemIndex(),
                };
            }

            // If the dialog reference has not been captured yet, nothing is shown and the call
            // does nothing.
            EditDialog?.Show(entity, IdPlanningUnit, (dlg, result) =>
            {
                // On cancel the entity is dropped; otherwise the instance the dialog edited is
                // inserted or merged.
                if (dlg == DialogClosedResult.Cancel)
                {
                    return;
                }

                UpdateOrInsertItem(entity);
                StateHasChanged();
            });
        }

        #endregion
    }
}
