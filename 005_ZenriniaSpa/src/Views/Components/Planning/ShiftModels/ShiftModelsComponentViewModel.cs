/*
 * Backs a planning screen where the user picks a planning unit, then one of that unit's shift
 * models, and edits the model's items in a grid beside the unit's positions. Planning positions,
 * unit positions and units are read from shared state services at init, and each is reloaded when
 * its service reports a change. Choosing a unit rebuilds its shift-model list and keeps a valid
 * model selected. Choosing a model fetches its items over RPC and pushes them, with the unit's
 * sorted positions, into CascadeData.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Planning.ShiftModel;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Services.Application;
using System.Collections.Generic;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels;

public class ShiftModelsComponentViewModel : BaseViewModel
{
   private long _idSelectedPlanningUnit;
   private long _idSelectedShiftModel;
   private readonly PlanningUnitsSharedStateService _planningUnitsState;
   private readonly ShiftModelsSharedStateService _shiftModelsState;
   private readonly PlanningUnitsPositionsSharedStateService _planningUnitsPositionsState;
   private readonly PlanningPositionsSharedStateService _planningPositionsState;
   private readonly IShiftModelRpc _shiftModelRpc;
   private readonly IAppCommonsService _appCommons;
   /// <summary>
   /// Cache of the unit positions for every unit, filtered to the selected unit only when read.
   /// Each reload clears and refills the same list instance.
   /// </summary>
   private readonly List<PlanningUnitPosition2> _planningUnitPositions = [];

   /// <summary>
   /// OnInitAsync replaces this with an instance built with HandleCascadeDataChanged, so edits in
   /// the grid data raise NotifyDataChanged.
   /// </summary>
   public ShiftModelsCascadeData CascadeData { [ExcludeFromCodeCoverage] get; private set; } = new();

   public IEnumerable<LongValueLabel> PlanningPositions { [ExcludeFromCodeCoverage] get; set; } = [];

   public IEnumerable<LongValueLabel> PlanningUnitLabels { [ExcludeFromCodeCoverage] get; private set; } = [];

   public IEnumerable<LongValueLabel> SelectedUnitShiftModels { [ExcludeFromCodeCoverage] get; set; } = [];

   public ShiftModelsComponentViewModel(
      ShiftModelsSharedStateService shiftModelsState,
      PlanningUnitsSharedStateService planningUnitsState,
      PlanningUnitsPositionsSharedStateService planningUnitsPositionsState,
      PlanningPositionsSharedStateService planningPositionsState,
      IShiftModelRpc shiftModelRpc,
      IAppCommonsService appCommons)
   {
      _shiftModelsState = shiftModelsState;
      _planningUnitsState = planningUnitsState;
      _planningUnitsPositionsState = planningUnitsPositionsState;
      _planningPositionsState = planningPositionsState;
      _shiftModelRpc = shiftModelRpc;
      _appCommons = appCommons;
   }

   /// <summary>
   /// A different value starts UpdateShiftModelsListAsync without awaiting it. Assigning the
   /// current value does nothing. The list update may in turn change IdSelectedShiftModel, which
   /// chains into an item load.
   /// </summary>
   public long IdSelectedPlanningUnit
   {
      get => _idSelectedPlanningUnit;
      set
      {
         if (_idSelectedPlanningUnit != value)
         {
            _idSelectedPlanningUnit = value;
            UpdateShiftModelsListAsync();
         }
      }
   }

   /// <summary>
   /// A different value starts LoadShiftModelItemsAsync without awaiting it.
   /// </summary>
   public long IdSelectedShiftModel
   {
      get => _idSelectedShiftModel;
      set
      {
         if (_idSelectedShiftModel != value)
         {
            _idSelectedShiftModel = value;
            LoadShiftModelItemsAsync();
         }
      }
   }

   /// <summary>
   /// Positions load first because GetSortedPlanningUnitPositionsData looks up their labels. The
   /// awaited calls at the end load the model list and items even when loading units left the
   /// selection unchanged, for example at 0.
   /// </summary>
   protected override async Task OnInitAsync()
   {
      await base.OnInitAsync();
      
      CascadeData = new ShiftModelsCascadeData(HandleCascadeDataChanged);
      await LoadPlanningPositionsDataAsync();
      _planningPositionsState.Subscribe(HandlePlanningPositionsStateChanged);

      await LoadPlanningUnitPositionsDataAsync();
      _planningUnitsPositionsState.Subscribe(HandlePlanningUnitPositionsStateChanged);

      await LoadPlanningUnitsDataAsync();
      _planningUnitsState.Subscribe(HandlePlanningUnitsStateChanged);

      await UpdateShiftModelsListAsync();
      await LoadShiftModelItemsAsync();
   }

   private void HandleCascadeDataChanged() => NotifyDataChanged();

   private Task HandlePlanningPositionsStateChanged(StateChangedEventArgs a) => LoadPlanningPositionsDataAsync();

   private Task HandlePlanningUnitPositionsStateChanged(StateChangedEventArgs a) => LoadPlanningUnitPositionsDataAsync();

   private Task HandlePlanningUnitsStateChanged(StateChangedEventArgs a) => LoadPlanningUnitsDataAsync();

   public async Task LoadShiftModelItemsAsync()
   {
      var idShiftModel = _idSelectedShiftModel;
      // Id 0 means no model is selected, so the grid is emptied without an RPC call.
      IEnumerable<ShiftModelItem2> shiftModelItems = idShiftModel == 0 ? [] : await _shiftModelRpc.GetShiftModelItemsAsync(idShiftModel);

      // The selection changed while loading; the load for the newer selection fills the grid.
      if (idShiftModel != _idSelectedShiftModel)
         return;

      CascadeData.SetShiftModelItems(shiftModelItems);
      // Positions are refreshed together with the items because the selected unit may have changed
      // since the last load.
      CascadeData.SetPlanningUnitPositions(GetSortedPlanningUnitPositionsData());
      CascadeData.AcceptChanges();

      NotifyDataChanged();
   }

   public PlanningPosition2 GetSelectedColumnPosition() => new();

   public IEnumerable<LongValueLabel> GetSortedPlanningUnitPositionsData()
   {
      // Every position of the selected unit must reference an id present in PlanningPositions.
      // Otherwise the dictionary lookup below throws.
      var planningPositionsById = PlanningPositions.ToDictionary(o => o.Value.Value, o => o.Label);

      // Orders by position label, then by Index. For example, two "Nurse" rows with Index 3 and 1
      // come out as 1, then 3. ToArray takes a snapshot, so later changes to the cache do not
      // alter the result.
      var puPositions = _planningUnitPositions.Where(o => o.IdPlanningUnit == IdSelectedPlanningUnit)
         .Select(o => new LongValueLabel(o.Id, planningPositionsById[o.IdPlanningPosition], o)).OrderBy(o => o.Label)
         .ThenBy(o => o.GetTag<PlanningUnitPosition2>().Index);

      return puPositions.ToArray();
   }

   private async Task LoadPlanningPositionsDataAsync()
   {
      var ensPlanningPositions = await _planningPositionsState.GetEntitiesAsync();
      PlanningPositions = ensPlanningPositions.ToValueLabels();
      
      NotifyDataChanged();
   }

   private async Task LoadPlanningUnitPositionsDataAsync()
   {
      _planningUnitPositions.Clear();
      _planningUnitPositions.AddRange(await _planningUnitsPositionsState.GetEntitiesAsync());
      
      NotifyDataChanged();
   }

   private async Task LoadPlanningUnitsDataAsync()
   {
      var ensPlanningUnits = await _planningUnitsState.GetEntitiesAsync();
      // Units flagged HideFromLists are left out. A selected unit that becomes hidden therefore
      // loses the selection.
      PlanningUnitLabels = ensPlanningUnits.Where(o => !o.HideFromLists).ToValueLabels();

      // Falls back to 0 when no units remain, or to the first unit when the current id is missing.
      // Either assignment starts a shift-model reload through the setter.
      if (!PlanningUnitLabels.Any())
         IdSelectedPlanningUnit = 0;
      else if (!PlanningUnitLabels.Any(o => o.Value.Value == IdSelectedPlanningUnit))
         IdSelectedPlanningUnit = PlanningUnitLabels.First().Value.Value;

      NotifyDataChanged();
   }

   internal async Task SaveShiftModelItemsAsync()
   {
      // Rows whose FromTime and ToTime are both at midnight are not sent. For example, 00:00–08:00
      // is kept, while 00:00–00:00 is dropped.
      var shiftModelItems = GetShiftModelItemsToSave();

      foreach (var shiftModelItem in shiftModelItems)
      {
         // Only new items get the domain and the selected model id. Existing items keep their own.
         if (shiftModelItem.IsNew())
         {
            shiftModelItem.IdDomain = _appCommons.AppContext.IdDomain;
            shiftModelItem.IdShiftModel = IdSelectedShiftModel;
         }
      }

      await _shiftModelRpc.SaveShiftModelItemsAsync(IdSelectedShiftModel, shiftModelItems);
   }

   private ShiftModelItem2[] GetShiftModelItemsToSave() => CascadeData.ShiftModelItems
      .Where(o => o.FromTime.TimeOfDay > TimeSpan.Zero || o.ToTime.TimeOfDay > TimeSpan.Zero).ToArray();

   internal async Task AddPlanningPositionToModelAsync(long idPlanningPosition)
   {
      var newUnitPosition = new PlanningUnitPosition2
      {
         IdDomain = _appCommons.AppContext.IdDomain,
         IdPlanningPosition = idPlanningPosition,
         IdPlanningUnit = IdSelectedPlanningUnit,
         Index = _planningUnitPositions.Select(o => o.Index).DefaultIfEmpty().Max() + 1
      };

      // This method does not add to _planningUnitPositions itself. The cache is refilled by
      // LoadPlanningUnitPositionsDataAsync, which the subscription calls on a state change.
      await _planningUnitsPositionsState.SaveEntityAsync(newUnitPosition);
      NotifyDataChanged();
   }

   internal async Task UpdateShiftModelsListAsync()
   {
      // Unit 0 clears the list without querying state. Other units load inside
      // RunWaitAndCatchAsync as a LoadingData operation.
      if (IdSelectedPlanningUnit == 0)
         SelectedUnitShiftModels = [];
      else
      {
         await _appCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
         {
            var ensShiftModels = await _shiftModelsState.GetEntitiesAsync();

            SelectedUnitShiftModels = ensShiftModels
               .Where(o => o.IdPlanningUnit == IdSelectedPlanningUnit).ToValueLabels();
         });
      }

      // Same fallback as for units. A changed id starts an item load through the
      // IdSelectedShiftModel setter.
      if (!SelectedUnitShiftModels.Any())
         IdSelectedShiftModel = 0;
      else if (!SelectedUnitShiftModels.Any(o => o.Value.Value == IdSelectedShiftModel))
         IdSelectedShiftModel = SelectedUnitShiftModels.First().Value.Value;

      NotifyDataChanged();
   }

   internal async Task DeletePlanningUnitPositionAsync(long idPlanningUnitPosition)
   {
      await _planningUnitsPositionsState.DeleteEntityAsync(idPlanningUnitPosition);
   }

   /// <summary>
   /// Returns the tag of the matching label, or the default when nothing matches, for example when
   /// the selection is 0.
   /// </summary>
   internal ShiftModel2 GetSelectedShiftModel() => SelectedUnitShiftModels.Where(o => o.Value == IdSelectedShiftModel)
      .Select(o => o.GetTag<ShiftModel2>()).SingleOrDefault();

   internal async Task DeleteSelectedShiftModelAsync()
   {
      await _shiftModelsState.DeleteEntityAsync(IdSelectedShiftModel);

      // The reload moves the selection to the first remaining model of the unit, or to 0 when none
      // remain.
      await UpdateShiftModelsListAsync();
   }
}
