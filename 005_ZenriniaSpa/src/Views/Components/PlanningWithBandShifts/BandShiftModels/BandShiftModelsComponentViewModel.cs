/*
 * Holds the state behind the band shift model screen: visible planning units, the models of the
 * selected unit, the items of the selected model, and positions assigned to units. Initialization
 * loads shift bands, planning positions, band planning unit positions and planning units,
 * subscribing to each state service after its first load so later changes reload just that data.
 * Selection cascades through setters: a new unit id reloads the model list, which may choose a new
 * model id, which reloads that model's items. Loaders end with NotifyDataChanged.
 */
using Blazored.Toast.Services;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftModel;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.ViewModels;

#pragma warning disable 1591

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels
{
    public class BandShiftModelsComponentViewModel : BaseViewModel
    {
        #region Internal state

        private readonly PlanningUnitsSharedStateService _planningUnitsState;
        private readonly BandShiftModelsSharedStateService _bandShiftModelsState;
        private readonly BandPlanningUnitsPositionsSharedStateService _bandPlanningUnitsPositionsState;
        private readonly PlanningPositionsSharedStateService _planningPositionsState;
        private readonly IBandShiftModelRpc _bandShiftModelRpc;
        private readonly ShiftBandsSharedStateService _shiftBandsState;
        private readonly IAppCommonsService _appCommons;
        private long _idSelectedPlanningUnit;
        private long _idSelectedBandShiftModel;

        /// <summary>
        /// Labels for all planning positions, with the planning position id as value and the
        /// PlanningPosition2 as tag. They are used to name rows and to resolve the selected row's
        /// position.
        /// </summary>
        private IEnumerable<LongValueLabel> _planningPositions = Enumerable.Empty<LongValueLabel>();
        /// <summary>
        /// Holds the band planning unit positions of every planning unit, not only the selected
        /// one. The same list instance is cleared and refilled in place.
        /// </summary>
        private readonly List<BandPlanningUnitPosition2> _bandPlanningUnitPositions = new();

        public BandShiftModelsCascadeData CascadeData { get; private set; } = new();
        public IEnumerable<LongValueLabel> PlanningUnitLabels { get; private set; } = Enumerable.Empty<LongValueLabel>();

        #endregion

        #region Selected planning unit model

        public long IdSelectedPlanningUnit
        {
            get => _idSelectedPlanningUnit;

            // Only a real change starts the reload, and the reload is not awaited. The setter
            // returns before the model list and the selection derived from it are updated.
            set
            {
                if (_idSelectedPlanningUnit != value)
                {
                    _idSelectedPlanningUnit = value;
                    _ = UpdateBandShiftModelsListAsync();
                }
            }
        }

        #endregion

        #region Band shift model selection

        public IEnumerable<LongValueLabel> SelectedUnitBandShiftModels { get; set; } = Enumerable.Empty<LongValueLabel>();

        public long IdSelectedBandShiftModel
        {
            get => _idSelectedBandShiftModel;

            // A changed model id starts an unawaited item load. LoadBandShiftModelItemsAsync drops
            // results for an id that is no longer selected.
            set
            {
                if (_idSelectedBandShiftModel != value)
                {
                    _idSelectedBandShiftModel = value;
                    _ = LoadBandShiftModelItemsAsync();
                }
            }
        }

        #endregion

        #region Constructor

        public BandShiftModelsComponentViewModel(BandShiftModelsSharedStateService bandShiftModelsState, PlanningUnitsSharedStateService planningUnitsState,
            BandPlanningUnitsPositionsSharedStateService bandPlanningUnitsPositionsState, PlanningPositionsSharedStateService planningPositionsState,
            IBandShiftModelRpc bandShiftModelRpc, ShiftBandsSharedStateService shiftBandsState, IAppCommonsService appCommons)
        {
            _bandShiftModelsState = bandShiftModelsState;
            _planningUnitsState = planningUnitsState;
            _bandPlanningUnitsPositionsState = bandPlanningUnitsPositionsState;
            _planningPositionsState = planningPositionsState;
            _bandShiftModelRpc = bandShiftModelRpc;
            _shiftBandsState = shiftBandsState;
            _appCommons = appCommons;
        }

        #endregion

        #region ViewModel initialization

        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();

            // Eventing
            CascadeData = new BandShiftModelsCascadeData(HandleCascadeDataChanged);

            // Shift bands
            await LoadShiftBandsDataAsync();
            // Each loader runs once before its subscription, so the view model starts with data
            // and later state changes refresh only that one collection.
            _shiftBandsState.Subscribe(HandleShiftBandsStateChanged);

            // Planning positions
            await LoadPlanningPositionsDataAsync();
            _planningPositionsState.Subscribe(HandlePlanningPositionsStateChanged);

            // Band planning unit positions
            await LoadBandPlanningUnitPositionsDataAsync();
            _bandPlanningUnitsPositionsState.Subscribe(HandleBandPlanningUnitPositionsStateChanged);

            // Planning units
            await LoadPlanningUnitsDataAsync();
            _planningUnitsState.Subscribe(HandlePlanningUnitsStateChanged);

            // Band shift models
            await UpdateBandShiftModelsListAsync();
            // These explicit calls cover the case where the setters never fired because the
            // selection did not change, e.g. it stayed 0. If a setter did fire, the same load may
            // already be running in the background.
            await LoadBandShiftModelItemsAsync();
        }

        #endregion

        #region Event managers

        /// <summary>
        /// CascadeData calls this on its own changes, and the call forwards them to the view.
        /// </summary>
        private void HandleCascadeDataChanged()
        {
            NotifyDataChanged();
        }


        private Task HandleShiftBandsStateChanged(Zenrinia.Spa.State.StateChangedEventArgs args)
        {
            return LoadShiftBandsDataAsync();
        }


        private Task HandlePlanningPositionsStateChanged(Zenrinia.Spa.State.StateChangedEventArgs args)
        {
            return LoadPlanningPositionsDataAsync();
        }


        private Task HandleBandPlanningUnitPositionsStateChanged(Zenrinia.Spa.State.StateChangedEventArgs args)
        {
            return LoadBandPlanningUnitPositionsDataAsync();
        }


        private Task HandlePlanningUnitsStateChanged(Zenrinia.Spa.State.StateChangedEventArgs args)
        {
            return LoadPlanningUnitsDataAsync();
        }

        #endregion

        #region Load entities

        public async Task LoadBandShiftModelItemsAsync()
        {
            IEnumerable<BandShiftModelItem2> bandShiftModelItems;
            // Id 0 means no model is selected, so the items are cleared without a server call.
            if (IdSelectedBandShiftModel == 0)
            {
                bandShiftModelItems = Enumerable.Empty<BandShiftModelItem2>();
            }
            else
            {
                var idRequestedBandShiftModel = IdSelectedBandShiftModel;
                bandShiftModelItems = await _bandShiftModelRpc.GetBandShiftModelItemsAsync(idRequestedBandShiftModel);
                // Another model was selected while this request ran; its own load fills the grid.
                if (idRequestedBandShiftModel != IdSelectedBandShiftModel)
                {
                    return;
                }
            }

            // Update state
            CascadeData.SetBandShiftModelItems(bandShiftModelItems);
            CascadeData.AcceptChanges();

            NotifyDataChanged();
        }

        /// <summary>
        /// Both lookups use Single. This throws InvalidOperationException when no row is selected,
        /// when the selected id is missing from the loaded positions or appears more than once, or
        /// when its planning position has no matching label.
        /// </summary>
        public PlanningPosition2 GetSelectedRowPosition()
        {
            // Get the selected PlanningUnitPosition
            var planningUnitPosition = _bandPlanningUnitPositions
                .Where(o => o.Id == CascadeData.IdBandPlanningUnitPositionSelected)
                .Single();

            // Get the corresponding LongValueLabel
            var longValueLabel = _planningPositions
                .Where(o => o.Value == planningUnitPosition.IdPlanningPosition)
                .Single();

            // Get the PlanningPosition2 from tag property
            return longValueLabel.GetTag<PlanningPosition2>();
        }

        public IEnumerable<LongValueLabel> GetSortedBandPlanningUnitPositionsData()
        {
            // Return values sorted by index
            // First by name
            var planningPositionsById = _planningPositions.ToDictionary(o => o.Value!.Value, o => o.Label);
            // Returns only rows of the selected planning unit, each labelled with its planning
            // position's name and tagged with the row entity. Rows sort by name, then Index: two
            // "Cook" rows with Index 3 and 1 come out as 1, then 3. The dictionary lookup throws
            // KeyNotFoundException if a row refers to a position missing from _planningPositions.
            return _bandPlanningUnitPositions
                .Where(o => o.IdPlanningUnit == IdSelectedPlanningUnit)
                .Select(o => new LongValueLabel(o.Id, planningPositionsById[o.IdPlanningPosition], o))
                .OrderBy(o => o.Label)
                .ThenBy(o => o.GetTag<BandPlanningUnitPosition2>().Index)
                .ToArray();
        }

        private async Task LoadShiftBandsDataAsync()
        {
            var shiftBands = await _shiftBandsState.GetEntitiesAsync();
            CascadeData.ShiftBands = shiftBands.ToValueLabels(true);
            NotifyDataChanged();
        }


        private async Task LoadPlanningPositionsDataAsync()
        {
            var planningPositions = await _planningPositionsState.GetEntitiesAsync();
            _planningPositions = planningPositions.ToValueLabels();
            NotifyDataChanged();
        }


        private async Task LoadBandPlanningUnitPositionsDataAsync()
        {
            // Clearing and then refilling keeps the same list instance that the other methods
            // read.
            _bandPlanningUnitPositions.Clear();
            _bandPlanningUnitPositions.AddRange(await _bandPlanningUnitsPositionsState.GetEntitiesAsync());
            NotifyDataChanged();
        }


        /// <summary>
        /// Refreshes the unit labels and keeps the selection valid. With no units the selection
        /// becomes 0. If the selected id, say 7, is no longer listed, it moves to the first label's
        /// value. Either assignment goes through the setter, which reloads the model list only when
        /// the id actually changes.
        /// </summary>
        private async Task LoadPlanningUnitsDataAsync()
        {
            var planningUnits = await _planningUnitsState.GetEntitiesAsync();
            // Units flagged HideFromLists are left out, so a selected unit that becomes hidden is
            // treated as no longer available below.
            PlanningUnitLabels = planningUnits.Where(o => !o.HideFromLists).ToValueLabels();

            // Ensure that if current is not available then we need to set up a new one, the first one
            if (!PlanningUnitLabels.Any())
            {
                // Means no item is available
                IdSelectedPlanningUnit = 0;
            }
            else if (!PlanningUnitLabels.Any(o => o.Value!.Value == IdSelectedPlanningUnit))
            {
                // Means currently selected planning unit does not exist anymore
                IdSelectedPlanningUnit = PlanningUnitLabels.First().Value!.Value;
            }

            NotifyDataChanged();
        }

        #endregion


        #region Save methods

        /// <summary>
        /// Items whose IdShiftBand is 0 or below are left out of the save. Items reported as new
        /// are stamped with the current domain and the selected model id. The filtered array is
        /// then sent together with that model id.
        /// </summary>
        internal async Task SaveBandShiftModelItemsAsync()
        {
            // Process only not zero shift items
            var entitiesToSave = CascadeData.BandShiftModelItems
                .Where(o => o.IdShiftBand > 0)
                .ToArray(); // Avoid exceptions

            foreach (var entity in entitiesToSave)
            {
                if (entity.IsNew())
                {
                    entity.IdDomain = _appCommons.AppContext.IdDomain;
                    entity.IdBandShiftModel = IdSelectedBandShiftModel;
                }
            }

            await _bandShiftModelRpc.SaveBandShiftModelItemsAsync(IdSelectedBandShiftModel, entitiesToSave);
        }


        /// <summary>
        /// The new position's Index is one above the highest Index across the loaded positions of
        /// all units. For example, 1, 4 and 2 give 5, and an empty list gives 1 through
        /// DefaultIfEmpty(0). The local list itself is not changed here.
        /// </summary>
        internal async Task AddPlanningPositionToModelAsync(long idPlanningPosition)
        {
            // Create and save entity
            var bandPlanningUnitPosition = new BandPlanningUnitPosition2
            {
                IdDomain = _appCommons.AppContext.IdDomain,
                IdPlanningPosition = idPlanningPosition,
                IdPlanningUnit = IdSelectedPlanningUnit,
                // Initial index is the max index this the new one
                Index = _bandPlanningUnitPositions.Select(o => o.Index).DefaultIfEmpty(0).Max() + 1
            };

            await _bandPlanningUnitsPositionsState.SaveEntityAsync(bandPlanningUnitPosition);

            // Notify data changed so state is updated
            NotifyDataChanged();
        }


        /// <summary>
        /// With no unit selected, the list is empty. Otherwise it holds the models whose
        /// IdPlanningUnit matches the selected unit. The selection then falls back to 0 or to the
        /// first model, and a changed id starts the item load through the setter.
        /// </summary>
        internal async Task UpdateBandShiftModelsListAsync()
        {
            // Reset selected model
            if (IdSelectedPlanningUnit == 0)
            {
                SelectedUnitBandShiftModels = Enumerable.Empty<LongValueLabel>();
            }
            else
            {
                var bandShiftModels = await _bandShiftModelsState.GetEntitiesAsync();
                SelectedUnitBandShiftModels = bandShiftModels.Where(o => o.IdPlanningUnit == IdSelectedPlanningUnit).ToValueLabels();
            }

            // Ensure that if current is not available then we need to set up a new one, the first one
            if (!SelectedUnitBandShiftModels.Any())
            {
                // Means no item is available
                IdSelectedBandShiftModel = 0;
            }
            else if (!SelectedUnitBandShiftModels.Any(o => o.Value!.Value == IdSelectedBandShiftModel))
            {
                // Means currently selected band shift model does not exist anymore
                IdSelectedBandShiftModel = SelectedUnitBandShiftModels.First().Value!.Value;
            }

            NotifyDataChanged();
        }

        #endregion

        #region Delete methods

        internal async Task DeleteSelectedBandPlanningUnitPositionAsync()
        {
            // A position must be selected: reading Value on a null
            // IdBandPlanningUnitPositionSelected throws InvalidOperationException.
            await _bandPlanningUnitsPositionsState.DeleteEntityAsync(CascadeData.IdBandPlanningUnitPositionSelected!.Value);
        }


        /// <summary>
        /// Returns null when no label has the selected id, for example while the id is 0. Duplicate
        /// ids would make SingleOrDefault throw.
        /// </summary>
        internal BandShiftModel2? GetSelectedBandShiftModel()
            => SelectedUnitBandShiftModels.Where(o => o.Value == IdSelectedBandShiftModel)
                .Select(o => o.GetTag<BandShiftModel2>()).SingleOrDefault();


        internal async Task DeleteSelectedBandShiftModelAsync()
        {
            // Refreshing after the delete moves the selection off the removed model, to the unit's
            // first remaining model or to 0. That change in turn reloads the items.
            await _bandShiftModelsState.DeleteEntityAsync(IdSelectedBandShiftModel);
            await UpdateBandShiftModelsListAsync();
        }
        #endregion
    }
}

#pragma warning restore 1591
