/*
 * Keeps one employee's band shift plan as a working set of shift lists keyed by day, next to a
 * snapshot of the last accepted state. Callers read, add and remove shifts in the working lists.
 * AcceptChanges copies the working lists into the snapshot, DiscardChanges copies the snapshot
 * back, and HasChanges compares the two. Both copies go through ShallowCopy for each shift.
 * GetOrCreateFirstPlannedBandShift seeds both sides with a blank shift, so just opening an empty
 * day does not count as an edit.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings {

    public class EmployeePlanningData {

        public EmployeePlanningData(Employee2 employee) {
            Employee = employee;
        }

        public Employee2 Employee { get; set; }

        public string EmployeeDisplayName => Employee.GetFullName();

        /// <summary>
        /// Working state, keyed by the exact DateTime value, so a day that carries a time of day is
        /// a separate key from the same date at midnight.
        /// </summary>
        private readonly Dictionary<DateTime, List<PlannedBandShift2>> _plannedBandShifts =
            new Dictionary<DateTime, List<PlannedBandShift2>>();

        /// <summary>
        /// Snapshot of the last accepted state; AcceptChanges swaps in a whole new dictionary,
        /// which is why this field is not readonly.
        /// </summary>
        private Dictionary<DateTime, List<PlannedBandShift2>> _originalPlannedShifts =
            new Dictionary<DateTime, List<PlannedBandShift2>>();

        public List<PlannedBandShift2> GetPlannedBandShifts(DateTime day) {
            // A missing day returns a new, unstored list, so adding to that result changes nothing
            // here; use AddPlannedBandShift instead.
            return _plannedBandShifts.TryGetValue(day, out List<PlannedBandShift2> plannedShiftList) ? plannedShiftList : new List<PlannedBandShift2>();
        }

        public PlannedBandShift2 GetOrCreateFirstPlannedBandShift(DateTime day) {
            if (!_plannedBandShifts.ContainsKey(day)) {
                _plannedBandShifts[day] = new List<PlannedBandShift2>() { CreateNewPlannedBandShift(day) };
                // A blank first shift is put into the saved snapshot (when it has no entry for the day)
                // as well as the working list, so creating it alone does not make HasChanges report true.
                if (!_originalPlannedShifts.ContainsKey(day)) {
                    _originalPlannedShifts[day] = new List<PlannedBandShift2>() { CreateNewPlannedBandShift(day) };
                }
            }
            var list = _plannedBandShifts[day];
            _originalPlannedShifts.TryGetValue(day, out List<PlannedBandShift2> originalList);

            // A day can be left with an empty list after removals, so both sides get a blank shift
            // and their counts stay equal; if the snapshot has no entry for the day, originalList
            // is null and only the working list grows.
            if (list.Count == 0) {
                list.Add(CreateNewPlannedBandShift(day));
                originalList?.Add(CreateNewPlannedBandShift(day));
            }

            return list.First();
        }

        public void AddPlannedBandShift(DateTime day, PlannedBandShift2 plannedShift) {
            // DayDate is overwritten so the single-argument RemovePlannedBandShift later finds the
            // shift under this same key.
            plannedShift.DayDate = day;
            List<PlannedBandShift2> plannedShifts;
            if (_plannedBandShifts.ContainsKey(day)) {
                plannedShifts = _plannedBandShifts[day];
            }
            else {
                plannedShifts = new List<PlannedBandShift2>();
                _plannedBandShifts[day] = plannedShifts;
            }
            plannedShifts.Add(plannedShift);
        }

        public void RemovePlannedBandShift(PlannedBandShift2 plannedBandShift) {
            // The lookup uses the shift's current DayDate, so a shift whose DayDate changed after
            // it was added is not found, and nothing is removed.
            if (_plannedBandShifts.TryGetValue(plannedBandShift.DayDate, out List<PlannedBandShift2> plannedShifts)) {
                plannedShifts.Remove(plannedBandShift);
            }
        }

        public PlannedBandShift2 RemovePlannedBandShift(DateTime day, long idPlannedShift) {
            if (!_plannedBandShifts.ContainsKey(day)) {
                return null;
            }
                var shifts = _plannedBandShifts[day];
                // SingleOrDefault throws if two shifts on the day share the same Id.
                var plannedShift = shifts.SingleOrDefault(o => o.Id == idPlannedShift);
                if (plannedShift == null) {
                    return null;
                }
                shifts.Remove(plannedShift);
                // The returned shift has its IdEmployee cleared.
                plannedShift.IdEmployee = null;
                return plannedShift;
            }
        

        public void ClearBandShiftItems() {
            // Only the working state is cleared; the snapshot is kept, so HasChanges reports true
            // if the snapshot held any day.
            _plannedBandShifts.Clear();
        }

        public IEnumerable<PlannedBandShift2> GetAllPlannedBandShifts() {
            // Leaves out shifts with no band (IdShiftBand of zero or less) unless they are
            // constrained, and returns an array rather than live lists.
            return _plannedBandShifts.SelectMany(o => o.Value).Where(o => o.IdShiftBand > 0 || o.Constrained).ToArray();
        }


        public void AcceptChanges() {
            _originalPlannedShifts = new Dictionary<DateTime, List<PlannedBandShift2>>();
            foreach (var day in _plannedBandShifts) {
                List<PlannedBandShift2> bandShifts = _originalPlannedShifts.TryGetValue(day.Key, out List<PlannedBandShift2> list) ? list : new List<PlannedBandShift2>();
                if (!_originalPlannedShifts.ContainsKey(day.Key)) {
                    _originalPlannedShifts.Add(day.Key, bandShifts);
                }
                // A day whose working list is empty is still kept in the snapshot with an empty
                // list, so it is not counted as a missing key later.
                bandShifts.AddRange(day.Value.Select(shift => shift.ShallowCopy()));
            }
        }

        public void DiscardChanges() {
            // Cleared in place, because the dictionary is readonly and must keep the same
            // instance.
            _plannedBandShifts.Clear();
            foreach (var day in _originalPlannedShifts) {
                List<PlannedBandShift2> bandShifts = _plannedBandShifts.TryGetValue(day.Key, out List<PlannedBandShift2> list) ? list : new List<PlannedBandShift2>();
                if (!_plannedBandShifts.ContainsKey(day.Key)) {
                    _plannedBandShifts.Add(day.Key, bandShifts);
                }
                bandShifts.AddRange(day.Value.Select(bandShift => bandShift.ShallowCopy()));
            }
        }

        public bool HasChanges() {
            // Together, these two key checks make both sides hold the same days, so indexing
            // _originalPlannedShifts[day] below cannot throw.
            if(_plannedBandShifts.Keys.Any(k => !_originalPlannedShifts.ContainsKey(k))) {
                return true;
            }
            if(_originalPlannedShifts.Keys.Any(k => !_plannedBandShifts.ContainsKey(k))) {
                return true;
            }

            foreach(var day in _plannedBandShifts.Keys) {
                var plannedBandShifts = _plannedBandShifts[day];
                var originalBandShifts = _originalPlannedShifts[day];
                if (plannedBandShifts.Count != originalBandShifts.Count) {
                    return true;
                }
                // The comparison goes by position, so the same shifts in a different order count
                // as a change.
                for (int i = 0; i < plannedBandShifts.Count; i++) {
                    var plannedBandShift = plannedBandShifts[i];
                    var originalBandShift = originalBandShifts[i];
                    if(!UtilReflection.ObjectsEquals(plannedBandShift, originalBandShift)) {
                        return true;
                    }
                }
            }

            return false;
        }

        private PlannedBandShift2 CreateNewPlannedBandShift(DateTime day) {
            return new PlannedBandShift2() {
                IdEmployee = Employee.Id,
                DayDate = day,
            };
        }
        
    }
 }
