/*
 * View model for the profile grid that narrows the shared profile state to one selected planning
 * unit. On init it loads the labels of visible planning units into the static
 * BandShiftModelProfileDataView.PlanningUnitLabels. It then subscribes to planning unit state
 * changes so the labels reload, and selects the first label's key. Setting IdSelectedPlanningUnit
 * starts a data reload, and OnCustomFilterData keeps only the profiles of that unit. New items
 * start with the selected unit and today's date.
 */
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfiles;

public class BandShiftModelProfilesComponentViewModel : BaseSharedStateGridViewModel<BandShiftModelProfileDataView, BandShiftModelProfile2>
{
    private readonly PlanningUnitsSharedStateService _planningUnitsState;
    private long _idSelectedPlanningUnit;

    public BandShiftModelProfilesComponentViewModel(
            IAppCommonsService commons,
            BandShiftModelProfilesSharedStateService bandShiftModelProfileSharedStateService,
            PlanningUnitsSharedStateService planningUnitsState)
        : base(commons, bandShiftModelProfileSharedStateService)
    {
        this._planningUnitsState = planningUnitsState;
    }

    public long IdSelectedPlanningUnit
    {
        get => this._idSelectedPlanningUnit;
        set
        {
            this._idSelectedPlanningUnit = value;
            // The reload is started but not awaited, so the setter returns before the filtered
            // data is in place.
            this.LoadDataFromStateAsync();
        }
    }

    protected override void OnCustomFilterData(OnCustomFilterDataEventArgs<BandShiftModelProfile2> args)
    {
        // For example, with unit 7 selected, profiles of units 7 and 9 reduce to those of unit 7.
        // Until a unit is selected the id is 0.
        args.Entities = args.Entities.Where(o=> o.IdPlanningUnit == this.IdSelectedPlanningUnit).ToArray();
    }
    
    protected override async Task OnInitAsync()
    {
        await base.OnInitAsync();

        await this.LoadPlanningUnitsDataAsync();
        
        // The subscription is made after the first label load, so a state change can only reload
        // labels that already exist once.
        this._planningUnitsState.Subscribe(this.HandleCustomersStateChanged);

        // With no visible planning units nothing is selected and the id stays 0, so the filter
        // would keep only profiles whose IdPlanningUnit is 0.
        if (BandShiftModelProfileDataView.PlanningUnitLabels.Any())
        {
            this.IdSelectedPlanningUnit = BandShiftModelProfileDataView.PlanningUnitLabels.First().Key;
        }
    }

    protected override void OnNewItemForEdit(OnItemSelectedForCopyArgs<BandShiftModelProfile2> args)
    {
        args.Entity.IdPlanningUnit = this.IdSelectedPlanningUnit;
        args.Entity.StartDate = UtilDateTime.Today;
    }
    
    /// <summary>
    /// Runs on every planning unit state change and reloads the labels.
    /// </summary>
    private Task HandleCustomersStateChanged(StateChangedEventArgs a)
    {
        return this.LoadPlanningUnitsDataAsync();
    }

    private async Task LoadPlanningUnitsDataAsync()
    {
        // Hidden units are left out, and labels are keyed by value; because the property is
        // static, every data view instance shares this dictionary.
        BandShiftModelProfileDataView.PlanningUnitLabels = (await this._planningUnitsState.GetEntitiesAsync())
                                                                   .Where(o => o.HideFromLists == false)
                                                                   .ToValueLabels()
                                                                   .ToDictionary(o => o.Value.Value, o => o.Label);

        // Raised after every label reload, including the ones triggered by planning unit state
        // changes, so the grid can show the new labels.
        base.NotifyDataChanged();
    }
}
