/*
 * Holds the shift-model state that planning components share: the positions, the editable list of
 * ShiftModelItem2 entries and a snapshot of that list taken at the last accept. Loading items or
 * positions retakes the snapshot, so HasChanges reports only edits made after that. It finds them
 * by comparing the two lists slot by slot. Items are looked up or created by position, weekday and
 * a shift number that counts from 1. Week-day selection changes and context-menu requests go out
 * through callbacks supplied by the owner.
 */
using System.Linq;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels;

public class ShiftModelsCascadeData
{
    public ShiftModelsCascadeData() { }
    /// <summary>
    /// With the parameterless constructor the callback stays null, so selection changes notify
    /// nobody.
    /// </summary>
    public ShiftModelsCascadeData(System.Action dataChangedCallback)
    {
        _dataChangedCallback = dataChangedCallback;
    }

    private readonly System.Action _dataChangedCallback;

    public System.Collections.Generic.Dictionary<int, string> WeekDaysByIndex = UtilLocalization.GetWeekDays();
    public System.Collections.Generic.IEnumerable<LongValueLabel> PlanningUnitPositions { get; private set; } = System.Linq.Enumerable.Empty<LongValueLabel>();
    private System.Collections.Generic.List<ShiftModelItem2> _shiftModelItems = new System.Collections.Generic.List<ShiftModelItem2>();
    private System.Collections.Generic.List<ShiftModelItem2> _originalShiftModelItems = new System.Collections.Generic.List<ShiftModelItem2>();
    public System.Action<MouseEventArgs, ShiftModelItem2>? CellContextMenuRequested { get; set; }
    public System.Collections.Generic.IEnumerable<ShiftModelItem2> ShiftModelItems { get { return _shiftModelItems; } }
    public WeekDayShiftKey? WeekDaySelected { get; private set; } = null;

    public void SelectWeekDayShift(WeekDayShiftKey? key = null)
    {
        WeekDaySelected = key;
        _dataChangedCallback?.Invoke();
    }

    public bool HasChanges()
    {
        // This clears the selection and fires the change callback before comparing, so every call
        // has that side effect.
        SelectWeekDayShift();
        // The comparison is positional, item i against snapshot i, and checks only the five time
        // and restriction fields, so a reorder also counts as a change.
        if (_originalShiftModelItems.Count != _shiftModelItems.Count) return true;
        for (int i = 0; i < _shiftModelItems.Count; i++)
        {
            ShiftModelItem2 shiftModelItem = _shiftModelItems[i];
            ShiftModelItem2 originalShiftModelItem = _originalShiftModelItems[i];
            if (shiftModelItem.FromTime != originalShiftModelItem.FromTime
                || shiftModelItem.ToTime != originalShiftModelItem.ToTime
                || shiftModelItem.RestrictToHolidays != originalShiftModelItem.RestrictToHolidays
                || shiftModelItem.RestrictToBeforeHolidays != originalShiftModelItem.RestrictToBeforeHolidays
                || shiftModelItem.RestrictToWorkingDays != originalShiftModelItem.RestrictToWorkingDays) return true;
        }

        return false;
    }

    public void AcceptChanges()
    {
        // The snapshot holds copies, so later edits to fields of the live items do not alter it.
        _originalShiftModelItems = ShiftModelItems.Select(o => o.ShallowCopy()).ToList();
    }

    public void SetPlanningUnitPositions(System.Collections.Generic.IEnumerable<LongValueLabel> planningUnitPositions)
    {
        PlanningUnitPositions = planningUnitPositions;
        // Any differences pending at this point become the new baseline.
        AcceptChanges();
    }

    public void SetShiftModelItems(System.Collections.Generic.IEnumerable<ShiftModelItem2> bandShiftModelItems)
    {
        WeekDaySelected = null;
        this._shiftModelItems = bandShiftModelItems.ToList();
        AcceptChanges();
    }

    public void NotifyCellContextMenuRequested(MouseEventArgs args, ShiftModelItem2 item)
    {
        CellContextMenuRequested?.Invoke(args, item);
    }

    public ShiftModelItem2 GetOrCreateShiftModelItem(int weekDay, int shiftNumber, long idPlanningUnitPosition)
    {
        // Matches keep list order, so shift number n maps to the n-th matching item.
        ShiftModelItem2[] wdsArray = _shiftModelItems.Where(o => o.IdPlanningUnitPosition == idPlanningUnitPosition && o.WeekDay == weekDay).ToArray();
        ShiftModelItem2? item = null;
        int myKey = shiftNumber - 1;
        // For example, with two matches and shiftNumber 3, myKey is 2, which is past the end, so a
        // new item is created.
        if (myKey < wdsArray.Length) item = wdsArray[myKey];
        if (item == null)
        {
            item = new ShiftModelItem2()
            {
                IdPlanningUnitPosition = idPlanningUnitPosition,
                WeekDay = weekDay,
            };
            _shiftModelItems.Add(item);
            // A copy is added to the snapshot at the same position, which keeps both lists
            // aligned, so a newly created item alone does not make HasChanges true.
            _originalShiftModelItems.Add(item.ShallowCopy());
        }

        return item;
    }
}
