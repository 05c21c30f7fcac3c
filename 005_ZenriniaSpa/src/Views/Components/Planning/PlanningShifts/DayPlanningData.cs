/*
 * Keeps one day's planned shifts per employee, alongside a snapshot of the state last accepted, so
 * that edits can be kept, rolled back or detected. AcceptChanges copies the current lists into the
 * snapshot, DiscardChanges rebuilds the current lists from the snapshot, and HasChanges compares
 * the two by employee key and then shift by shift in list order. The add, remove and get-or-create
 * methods change only the current lists, except GetOrCreateFirstPlannedShift, which also writes a
 * blank shift into the snapshot.
 */
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts
{
    public class DayPlanningData
    {
        /// <summary>
        /// Current, editable shifts; the lists are handed out by reference, so callers that change
        /// them change this state directly.
        /// </summary>
        private readonly Dictionary<long, List<PlannedShift2>> _plannedShiftsByIdEmployee = new();
        /// <summary>
        /// Snapshot used by HasChanges and DiscardChanges; it is replaced as a whole by
        /// AcceptChanges.
        /// </summary>
        private Dictionary<long, List<PlannedShift2>> _originalPlannedShifts = new();

        public DayPlanningData(DateTime dayDate)
        {
            DayDate = dayDate;
        }

        public DateTime DayDate { get; init; }

        public List<PlannedShift2> GetPlannedShifts(long idEmployee)
        {
            // A missing employee gets a new empty list that is not stored, so adding to it has no
            // effect here.
            if (!_plannedShiftsByIdEmployee.TryGetValue(idEmployee, out var plannedShifts))
                return new List<PlannedShift2>();
            return plannedShifts;
        }

        public PlannedShift2[] GetAllPlannedShifts()
        {
            // Flattens every employee's list in dictionary enumeration order.
            return _plannedShiftsByIdEmployee.Values.SelectMany(o => o).ToArray();
        }

        public PlannedShift2 GetOrCreateFirstPlannedShift(long idEmployee)
        {
            if (!_plannedShiftsByIdEmployee.ContainsKey(idEmployee))
            {
                // A new employee gets one blank shift in both the current lists and the snapshot.
                // If the snapshot already had this key, for example after ClearShiftItems, that
                // entry is replaced.
                _plannedShiftsByIdEmployee[idEmployee] = new List<PlannedShift2> { CreateNewPlannedShift(idEmployee) };
                _originalPlannedShifts[idEmployee] = new List<PlannedShift2> { CreateNewPlannedShift(idEmployee) };
            }

            var plannedShifts = _plannedShiftsByIdEmployee[idEmployee];
            // The employee may have current shifts but no snapshot entry, for example after
            // AddPlannedShift on a new employee; the snapshot is then left without an entry.
            var originalPlannedShifts = _originalPlannedShifts.GetValueOrDefault(idEmployee);

            if (plannedShifts.Count > 0)
                return plannedShifts.First();

            // The list exists but is empty, for example after removals, so a blank shift is added,
            // and a matching one goes into the snapshot when it has the key.
            plannedShifts.Add(CreateNewPlannedShift(idEmployee));
            originalPlannedShifts?.Add(CreateNewPlannedShift(idEmployee));
            return plannedShifts.First();
        }

        public PlannedShift2 AddPlannedShift(long idEmployee, PlannedShift2 plannedShift)
        {
            // Changes the caller's object. No snapshot entry is created here, so adding for a new
            // employee makes HasChanges return true.
            plannedShift.IdEmployee = idEmployee;
            List<PlannedShift2> newEmployeeShifts;
            if (_plannedShiftsByIdEmployee.TryGetValue(idEmployee, out var employeeShifts))
            {
                newEmployeeShifts = employeeShifts;
            }
            else
            {
                newEmployeeShifts = new List<PlannedShift2>();
                _plannedShiftsByIdEmployee[idEmployee] = newEmployeeShifts;
            }

            newEmployeeShifts.Add(plannedShift);
            return plannedShift;
        }

        public void RemovePlannedShift(PlannedShift2 plannedShift)
        {
            // The shift must carry an employee id, or reading Value throws. The key stays in the
            // dictionary even when its list becomes empty.
            if (_plannedShiftsByIdEmployee.TryGetValue(plannedShift.IdEmployee!.Value, out var plannedShifts))
            {
                plannedShifts.Remove(plannedShift);
            }
        }

        public PlannedShift2? RemovePlannedShift(long idEmployee, long idPlannedShift)
        {
            if (!_plannedShiftsByIdEmployee.ContainsKey(idEmployee))
                return null;

            var plannedShifts = _plannedShiftsByIdEmployee[idEmployee];
            // Returns null when no shift has this id, and throws if more than one does.
            var plannedShift = plannedShifts.SingleOrDefault(o => o.Id == idPlannedShift);
            if (plannedShift == null)
                return null;

            plannedShifts.Remove(plannedShift);
            // The detached shift is returned with no employee assigned.
            plannedShift.IdEmployee = null;
            return plannedShift;
        }

        public void ClearShiftItems()
        {
            // Only the current lists are emptied; the snapshot is kept, so DiscardChanges can
            // restore it.
            _plannedShiftsByIdEmployee.Clear();
        }

        public void AcceptChanges()
        {
            _originalPlannedShifts = new Dictionary<long, List<PlannedShift2>>();
            foreach (var (idEmployee, plannedShifts) in _plannedShiftsByIdEmployee)
            {
                List<PlannedShift2> newBandShifts;
                if (_originalPlannedShifts.TryGetValue(idEmployee, out var bandShifts))
                {
                    newBandShifts = bandShifts;
                }
                else
                {
                    newBandShifts = new List<PlannedShift2>();
                    _originalPlannedShifts.Add(idEmployee, newBandShifts);
                }

                // Shift order is kept, which HasChanges relies on because it compares shifts by
                // position.
                newBandShifts.AddRange(plannedShifts.Select(shift => shift.ShallowCopy()));
            }
        }

        public void DiscardChanges()
        {
            // The current lists are rebuilt from ShallowCopy results rather than from the
            // snapshot's own objects, with the same keys and order.
            _plannedShiftsByIdEmployee.Clear();
            foreach (var (idEmployee, bandShifts) in _originalPlannedShifts)
            {
                List<PlannedShift2> plannedShifts;
                if (_plannedShiftsByIdEmployee.TryGetValue(idEmployee, out var plannedShifts1))
                {
                    plannedShifts = plannedShifts1;
                }
                else
                {
                    plannedShifts = new List<PlannedShift2>();
                    _plannedShiftsByIdEmployee.Add(idEmployee, plannedShifts);
                }

                plannedShifts.AddRange(bandShifts.Select(bandShift => bandShift.ShallowCopy()));
            }
        }

        public bool HasChanges()
        {
            // Comprobamos si hay alguna variación en los identificadores de empleado
            // Esto solo ocurre si se han añadido o eliminado algún empleado
            if (_plannedShiftsByIdEmployee.Keys.Any(k => !_originalPlannedShifts.ContainsKey(k)))
                return true;
            // The reverse key check; after both checks the two key sets are equal.
            if (_originalPlannedShifts.Keys.Any(k => !_plannedShiftsByIdEmployee.ContainsKey(k)))
                return true;

            // Comprobamos si hay variaciones en los franjas asignadas a cada empleado
            foreach (var idEmployee in _plannedShiftsByIdEmployee.Keys)
            {
                var plannedShifts = _plannedShiftsByIdEmployee[idEmployee];
                // This lookup cannot fail, since the key checks above proved both dictionaries
                // have the same keys.
                var originalPlannedShifts = _originalPlannedShifts[idEmployee];
                // For example, current {5: [a, b]} against snapshot {5: [a']} differs in count and
                // returns true without comparing any shifts.
                if (plannedShifts.Count != originalPlannedShifts.Count) return true;
                for (var i = 0; i < plannedShifts.Count; i++)
                {
                    var shift = plannedShifts[i];
                    var originalShift = originalPlannedShifts[i];
                    // Compared by index, so the same shifts in a different order count as a
                    // change.
                    if (!UtilReflection.ObjectsEquals(shift, originalShift))
                        return true;
                }
            }
            return false;
        }

        private PlannedShift2 CreateNewPlannedShift(long idEmployee)
        {
            // Only the employee and start time are set; the start is the day's date as given to
            // the constructor.
            var plannedShift = new PlannedShift2
            {
                IdEmployee = idEmployee,
                FromDateTime = DayDate
            };
            return plannedShift;
        }
    }
}
