/*
 * Fills a drop-down with planning units from the shared planning-unit state, indenting each label
 * by the unit's level, and two-way binds the selected unit id. Initialization loads the list first
 * and then subscribes to state changes, so each later change rebuilds the list and re-renders the
 * control. When the list is not empty, the first item becomes the selection, replacing any id the
 * parent passed in. The parent is notified only when the selected id actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Spa.State.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.Controls;

public partial class PlanningUnitsDropDownList
{
    #region Fields

    private long? _idSelectedPlanningUnit;

    [Parameter] public string Id { get; set; } = string.Empty;

    [Parameter] public string Label { get; set; } = string.Empty;

    [Parameter] public string Width { get; set; } = "100%";

    [Parameter] public long? IdSelectedPlanningUnit
    {
        get => _idSelectedPlanningUnit;
        set
        {
            // Returning on an equal value stops the parent from being notified again when it
            // re-renders and passes back the id it just received.
            if (_idSelectedPlanningUnit == value)
                return;

            _idSelectedPlanningUnit = value;
            IdSelectedPlanningUnitChanged.InvokeAsync(value);
        }
    }

    [Parameter] public EventCallback<long?> IdSelectedPlanningUnitChanged { get; set; }

    [Parameter] public Expression<Func<long?>> Validate { get; set; }

    [Inject] private PlanningUnitsSharedStateService PlanningUnitsState { get; set; }

    private IEnumerable<PlanningUnitItem> PlanningUnitItems { get; set; } = Enumerable.Empty<PlanningUnitItem>();

    #endregion

    #region Life cycle methods

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        await LoadPlanningUnitsAsync();

        // Subscribing after the first load means the initial list comes from this call, not from a
        // state notification.
        PlanningUnitsState.Subscribe(HandlePlanningUnitsStateChanged);

        if (PlanningUnitItems.Any())
            IdSelectedPlanningUnit = PlanningUnitItems.First().Value;
    }

    #endregion

    #region Event handlers

    private async Task HandlePlanningUnitsStateChanged(State.StateChangedEventArgs args)
    {
        await LoadPlanningUnitsAsync();

        StateHasChanged();
    }

    #endregion
    
    #region Private methods

    private async Task LoadPlanningUnitsAsync()
    {
        var planningUnits = await PlanningUnitsState.GetPlanningUnitsSpacedItemsAsync();

        var items = new List<PlanningUnitItem>();

        foreach (var valueLabel in planningUnits)
        {
            // Tag is expected to hold a PlanningUnit2, and the cast throws if it holds anything
            // else.
            var planningUnit = (PlanningUnit2)valueLabel.Tag;

            // One '>' per level plus a space: a level-2 unit named "North" gives ">> North", and a
            // level-0 unit gives " North".
            var spacedLabel = new string('>', planningUnit.Level) + " " + planningUnit.Name;

            // Value must be non-null here; the null-forgiving access throws on an item without a
            // value.
            items.Add(new PlanningUnitItem(valueLabel.Value!.Value, valueLabel.Label, spacedLabel));
        }

        // The new list replaces the old one as a whole, so the markup never sees a half-built
        // collection.
        PlanningUnitItems = items;
    }

    #endregion

    public class PlanningUnitItem
    {
        public PlanningUnitItem(long value, string label, string fullDescription)
        {
            Value = value;
            Label = label;
            FullDescription = fullDescription;
        }
        
        public long Value { get; set; }
        
        public string Label { get; set; }

        public string FullDescription { get; set; }
    }
}
