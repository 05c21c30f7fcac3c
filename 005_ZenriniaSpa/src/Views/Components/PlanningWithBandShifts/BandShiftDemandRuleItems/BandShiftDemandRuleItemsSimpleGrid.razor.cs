/*
 * Edits a list of band shift demand rule items in a simple grid and reports changes through
 * EntitiesChanged. Shift bands are loaded from the shared state service and used both to show a
 * band label for each item and to sort the items by that label. Grid commands open an edit dialog
 * on a new item, a copy or the selected item. A confirmed dialog result is merged into Entities by
 * Id or appended, and then the list is re-sorted.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRuleItems
{
    public partial class BandShiftDemandRuleItemsSimpleGrid
    {
        /// <summary>
        /// Ids from here go to new and copied items, and the Id decides in UpdateOrInsertItem
        /// whether a saved item is appended or merged.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider();

        [Inject]
        private ShiftBandsSharedStateService ShiftBandsState { get; set; }

        [Parameter]
        public IEnumerable<BandShiftDemandRuleItem2> Entities { get; set; } = Enumerable.Empty<BandShiftDemandRuleItem2>();

        [Parameter]
        public EventCallback<IEnumerable<BandShiftDemandRuleItem2>> EntitiesChanged { get; set; }

        private IEnumerable<LongValueLabel> ShiftBands { get; set; } = Enumerable.Empty<LongValueLabel>();

        private BandShiftDemandRuleItemEditDialog EditDialog { get; set; }

        private AsSimpleGrid<BandShiftDemandRuleItem2> Grid { get; set; }

        protected override async Task OnInitializedAsync()
        {
            var shiftsBands = await ShiftBandsState.GetEntitiesAsync();
            ShiftBands = shiftsBands.ToValueLabels(false);
            // Sorting has to wait for ShiftBands to load, because SortEntities looks up each
            // item's band label and would throw for any item while the band list is still empty.
            SortEntities();
        }

        private void HandleGridCommand(GridBaseCommandArgs args)
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add: OpenEditDialog(null); break;
                case GridCommandType.Copy:
                    var entityToCopy = Grid?.SelectedItem;
                    if (entityToCopy != null)
                    {
                        var copyOfByDefault = entityToCopy.ShallowCopy();
                        // The copy gets a fresh id so that it is saved as a new item. Edit keeps
                        // the original id, so its saved result merges into the existing item.
                        copyOfByDefault.Id = _temporaryIdProvider.GetNextId();
                        OpenEditDialog(copyOfByDefault);
                    }
                    break;
                case GridCommandType.Delete: DeleteSelectedItem(); break;
                case GridCommandType.Edit:
                    var entityToEdit = Grid?.SelectedItem;
                    if (entityToEdit != null)
                        OpenEditDialog(entityToEdit.ShallowCopy());
                    break;
            }
        }

        private string GetShiftBand(long idShiftBand)
        {
            // Returns an empty label when no band matches. SingleOrDefault throws if two bands
            // share the same id.
            return ShiftBands.Where(o => o.Value == idShiftBand).SingleOrDefault()?.Label
                   ?? string.Empty;
        }

        private void DeleteSelectedItem()
        {
            var selectedItem = Grid?.SelectedItem;
            if (selectedItem is null)
                return;

            Grid?.RemoveItem(selectedItem);
            EntitiesChanged.InvokeAsync(Entities);
            StateHasChanged();
        }

        private void UpdateOrInsertItem(BandShiftDemandRuleItem2 item)
        {
            var copyInList = Entities
                .Where(o => o.Id == item.Id)
                .SingleOrDefault();

            if (copyInList is null)
            {
                // Entities is an array after SortEntities, so a list copy is needed in order to
                // append.
                var temp = Entities.ToList();
                temp.Add(item);
                Entities = temp;
            }
            else
                UtilReflection.ShallowCopy(item, copyInList);

            SortEntities();
            StateHasChanged();
        }

        private void OpenEditDialog(BandShiftDemandRuleItem2 entity)
        {
            if (entity is null)
                entity = new BandShiftDemandRuleItem2 { Id = _temporaryIdProvider.GetNextId() };

            EditDialog?.Show(entity, (dlg, result) =>
            {
                if (dlg == DialogClosedResult.Cancel)
                    return;

                UpdateOrInsertItem(result);
                StateHasChanged();
            });
        }

        private void SortEntities()
        {
            var shiftBandsById = ShiftBands.ToDictionary(o => o.Value.Value, o => o.Label);
            // Throws KeyNotFoundException if an item's IdShiftBand is not among the loaded bands.
            // With band 1 labeled "B" and band 2 labeled "A", items with bands 1 and 2 end up
            // ordered 2, then 1.
            Entities = Entities.OrderBy(o => shiftBandsById[o.IdShiftBand]).ToArray();
            EntitiesChanged.InvokeAsync(Entities);
        }
    }
}
