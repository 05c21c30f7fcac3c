/*
 * Holds the lookup tables and filter state for a daily timesheet view and works out which
 * employees it lists. The setters replace whole dictionaries keyed by id, or by code for clocking
 * terminals. UpdateVisibleEmployees filters the employee items to those employed on SelectedDate,
 * then applies the anomaly and category filters, and optionally sorts by qualification name and
 * then label. Sorting reads Qualifications, so qualifications should be set before that sort is
 * used. SetIdEmployeeCategoryFilter recomputes the list only when the filter value actually
 * changes.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Jobs.Data;
using Zenrinia.Spa.Views.Components.Attendance.Timesheet;

namespace Zenrinia.Spa.Views.Components.Attendance.DailyTimesheet {
    public class DailyTimesheetData : IDailyTimesheetData {
        private Dictionary<long, BaseVoice2> _baseVoices = new();

        private Dictionary<long, ClockingCausal2> _clockingCausals = new();

        private Dictionary<string, string> _clockingTerminalLabelsByCode = new();

        private long? _idEmployeeCategoryFilter;

        private Dictionary<long, Qualification2> _qualificationsById = new();

        public Dictionary<long, BaseVoice2> BaseVoices => _baseVoices;

        public Dictionary<long, ClockingCausal2> ClockingCausals => _clockingCausals;

        public Dictionary<string, string> ClockingTerminalLabelsByCode => _clockingTerminalLabelsByCode;

        public Dictionary<long, Qualification2> Qualifications => _qualificationsById;

        public IEnumerable<TimesheetRowModel> TimesheetDataRows { get; set; } = Array.Empty<TimesheetRowModel>();

        public Dictionary<long, JobListItemData> JobItems { get; set; }

        public int ClockingColumnsNumberToRender { get; set; }

        public int ResultColumnsNumberToRender { get; set; }

        public IEnumerable<ValueLabelItem> VisibleEmployees { get; private set; } = Array.Empty<ValueLabelItem>();

        public DateTime? SelectedDate { get; set; } = UtilDateTime.Today;

        private readonly List<ValueLabelItem> _employeesItems = new();

        public IEnumerable<long> IdEmployeesWithAnomalies { get; set; } = Enumerable.Empty<long>();

        public IEnumerable<long> IdEmployeesToShow { get; set; } = Enumerable.Empty<long>();

        public EmployeesSorting CurrentEmployeesSorting { get; set; }

        public EmployeesFilter CurrentEmployeesFilter { get; set; }

        /// <summary>
        /// An unknown qualification id yields an empty name, which makes those employees sort ahead
        /// of named qualifications.
        /// </summary>
        private string GetEmployeeQualificationName(Employee2 employee) {
            if (Qualifications.TryGetValue(employee.IdQualification, out var qualification)) {
                return qualification.Name;
            }

            return string.Empty;
        }

        public void SetClockingTerminals(IEnumerable<ClockingTerminal2> clockingTerminals) {
            // Each call builds a fresh map and drops earlier entries. If two terminals share a
            // code, the last one's name wins.
            _clockingTerminalLabelsByCode = new Dictionary<string, string>();
            foreach (var ct in clockingTerminals) {
                _clockingTerminalLabelsByCode[ct.Code] = ct.Name;
            }
        }

        public void SetIdEmployeeCategoryFilter(long? idEmployeeCategoryFilter) {
            // When the value is unchanged, the list is not recomputed. Two nulls also count as
            // equal here.
            if (idEmployeeCategoryFilter == _idEmployeeCategoryFilter) return;
            _idEmployeeCategoryFilter = idEmployeeCategoryFilter;

            UpdateVisibleEmployees();
        }

        public void SetBaseVoices(IEnumerable<BaseVoice2> baseVoices) {
            // ToDictionary throws on a duplicate Id before the assignment runs, so the previous
            // map stays in place.
            _baseVoices = baseVoices.ToDictionary(o => o.Id);
        }

        public void SetClockingCausals(IEnumerable<ClockingCausal2> clockingCausals) {
            _clockingCausals = clockingCausals.ToDictionary(o => o.Id);
        }

        public void SetQualifictions(IEnumerable<Qualification2> qualifications) {
            _qualificationsById = qualifications.ToDictionary(o => o.Id);
        }

        public void UpdateVisibleEmployees() {
            // With no date selected, VisibleEmployees keeps its previous contents.
            if (!SelectedDate.HasValue) return;

            // Both bounds are the same day, so an employee shows if employed on that day. A zero
            // date counts as open-ended. Hired on the 10th and dismissed on the 20th: selecting
            // the 15th shows them, selecting the 21st hides them. Every item's Tag must be an
            // Employee2, or the cast throws.
            var startDate = SelectedDate;
            var endDate = SelectedDate;
            var employeeItems = _employeesItems
                .Where(o => UtilDateTime.IsZeroDate(((Employee2)o.Tag).DismissalDate)
                            || ((Employee2)o.Tag).DismissalDate >= startDate)
                .Where(o => UtilDateTime.IsZeroDate(((Employee2)o.Tag).HiringDate)
                            || ((Employee2)o.Tag).HiringDate <= endDate);

            if (CurrentEmployeesFilter == EmployeesFilter.WithAnomalies) {
                employeeItems = employeeItems.Where(o => IdEmployeesWithAnomalies.Contains(o.ValueAsLong));
            }

            // A lifted comparison with null is false, so a null or 0 filter keeps all categories.
            if (_idEmployeeCategoryFilter > 0) {
                employeeItems = employeeItems.Where(o => ((Employee2)o.Tag).IdEmployeeCategory == _idEmployeeCategoryFilter);
            }

            if (CurrentEmployeesSorting == EmployeesSorting.ByQualificationAndName) {
                employeeItems = employeeItems
                    .OrderBy(o => GetEmployeeQualificationName(o.GetTag<Employee2>()))
                    .ThenBy(o => o.Label);
            }

            // Materialising the list fixes the result, so later changes to the filters or anomaly
            // ids don't alter it until the next call.
            VisibleEmployees = employeeItems.ToList();
        }
    }
}
