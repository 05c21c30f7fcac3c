/*
 * Holds the band shift model items being edited, together with a shallow-copied baseline list used
 * to detect edits, the shift band choices and the selected position. SetBandShiftModelItems loads
 * a set, clears the selection and takes a new baseline. AcceptChanges later re-baselines after a
 * save. Items created on demand are added to both lists, so a blank new item alone never counts as
 * a change. Changing the selection invokes the optional callback given to the constructor.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModels;

public class BandShiftModelsCascadeData
{
    private readonly Action _dataChangedCallback;

    /// <summary>
    /// Baseline copies, kept in the same order as the working list so HasChanges can pair them by
    /// index.
    /// </summary>
    public List<BandShiftModelItem2> _originalBandShiftModelItems = new List<BandShiftModelItem2>();
    private List<BandShiftModelItem2> _bandShiftModelItems = new List<BandShiftModelItem2>();

    public BandShiftModelsCascadeData() { }
    public BandShiftModelsCascadeData(Action dataChangedCallback)
    {
        _dataChangedCallback = dataChangedCallback;
    }

    public IEnumerable<LongValueLabel> ShiftBands { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<BandShiftModelItem2> BandShiftModelItems => _bandShiftModelItems;

    public long? IdBandPlanningUnitPositionSelected { get; private set; } = null;

    public void SelectIdBandPlanningUnitPositionRow(long? idBandPlanningUnitPosition)
    {
        this.IdBandPlanningUnitPositionSelected = idBandPlanningUnitPosition;
        this._dataChangedCallback?.Invoke();
    }

    public bool HasChanges()
    {
        // Compares item by item by list position and checks only IdShiftBand. With 3 items on each
        // side, where only item 2 has moved from band 5 to band 7, the method returns true.
        if (_originalBandShiftModelItems.Count != _bandShiftModelItems.Count) return true;

        for (int i = 0; i < _bandShiftModelItems.Count; i++)
        {
            BandShiftModelItem2 bandShiftModelItem = _bandShiftModelItems[i];
            BandShiftModelItem2 originalBandShiftModelItem = _originalBandShiftModelItems[i];

            if (bandShiftModelItem.IdShiftBand != originalBandShiftModelItem.IdShiftBand) return true;
        }

        return false;
    }

    public void AcceptChanges()
    {
        // Copies each item, so later edits to the working items do not reach the baseline.
        _originalBandShiftModelItems = BandShiftModelItems.Select(o => o.ShallowCopy()).ToList();
    }

    public void SetBandShiftModelItems(IEnumerable<BandShiftModelItem2> bandShiftModelItems)
    {
        // Selection resets on every reload, and no change callback is invoked here.
        IdBandPlanningUnitPositionSelected = null;
        _bandShiftModelItems = bandShiftModelItems.ToList();
        AcceptChanges();
    }

    public BandShiftModelItem2 GetOrCreateBandShiftModelItem(int weekDay, long idBandPlanningUnitPosition)
    {
        BandShiftModelItem2 bandShiftModelItem = _bandShiftModelItems.Where(o => o.IdBandPlanningUnitPosition == idBandPlanningUnitPosition && o.WeekDay == weekDay).SingleOrDefault();

        if (bandShiftModelItem is null)
        {
            bandShiftModelItem = new BandShiftModelItem2 { IdBandPlanningUnitPosition = idBandPlanningUnitPosition, WeekDay = weekDay };
            // Adding to both lists at the same index keeps the counts and the index pairing equal,
            // so HasChanges stays false until the new item's band is edited.
            _bandShiftModelItems.Add(bandShiftModelItem);
            _originalBandShiftModelItems.Add(bandShiftModelItem.ShallowCopy());
        }
        return bandShiftModelItem;
    }
}
