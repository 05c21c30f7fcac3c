/*
 * Shows the bindings of one rotation period in a grid with three columns: planning unit name,
 * position name, and an editable employee combo box. On initialization it loads band positions,
 * planning positions, planning units and employees from the shared state services into lookup
 * dictionaries and a label list. It then sorts the bindings by unit name and then position name,
 * and reports the new order to the parent through EntitiesChanged. The grid is built by hand in
 * BuildRenderTree, and each cell resolves its names through the dictionaries. Choosing an employee
 * writes the id straight into the binding item.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.PeriodEditor {
    /// <summary>
    /// Tabla "SimpleGrid" que muestra los turnos de un compás.
    /// </summary>
    public class PlanningRotationBindingsSimpleGrid : ComponentBase {
        /// <summary>
        /// Lookup tables keyed by Id. They start empty, so any lookup made before
        /// OnInitializedAsync fills them returns an empty string instead of throwing.
        /// </summary>
        private Dictionary<long, PlanningUnit2> _planningUnitsById = new Dictionary<long, PlanningUnit2>();
        private Dictionary<long, PlanningPosition2> _planningPositionsById = new Dictionary<long, PlanningPosition2>();
        private Dictionary<long, BandPlanningUnitPosition2> _bandPlanningUnitPositionsById = new Dictionary<long, BandPlanningUnitPosition2>();

        [Inject]
        private PlanningPositionsSharedStateService PlanningPositionsState { get; set; }
        [Inject]
        private PlanningUnitsSharedStateService PlanningUnitsState { get; set; }
        [Inject]
        private EmployeesSharedStateService EmployeesState { get; set; }
        [Inject]
        private BandPlanningUnitsPositionsSharedStateService BandPlanningUnitsPositionsState { get; set; }

        [Parameter]
        public IEnumerable<PlanningRotationBinding2> Entities { get; set; } = Enumerable.Empty<PlanningRotationBinding2>();
        [Parameter]
        public EventCallback<IEnumerable<PlanningRotationBinding2>> EntitiesChanged { get; set; }
        private IEnumerable<LongValueLabel> Employees { get; set; } = Enumerable.Empty<LongValueLabel>();

        private AsSimpleGrid<PlanningRotationBinding2> Grid { get; set; }

        protected override async Task OnInitializedAsync() {
            var bandPlanningUnitsPositions = await BandPlanningUnitsPositionsState.GetEntitiesAsync();
            // ToDictionary throws if two entities share an Id, so each Id is expected to be
            // unique.
            _bandPlanningUnitPositionsById = bandPlanningUnitsPositions.ToDictionary(o => o.Id);
            var planningPositions = await PlanningPositionsState.GetEntitiesAsync();
            _planningPositionsById = planningPositions.ToDictionary(o => o.Id);
            var planningUnits = await PlanningUnitsState.GetEntitiesAsync();
            _planningUnitsById = planningUnits.ToDictionary(o => o.Id);
            var employees = await EmployeesState.GetEntitiesAsync();
            Employees = employees.ToValueLabels(true);
            // Sorting runs last because it needs all the dictionaries filled. Run earlier, every
            // key would be "" and the stable OrderBy would leave the order unchanged.
            SortEntities();
        }

        private void SortEntities() {
            // Example: units "B" and "A" put the "A" rows first, and rows with the same unit are
            // ordered by position name. Unknown ids sort as "" ahead of all the others. ToArray
            // fixes the order so the lookups are not repeated on every enumeration.
            Entities = Entities.OrderBy(o => GetPlanningUnitName(o.IdPlanningUnit)).ThenBy(o => GetPlanningUnitNameByBandPlanningUnitPosition(o.IdBandPlanningUnitPosition)).ToArray();
            //Invocar manualmente a la función que se dispara cuando cambia la lista de elementos, para indicar que la lista de elementos se ha alterado.
            EntitiesChanged.InvokeAsync(Entities);
        }

        /// <summary>
        /// Despite its name, this returns the planning position name in two hops: band position,
        /// then IdPlanningPosition, then position name. It returns empty when the id is null or
        /// when either lookup misses.
        /// </summary>
        private string GetPlanningUnitNameByBandPlanningUnitPosition(long? idBandPlanningUnitPosition) {
            if (!idBandPlanningUnitPosition.HasValue) {
                return string.Empty;
            }
            if (!_bandPlanningUnitPositionsById.TryGetValue(idBandPlanningUnitPosition.Value, out var bandPlanningUnitPosition)) {
                return string.Empty;
            }
            if (!_planningPositionsById.TryGetValue(bandPlanningUnitPosition.IdPlanningPosition, out var planningPosition)) {
                return string.Empty;
            }
            return planningPosition.Name;
        }

        private string GetPlanningUnitName(long idPlanningUnit) {
            if (!_planningUnitsById.TryGetValue(idPlanningUnit, out var planningUnit)) {
                return string.Empty;
            }
            return planningUnit.Name;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // The column order must match the case indices in RenderItemCell.
            var columns = new[] {
                new AsSimpleColumn(DataStrings.PlanningRotationBindings_IdPlanningUnit),
                new AsSimpleColumn(DataStrings.PlanningRotationBindings_IdBandPlanningUnitPosition),
                new AsSimpleColumn(DataStrings.PlanningRotationBindings_IdEmployee)
            };
            // Each cell's context is handed to RenderItemCell, which picks the content by
            // ColumnIndex.
            RenderFragment<SimpleGridItemContext<PlanningRotationBinding2>> itemTemplate = context => cellBuilder => RenderItemCell(cellBuilder, context);

            builder.OpenComponent<AsSimpleGrid<PlanningRotationBinding2>>(0);
            builder.AddAttribute(1, "Columns", columns);
            builder.AddAttribute(2, "ShowToolbar", false);
            builder.AddAttribute(3, "Title", DataStrings.PlanningRotationBindings);
            builder.AddAttribute(4, "Items", Entities);
            // Grid changes only reassign Entities locally; this callback does not raise
            // EntitiesChanged.
            builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<PlanningRotationBinding2>>(this, value => Entities = value));
            builder.AddAttribute(6, "ItemTemplate", itemTemplate);
            // Grid is set after the grid renders, so it stays null until the first render.
            builder.AddComponentReferenceCapture(7, value => Grid = (AsSimpleGrid<PlanningRotationBinding2>)value);
            builder.CloseComponent();
        }

        private void RenderItemCell(RenderTreeBuilder builder, SimpleGridItemContext<PlanningRotationBinding2> context) {
            // Any index other than 0, 1 or 2 renders an empty cell.
            switch (context.ColumnIndex) {
                case 0:
                    builder.AddContent(0, GetPlanningUnitName(context.Item.IdPlanningUnit));
                    break;
                case 1:
                    builder.AddContent(1, GetPlanningUnitNameByBandPlanningUnitPosition(context.Item.IdBandPlanningUnitPosition));
                    break;
                case 2:
                    builder.OpenComponent<AsComboBox<LongValueLabel, long>>(2);
                    builder.AddAttribute(3, "Data", Employees);
                    builder.AddAttribute(4, "Value", context.Item.IdEmployee);
                    // The selected id is written into the binding object itself, which is the same
                    // instance the parent passed in, so the parent sees the change without
                    // EntitiesChanged.
                    builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<long>(this, value => context.Item.IdEmployee = value));
                    // Keying by the binding Id keeps each combo box with its own row when rows are
                    // reordered.
                    builder.SetKey(context.Item.Id);
                    builder.CloseComponent();
                    break;
            }
        }
    }
}
