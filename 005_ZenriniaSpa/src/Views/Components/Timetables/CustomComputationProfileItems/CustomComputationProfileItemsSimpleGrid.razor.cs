/*
 * Shows a list of custom computation profile items ordered by priority. Items are added, copied,
 * edited and deleted through a separate edit dialog, and up and down buttons reorder them by
 * swapping priorities. Entities is a two-way bound parameter: sorts and inserts replace it with a
 * newly sorted array and report that array to the parent through EntitiesChanged. New and copied
 * items get an id from a local TemporaryIdProvider and a priority one above the current maximum.
 * Recalculation labels are loaded once on initialization, so the second column can show a label
 * instead of the stored id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Recalculations;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;

namespace Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfileItems
{
    // ---------------------------------------------------------------
    public class CustomComputationProfileItemsSimpleGrid : ComponentBase
    {
        //
        // PROPIEDADES, CAMPOS ÍNTIMOS
        //

        private readonly TemporaryIdProvider _temporaryIdProvider = new();

        /// <summary>
        /// Supplied by the parent and replaced inside the component on each sort or insert, so the
        /// parent has to bind EntitiesChanged to see the current set.
        /// </summary>
        [Parameter]
        public IEnumerable<CustomComputationProfileItem> Entities { get; set; } = Enumerable.Empty<CustomComputationProfileItem>();

        /// <summary>
        /// Empty until OnInitializedAsync completes, so the recalculation column renders empty text
        /// on any render before that.
        /// </summary>
        private IEnumerable<LongValueLabel> Recalculations { get; set; } = Enumerable.Empty<LongValueLabel>();

        // ---------------------------------------------------------------
        //
        // COMPONENTES
        //

        [Inject] private RecalculationsSharedStateService RecalculationsState { get; set; } = null!;

        //
        // EVENTOS
        //

        [Parameter] public EventCallback<IEnumerable<CustomComputationProfileItem>> EntitiesChanged { get; set; }

        //
        // REFERENCIAS
        //

        private CustomComputationProfileItemEditDialog EditDialog { get; set; } = null!;
        /// <summary>
        /// Assigned by the reference capture during rendering. Handlers use null-conditional access
        /// because it is unset before the first render.
        /// </summary>
        private AsSimpleGrid<CustomComputationProfileItem> Grid { get; set; } = null!;

        //
        // RENDERIZADO
        //

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            AsSimpleColumn[] columns =
            {
                new AsSimpleColumn(DataStrings.CustomComputationProfileItems_Priority),
                new AsSimpleColumn(DataStrings.CustomComputationProfileItems_IdRecalculation)
            };

            builder.OpenComponent<AsSimpleGrid<CustomComputationProfileItem>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommand));
            builder.AddAttribute(3, "Title", DataStrings.CustomComputationProfileItems);
            builder.AddAttribute(4, "Items", Entities);
            // Assigns the grid's new set back without sorting or raising EntitiesChanged.
            // DeleteSelectedItem raises that event itself after removing through the grid.
            builder.AddAttribute(5, "ItemsChanged",
                EventCallback.Factory.Create<IEnumerable<CustomComputationProfileItem>>(this, value => Entities = value));
            builder.AddAttribute(6, "CustomActions", (RenderFragment)(actions =>
            {
                actions.OpenComponent<AsButton>(7);
                actions.AddAttribute(8, "IconClass", CssClasses.Info("fas fa-arrow-up"));
                actions.AddAttribute(9, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonMoveUpClicked));
                actions.CloseComponent();

                actions.OpenComponent<AsButton>(10);
                actions.AddAttribute(11, "IconClass", CssClasses.Info("fas fa-arrow-down"));
                actions.AddAttribute(12, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonMoveDownClicked));
                actions.CloseComponent();
            }));
            builder.AddAttribute(13, "ItemTemplate", (RenderFragment<SimpleGridItemContext<CustomComputationProfileItem>>)(context => cell =>
            {
                // Column 0 shows the priority and column 1 the recalculation label. Any other
                // index renders an empty cell.
                switch (context.ColumnIndex)
                {
                    case 0:
                        cell.AddContent(14, GetPriority(context.Item));
                        return;

                    case 1:
                        cell.AddContent(15, GetRecalculation(context.Item));
                        return;
                }
            }));
            builder.AddComponentReferenceCapture(16, value => Grid = (AsSimpleGrid<CustomComputationProfileItem>)value);
            builder.CloseComponent();

            builder.OpenComponent<CustomComputationProfileItemEditDialog>(17);
            builder.AddComponentReferenceCapture(18, value => EditDialog = (CustomComputationProfileItemEditDialog)value);
            builder.CloseComponent();
        }

        //
        // EVENT HANDLING
        //

        protected override async Task OnInitializedAsync()
        {
            IReadOnlyList<Recalculation2> recalculations = await RecalculationsState.GetEntitiesAsync();
            Recalculations = recalculations.ToValueLabels();
            // Sorts the incoming items and pushes the sorted array to the parent once at startup.
            SortEntities();
        }

        private void HandleGridCommand(GridBaseCommandArgs args)
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditDialog(null);
                    return;

                case GridCommandType.Copy:
                    // Copying needs a selection. The copy gets a new temporary id, so
                    // UpdateOrInsertItem finds no row with that id and appends it. It also gets
                    // the next free priority, so it sorts last: priorities 1, 2 and 5 give 6.
                    if (Grid?.SelectedItem is { } entityCopy)
                    {
                        entityCopy = entityCopy.ShallowCopy(false);
                        entityCopy.Id = _temporaryIdProvider.GetNextId();
                        entityCopy.Priority = GetNextProposedPriority();
                        OpenEditDialog(entityCopy);
                    }
                    return;

                case GridCommandType.Delete:
                    DeleteSelectedItem();
                    return;

                case GridCommandType.Edit:
                    if (Grid?.SelectedItem is { } entityToEdit)
                    {
                        // The dialog receives the result of ShallowCopy rather than the grid row
                        // itself. On save, UpdateOrInsertItem looks for a row with the same Id.
                        OpenEditDialog(entityToEdit.ShallowCopy(false));
                    }
                    return;
            }
        }

        private void HandleButtonMoveDownClicked()
        {
            // Any exception during the move is discarded, so the user sees no error and the list
            // stays as it was when the failure occurred.
            try
            {
                MoveDownSelectedItem();
            }
            catch
            {
                // ignored
            }
        }

        private void HandleButtonMoveUpClicked()
        {
            try
            {
                MoveUpSelectedItem();
            }
            catch
            {
                // ignored
            }
        }

        private void MoveUpSelectedItem()
        {
            CustomComputationProfileItem? selected = Grid?.SelectedItem;
            // Example: with priorities 1, 3 and 7 and 7 selected, the nearest lower priority is 3.
            // After the swap, the selected item holds 3 and the other holds 7, and sorting shows
            // the new order. Items sharing the selected priority are never chosen, because the
            // comparison is strict.
            if (selected is null) return;

            // Busca el siguiente elemento ANTERIOR a este.
            CustomComputationProfileItem? other = Entities.OrderByDescending(o => o.Priority)
                .Where(o => o.Priority < selected.Priority)
                .FirstOrDefault();
            // Null when the selected item already has the lowest priority, so nothing moves.
            if (other is null) return;

            // Intercambia las prioridades.
            (selected.Priority, other.Priority) = (other.Priority, selected.Priority);

            // Reordena los datos y los repinta.
            SortEntities();
            // Repaints the grid from the newly sorted array.
            StateHasChanged();
        }

        private void MoveDownSelectedItem()
        {
            CustomComputationProfileItem? selected = Grid?.SelectedItem;
            if (selected is null) return;

            // Busca el siguiente elemento POSTERIOR a este.
            CustomComputationProfileItem? other = Entities.OrderBy(o => o.Priority)
                .Where(o => o.Priority > selected.Priority)
                .FirstOrDefault();
            // Null when the selected item already has the highest priority. Equal priorities are
            // skipped, as in MoveUpSelectedItem.
            if (other is null) return;

            // Intercambia las prioridades.
            (selected.Priority, other.Priority) = (other.Priority, selected.Priority);

            // Reordena los datos y los repinta.
            SortEntities();
            StateHasChanged();
        }

        private static string GetPriority(CustomComputationProfileItem entity)
        {
            return entity.Priority.ToString();
        }

        private string GetRecalculation(CustomComputationProfileItem entity)
        {
            // Finds the label whose value equals the item's recalculation id. No match gives an
            // empty string, and more than one match makes SingleOrDefault throw.
            return Recalculations.Where(o => o.Value == entity.IdRecalculation)
                .Select(o => o.Label)
                .SingleOrDefault() ?? string.Empty;
        }

        private void DeleteSelectedItem()
        {
            // Si no hay selección, no hace nada.
            CustomComputationProfileItem? selected = Grid?.SelectedItem;
            if (selected is null) return;

            // Si hay selección, borra el registro seleccionado.
            // Los eventos actualizan los datos, etc.
            Grid?.RemoveItem(selected);
            // The returned task is discarded, so the parent is notified without waiting for its
            // handler.
            _ = EntitiesChanged.InvokeAsync(Entities);
            
            StateHasChanged();
        }

        private void UpdateOrInsertItem(CustomComputationProfileItem item)
        {
            // SingleOrDefault throws if two items share an id, so ids must stay unique within
            // Entities.
            CustomComputationProfileItem? entity = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
            // Existing rows are updated in place by handing item and the found instance to
            // UtilReflection.ShallowCopy, so the row object the grid holds is kept.
            if (entity is null)
            {
                // Si no existe, lo añade.
                List<CustomComputationProfileItem> data = Entities.ToList();
                data.Add(item);
                // Building a new array changes the reference, so the parent and the grid receive a
                // different collection instead of a mutated one.
                Entities = data.ToArray();
            }
            else
            {
                // Si existe lo actualiza.
                UtilReflection.ShallowCopy(item, entity, false);
            }

            // Re-sorts, which also raises EntitiesChanged for both inserted and updated items.
            SortEntities();
        }

        private int GetNextProposedPriority()
        {
            // An empty list starts at 1; otherwise the result is the maximum plus one, so gaps
            // left by deletes are not reused.
            if (!Entities.Any()) return 1;
            return Entities.Max(o => o.Priority) + 1;
        }

        private void OpenEditDialog(CustomComputationProfileItem? entity)
        {
            // With no entity given, as for the Add command, a blank item is created with a
            // temporary id and the next priority.
            entity ??= new CustomComputationProfileItem { Id = _temporaryIdProvider.GetNextId(), Priority = GetNextProposedPriority() };

            EditDialog?.Show(entity, Entities, (dlg, result) =>
            {
                // Cancel discards the dialog's result. Every other closing result inserts or
                // updates the item and repaints.
                switch (dlg)
                {
                    case Dialogs.DialogClosedResult.Cancel: return;
                    
                    default:
                        UpdateOrInsertItem(result);
                        StateHasChanged();
                        return;
                }
            });
        }

        private void SortEntities()
        {
            // Acuerdate de actualizar EntitiesChanged porque es el que manda el enlace de datos.
            // Actualiza en el padre el valor de Entities.
            Entities = Entities.OrderBy(o => o.Priority).ToArray();
            // Raised on every sort, including the one in OnInitializedAsync, and the task is not
            // awaited.
            _ = EntitiesChanged.InvokeAsync(Entities);
        }
    }
}
