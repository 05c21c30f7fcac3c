/*
 * Provides the view model for band shift demand rules and narrows the shared-state entities to one
 * selected planning unit. During init it loads planning unit labels into a static dictionary on
 * BandShiftDemandRuleDataView. It then subscribes to planning unit state changes so those labels
 * are refreshed, and selects the first unit when any exist. Setting IdSelectedPlanningUnit reloads
 * data from state, and the filter override keeps only rules of that unit. New items start with the
 * selected unit and today's date.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRules
{
    public class BandShiftDemandRulesComponentViewModel : BaseSharedStateGridViewModel<BandShiftDemandRuleDataView, BandShiftDemandRule2>
    {
        private readonly PlanningUnitsSharedStateService _planningUnitsState;

        /// <summary>
        /// Remains 0 until a unit is assigned; with no labels the filter keeps only rules whose
        /// IdPlanningUnit is 0.
        /// </summary>
        private long _idSelectedPlanningUnit;

        public BandShiftDemandRulesComponentViewModel(IAppCommonsService appCommonsService, BandShiftDemandRulesSharedStateService bandShiftDemandRulesSharedStateService, PlanningUnitsSharedStateService planningUnitsState)
            : base(appCommonsService, bandShiftDemandRulesSharedStateService)
        {
            _planningUnitsState = planningUnitsState;
        }

        public long IdSelectedPlanningUnit
        {
            get => _idSelectedPlanningUnit;
            set
            {
                _idSelectedPlanningUnit = value;
                // Each assignment reloads from state, even with an unchanged value, so the filter
                // runs again with the new id.
                base.LoadDataFromStateAsync();
            }
        }

        protected override void OnCustomFilterData(OnCustomFilterDataEventArgs<BandShiftDemandRule2> args)
        {
            // For example, with 5 selected, only rules whose IdPlanningUnit is 5 survive.
            args.Entities = args.Entities.Where(o => o.IdPlanningUnit == IdSelectedPlanningUnit).ToArray();
        }

        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();

            await LoadPlanningUnitsDataAsync();

            // Subscribes only after the initial label load has completed.
            _planningUnitsState.Subscribe(HandlePlanningUnitsStateChanged);

            if (BandShiftDemandRuleDataView.PlanningUnitsLabels.Any())
            {
                // Picks the key of the first entry in the labels dictionary.
                IdSelectedPlanningUnit = BandShiftDemandRuleDataView.PlanningUnitsLabels.First().Key;
            }
        }

        protected override void OnNewItemForEdit(OnItemSelectedForCopyArgs<BandShiftDemandRule2> args)
        {
            args.Entity.IdPlanningUnit = IdSelectedPlanningUnit;
            args.Entity.FromDate = UtilDateTime.Today;
        }

        private Task HandlePlanningUnitsStateChanged(StateChangedEventArgs a)
        {
            return LoadPlanningUnitsDataAsync();
        }

        private async Task LoadPlanningUnitsDataAsync()
        {
            // Planning units flagged HideFromLists get no label.
            var planningUnitsLabels = (await _planningUnitsState.GetEntitiesAsync()).Where(o => !o.HideFromLists).ToValueLabels();
            // The dictionary is static, so every data view shares it; ToDictionary throws on
            // duplicate keys.
            BandShiftDemandRuleDataView.PlanningUnitsLabels = planningUnitsLabels.ToDictionary(o => o.Value.Value, o => o.Label);
            // Notifies listeners after every label reload, including reloads triggered by state
            // changes.
            NotifyDataChanged();
        }
    }
}
