/*
 * Holds the state behind a monthly attendance timesheet: lookup tables keyed by id or code, the
 * selected year, month and employee, and the list of employees to show. Assigning SelectedYear,
 * SelectedMonth or EmployeesItems, or changing the category filter, reruns UpdateVisibleEmployees.
 * That method keeps employees active in the month, narrows them by category and anomalies,
 * optionally sorts them, and moves the selection if the selected employee dropped out. The filter,
 * sorting, anomaly and period properties do not trigger a rerun themselves; they take effect on
 * the next update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet
{
	public class TimesheetData : ITimesheetData
	{
		#region Private members

		private Dictionary<long, BaseVoice2> _baseVoices = new();
		private Dictionary<long, ClockingCausal2> _clockingCausals = new();
		private Dictionary<string, string> _clockingTerminalLabelsByCode = new();
		private Dictionary<long, EmployeeCategory2> _employeeCategories = new();
		private Dictionary<long, Qualification2> _qualificationsById = new();

		private List<ValueLabelItem> _employeesItems = new();
		/// <summary>
		/// Null, or an id absent from the categories table, means no category filtering.
		/// </summary>
		private long? _idEmployeeCategoryFilter;

		#endregion

		#region ITimesheetData members

		public List<ValueLabelItem> YearsItems { get; set; } = new();
		public List<ValueLabelItem> MonthsItems { get; set; } = new();

		private int _selectedYear;

		public int SelectedYear
		{
			get => _selectedYear;
			set
			{
				_selectedYear = value;
				// Every assignment recomputes the visible list, even when the value is unchanged.
				UpdateVisibleEmployees();
			}
		}

		private int _selectedMonth;

		public int SelectedMonth
		{
			get => _selectedMonth;
			set
			{
				_selectedMonth = value;
				UpdateVisibleEmployees();
			}
		}

		public long IdSelectedEmployee { get; set; }

		public IEnumerable<ValueLabelItem> VisibleEmployees { get; private set; } = Array.Empty<ValueLabelItem>();

		public List<ValueLabelItem> EmployeesItems
		{
			get => _employeesItems;
			set
			{
				_employeesItems = value;
				UpdateVisibleEmployees();
			}
		}

		public Employee2 GetSelectedEmployee()
		{
			// Single throws when no item, or more than one item, carries the selected id, for
			// example while IdSelectedEmployee is 0.
			return _employeesItems.Where(o => o.ValueAsLong == IdSelectedEmployee).Single().GetTag<Employee2>();
		}

		public Dictionary<long, BaseVoice2> BaseVoices => _baseVoices;
		public Dictionary<long, ClockingCausal2> ClockingCausals => _clockingCausals;
		public Dictionary<string, string> ClockingTerminalLabelsByCode => _clockingTerminalLabelsByCode;
		public Dictionary<long, Qualification2> Qualifications => _qualificationsById;

		public IEnumerable<TimesheetRowModel> TimesheetDataRows { get; set; } = Array.Empty<TimesheetRowModel>();
		public Dictionary<long, JobListItemData> JobItems { get; set; }

		public int ClockingColumnsNumberToRender { get; set; }
		public int ResultColumnsNumberToRender { get; set; }

		public Dictionary<long, decimal> TimesheetTotals { get; set; }

		public IEnumerable<long> IdEmployeesWithAnomalies { get; set; } = Enumerable.Empty<long>();
		public EmployeesSorting CurrentEmployeesSorting { get; set; }
		public EmployeesFilter CurrentEmployeesFilter { get; set; }

		public Action SelectedEmployeeChanged { get; set; }

		/// <summary>
		/// Raises SelectedEmployeeChanged only on an actual change, so selecting the same employee
		/// again fires nothing.
		/// </summary>
		private void SetIdSelectedEmployeeIfDifferent(long idEmployee)
		{
			if (IdSelectedEmployee != idEmployee)
			{
				IdSelectedEmployee = idEmployee;
				SelectedEmployeeChanged?.Invoke();
			}
		}

		/// <summary>
		/// An employee whose qualification id is not in the table gets an empty name, which sorts
		/// ahead of every named qualification.
		/// </summary>
		private string GetEmployeeQualificationName(Employee2 employee)
		{
			if (Qualifications.TryGetValue(employee.IdQualification, out Qualification2 qualification))
			{
				return qualification.Name;
			}

			// fallback
			return string.Empty;
		}

		public EmployeePeriodDTO[] AllEmployeesPeriods { get; set; } = Array.Empty<EmployeePeriodDTO>();

		#endregion

		#region Public methods

		public DateTimeRange GetCurrentPeriod()
		{
			// The DateTime constructor throws while year or month is still 0, so this works only
			// after both are set.
			DateTime startOfMonth = new DateTime(_selectedYear, _selectedMonth, 1);
			DateTime endOfMonth = UtilDateTime.GetEndOfMonth(startOfMonth);

			return new DateTimeRange(startOfMonth, endOfMonth);
		}

		public void SetIdEmployeeCategoryFilter(long? idEmployeeCategoryFilter)
		{
			if(idEmployeeCategoryFilter == _idEmployeeCategoryFilter)
			{
				return;
			}

			_idEmployeeCategoryFilter = idEmployeeCategoryFilter;
			UpdateVisibleEmployees();
		}

		public void SetBaseVoices(IEnumerable<BaseVoice2> baseVoices)
		{
			// ToDictionary throws on a duplicate Id; none of these Set methods refresh
			// VisibleEmployees.
			_baseVoices = baseVoices.ToDictionary(o => o.Id);
		}

		public void SetClockingCausals(IEnumerable<ClockingCausal2> clockingCausals)
		{
			_clockingCausals = clockingCausals.ToDictionary(o => o.Id);
		}

		public void SetClockingTerminals(IEnumerable<ClockingTerminal2> clockingTerminals)
		{
			_clockingTerminalLabelsByCode = new Dictionary<string, string>();

			foreach (var item in clockingTerminals)
			{
				// Indexer assignment means a repeated code keeps the last terminal's name instead
				// of throwing.
				_clockingTerminalLabelsByCode[item.Code] = item.Name;
			}
		}

		public void SetEmployeeCategories(IEnumerable<EmployeeCategory2> employeeCategories)
		{
			_employeeCategories = employeeCategories.ToDictionary(o => o.Id);
		}

		public void SetQualifictions(IEnumerable<Qualification2> qualifications)
		{
			_qualificationsById = qualifications.ToDictionary(o => o.Id);
		}

		public void RebindVisibleEmployees()
		{
			// Copies the current visible items into a new list object with the same items and
			// order, without filtering again.
			VisibleEmployees = VisibleEmployees.ToList();
		}

		public void UpdateVisibleEmployees()
		{
			// Until both year and month are nonzero, nothing is filtered and the selection is left
			// alone.
			if(SelectedYear == 0 || SelectedMonth == 0)
			{
				return;
			}

			// Captured before VisibleEmployees is replaced, so the old order can be used below to
			// pick a successor when the selected employee drops out.
			List<long> idVisibleEmployeesSorted = VisibleEmployees.Select(o => o.ValueAsLong).ToList();

			_employeeCategories.TryGetValue(_idEmployeeCategoryFilter ?? 0, out EmployeeCategory2 currentFilterEmployeeCategory);

			DateTime startOfMonth = new DateTime(SelectedYear, SelectedMonth, 1);
			DateTime endOfMonth = UtilDateTime.GetEndOfMonth(startOfMonth);

            List<ValueLabelItem> employeesToShow = new List<ValueLabelItem>();

            foreach (ValueLabelItem item in _employeesItems)
			{
				Employee2 employee = item.GetTag<Employee2>();

				// Each employee's periods are found by scanning every entry in
				// AllEmployeesPeriods.
				EmployeePeriodDTO[] employeePeriodsDtoToShow = AllEmployeesPeriods
					.Where(e => e.IdEmployee == employee.Id)
					.ToArray();

				if (!EmployeeBase.HasBeenActiveInPeriod(employee, employeePeriodsDtoToShow, startOfMonth, endOfMonth))
				{
					continue;
				}
				else
				{
					employeesToShow.Add(item);
				}
			}

			IEnumerable<ValueLabelItem> visibleEmployees = employeesToShow.AsEnumerable();

			// A null category, or one with a nonpositive Id, lifts to false and skips category
			// filtering.
			if(currentFilterEmployeeCategory?.Id > 0)
			{
				// Employees in the chosen category or in any id returned as its child are kept.
				var idSelectedCategories = EmployeeCategory2.GetIdsChildCategories(_employeeCategories.Values, currentFilterEmployeeCategory.Id);
				idSelectedCategories.Add(currentFilterEmployeeCategory.Id);

				visibleEmployees = visibleEmployees.Where(o => idSelectedCategories.Contains(o.GetTag<Employee2>().IdEmployeeCategory));
			}

			if (CurrentEmployeesFilter == EmployeesFilter.WithAnomalies)
			{
				visibleEmployees = visibleEmployees.Where(o => IdEmployeesWithAnomalies.Contains(o.ValueAsLong));
			}

			// Any other sorting keeps the order of EmployeesItems.
			if(CurrentEmployeesSorting == EmployeesSorting.ByQualificationAndName)
			{
				visibleEmployees = visibleEmployees
									.OrderBy(o => GetEmployeeQualificationName(o.GetTag<Employee2>()))
									.ThenBy(o => o.Label);
			}

			VisibleEmployees = visibleEmployees.ToList();

			// Example: the old visible ids are 5, 7 and 9 with 7 selected. If 7 is filtered out
			// while 5 and 9 remain, the loop picks 9, the next old id still visible. If 9 was
			// selected and is gone, no later id exists, so the first visible employee, 5, is
			// chosen.
			if (!VisibleEmployees.Any(o => o.ValueAsLong == IdSelectedEmployee))
			{
				bool foundPreviousEmployee = false;

				foreach (long idEmployee in idVisibleEmployeesSorted)
				{
					if (idEmployee == IdSelectedEmployee)
					{
						foundPreviousEmployee = true;
						continue;
					}

					if (foundPreviousEmployee)
					{
						if (foundPreviousEmployee && VisibleEmployees.Any(o => o.ValueAsLong == idEmployee))
						{
							SetIdSelectedEmployeeIfDifferent(idEmployee);
							return;
						}
					}
				}

				// first or zero
				if (VisibleEmployees.Any())
				{
					SetIdSelectedEmployeeIfDifferent(VisibleEmployees.First().ValueAsLong);
				}
				else
				{
					// With no visible employees the selection becomes 0.
					SetIdSelectedEmployeeIfDifferent(0);
				}
			}
		}

		#endregion
	}
}
