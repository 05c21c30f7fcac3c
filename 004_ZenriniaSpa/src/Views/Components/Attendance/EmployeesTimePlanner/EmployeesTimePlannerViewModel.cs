/*
 * Holds the state behind the employees time planner: the employees the current user may plan, the
 * selected year, month and category, and a CascadeData object with timetables, absence voices and
 * per-employee period data. OnInitAsync loads employees, timetables and voices from shared state
 * services, then loads the planning data for the selected month through ITimePlanningRpc. Period
 * changes go through SetPeriodIfIsVisiblePeriodAsync, which updates the period, refilters
 * employees and reloads data, and rolls the selection back if the load fails. Changes are
 * announced with NotifyDataChangedAsync, and SaveAllDataAsync sends the edited month back through
 * the RPC.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Timetables;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Attendance.TimePlanning;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.ViewModels;
using System.Threading.Tasks;
using Zenrinia.Spa.Resources;
using SimpleEmployeeData = Gallerio.Zenrinia.Data.Attendance.EmployeesTimesPlanning.SimpleData.SimpleEmployeeImportData;
using SimpleEmployeeDayData = Gallerio.Zenrinia.Data.Attendance.EmployeesTimesPlanning.SimpleData.SimpleEmployeeDayImportData;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeesTimePlanner
{
    /// <summary>
    /// The constructor only stores dependencies; all loading happens in OnInitAsync.
    /// </summary>
    internal class EmployeesTimePlannerViewModel : BaseViewModel
    {
        #region Fields

        private readonly IAppCommonsService _appCommons;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly TimetablesSharedStateService _timetablesState;
        private readonly BaseVoicesSharedStateService _baseVoicesState;
        private readonly SubordinateEmployeesStateService _subordinateEmployeesState;
        private readonly ITimePlanningRpc _timePlanningRpc;

        #endregion
        #region Properties

        /// <summary>
        /// Each label is tagged with its Employee2; VisibleEmployees is a filtered snapshot of this
        /// list.
        /// </summary>
        public IEnumerable<LongValueLabel> AllEmployees { get; private set; } = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// OnInitAsync replaces this with a new instance. It is the object the component cascades
        /// to the rows, and SaveAllDataAsync reads the edits from it.
        /// </summary>
        public EmployeesTimePlannerCascadeData CascadeData { get; set; } = new EmployeesTimePlannerCascadeData();

        public IEnumerable<LongValueLabel> VisibleEmployees { get; private set; } = Enumerable.Empty<LongValueLabel>();

        #endregion
        #region Constructors

        public EmployeesTimePlannerViewModel(IAppCommonsService appCommons,
                                             BaseVoicesSharedStateService baseVoicesState,
                                             EmployeesSharedStateService employeesState,
                                             SubordinateEmployeesStateService subordinateEmployeesState,
                                             TimetablesSharedStateService timetablesState,
                                             ITimePlanningRpc timePlanningRpc)
        {
            this._appCommons = appCommons;
            this._baseVoicesState = baseVoicesState;
            this._employeesState = employeesState;
            this._subordinateEmployeesState = subordinateEmployeesState;
            this._timetablesState = timetablesState;
            this._timePlanningRpc = timePlanningRpc;
        }

        #endregion
        #region ViewModel initialization

        protected async override Task OnInitAsync()
        {
            await base.OnInitAsync();

            IEnumerable<Employee2> employees;
            // A responsible employee sees only the subordinates returned for their own IdEmployee,
            // which must be set in this case. Any other user sees every employee from the shared
            // state.
            if (this._appCommons.AppContext.IsEmployeeResponsible)
            {
                employees = await this._subordinateEmployeesState.GetSubordinatesAsSubstituteAsync(this._appCommons.AppContext.IdEmployee!.Value);
            }
            else
            {
                employees = await this._employeesState.GetEntitiesAsync();
            }
            // SetAllEmployees runs before CascadeData is replaced below, so its activity filter
            // reads the period of the instance in place at that moment.
            this.SetAllEmployees(employees.ToValueLabels(false));

            var allTimetables = await this._timetablesState.GetEntitiesAsync();
            this._allTimetables = allTimetables;
            // Only timetables flagged for manual planning with a non-blank code are offered here.
            // Others are added month by month in UpdateAvailableTimetablesList when the loaded
            // data uses them.
            this._availableTimetables = allTimetables.Where(o => o.AvailableForManualPlanning && !string.IsNullOrWhiteSpace(o.Code)).ToValueLabels(true);

            var allVoices = (await this._baseVoicesState.GetEntitiesAsync()).Where(o => o.UseForAbsenceRequests).ToValueLabels(true);
            // The callback lets CascadeData tell the view model that the selected employee group
            // changed, which leads to a re-render.
            this.CascadeData = new EmployeesTimePlannerCascadeData(allVoices, this._availableTimetables.ToArray(), this.HandleIdEmployeeGroupSelectionChanged);

            #region Period data initialization

            var employeesIds = employees.Select(o => o.Id).ToArray();
            // Period data is first created for all employees; LoadCurrentSelectionDataAsync then
            // recreates it for the visible ones.
            this.CascadeData.PeriodData.CreatePeriodData(employeesIds);

            #endregion

            await this.LoadCurrentSelectionDataAsync();
        }

        #endregion

        #region Properties

        private IEnumerable<Timetable2> _allTimetables = Enumerable.Empty<Timetable2>();
        private IEnumerable<LongValueLabel> _availableTimetables = Enumerable.Empty<LongValueLabel>();
        /// <summary>
        /// The selection starts at today's year and month.
        /// </summary>
        private int _selectedYear = UtilDateTime.Today.Year;
        public int SelectedYear => this._selectedYear;
        private int _selectedMonth = UtilDateTime.Today.Month;
        public int SelectedMonth => this._selectedMonth;
        public long? IdSelectedEmployeeCategory { get; private set; }

        #endregion
        #region Static methods

        /// <summary>
        /// Requires the label's Tag to be a Timetable2; any other tag makes the cast throw.
        /// </summary>
        public static string GetTimetableDescription(LongValueLabel item) => ((Timetable2)item.Tag!).Name;

        #endregion
        #region Private methods

        /// <summary>
        /// The notification task is not awaited, so this returns before the re-render is requested.
        /// </summary>
        private void HandleIdEmployeeGroupSelectionChanged() => this.NotifyDataChangedAsync();

        public void SetAllEmployees(IEnumerable<LongValueLabel> allEmployees)
        {
            this.AllEmployees = allEmployees;

            this.UpdateVisibleEmployees();
        }

        public void SetIdSelectedEmployeeCategory(long? idSelectedEmployeeCategory)
        {
            this.IdSelectedEmployeeCategory = idSelectedEmployeeCategory;
            // Refilters the visible employees without requesting planning data again.
            this.UpdateVisibleEmployees();
        }

        private async Task SetPeriodIfIsVisiblePeriodAsync(DateTime periodDate)
        {
            // A date outside the visible period is ignored. Only dates before DefaultMinimumDate
            // show the out-of-online-period toast; later ones are dropped silently.
            if (!StaticSettings.IsInDefaultVisiblePeriodDate(periodDate))
            {
                if (periodDate < StaticSettings.DefaultMinimumDate)
                {
                    this._appCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_DataOutOfOnlinePeriod, ToastMessageType.Information);
                }
                return;
            }

            // The old selection is kept so that a failed load can restore it.
            var oldSelectedMonth = this._selectedMonth;
            var oldSelectedYear = this._selectedYear;

            this._selectedYear = periodDate.Year;
            this._selectedMonth = periodDate.Month;

            try
            {
                // The order matters. The period is set first because UpdateVisibleEmployees
                // filters by its start and end, and the data load asks only for the visible
                // employees.
                this.UpdatePeriod();
                this.UpdateVisibleEmployees();

                await this.LoadCurrentSelectionDataAsync();
            }
            catch
            {
                // Restores the previous month, reruns the period and filter updates, then rethrows
                // so the caller's wrapper sees the error. For example, moving from month 3 to 4
                // with a failing load leaves month 3 selected.
                this._selectedMonth = oldSelectedMonth;
                this._selectedYear = oldSelectedYear;
                this.UpdatePeriod();
                this.UpdateVisibleEmployees();

                throw;
            }
        }

        public async Task MoveToNextMonthAsync()
        {
            await this.ShiftMonthsPeriodAsync(1);
        }

        public async Task MoveToPreviousMonthAsync()
        {
            await this.ShiftMonthsPeriodAsync(-1);
        }

        public async Task MoveToMonthAsync(int month)
        {
            if (this.SelectedMonth == month)
            {
                return;
            }

            // A month outside 1 to 12 makes the DateTime constructor throw before any state
            // changes.
            var date = new DateTime(this.SelectedYear, month, 1);
            await this.SetPeriodIfIsVisiblePeriodAsync(date);
        }

        public async Task MoveToYearAsync(int year)
        {
            if (this.SelectedYear == year)
            {
                return;
            }

            // Keeps the selected month and moves to its first day in the new year.
            var date = new DateTime(year, this.SelectedMonth, 1);
            await this.SetPeriodIfIsVisiblePeriodAsync(date);
        }

        private async Task ShiftMonthsPeriodAsync(int months)
        {
            // AddMonths handles year boundaries: month 12 plus 1 gives month 1 of the next year,
            // and month 1 minus 1 gives month 12 of the previous year.
            var date = new DateTime(this.SelectedYear, this.SelectedMonth, 1).AddMonths(months);
            await this.SetPeriodIfIsVisiblePeriodAsync(date);
        }

        private void UpdatePeriod()
        {
            // The period always spans the whole selected month, from day 1 to the date
            // GetEndOfMonth returns.
            this.CascadeData!.StartPeriod = new DateTime(this.SelectedYear, this.SelectedMonth, 1);
            this.CascadeData.EndPeriod = this.CascadeData.StartPeriod.GetEndOfMonth();

            this.NotifyDataChangedAsync();
        }

        private void UpdateVisibleEmployees()
        {
            var employees = this.AllEmployees;

            // A null category applies no category filter.
            employees = employees.Where(o => (this.IdSelectedEmployeeCategory == null || o.GetTag<Employee2>().IdEmployeeCategory == this.IdSelectedEmployeeCategory.Value));

            // An employee is visible when active on the first or on the last day of the period.
            employees = employees.Where(o => o.GetTag<Employee2>().IsCurrentlyActiveInDate(this.CascadeData!.StartPeriod) || o.GetTag<Employee2>().IsCurrentlyActiveInDate(this.CascadeData.EndPeriod));

            // ToArray fixes the result now. The Where lambdas read IdSelectedEmployeeCategory and
            // CascadeData lazily and would otherwise see later changes.
            this.VisibleEmployees = employees.ToArray();

            this.NotifyDataChangedAsync();
        }

        private async Task LoadCurrentSelectionDataAsync()
        {
            var period = this.CascadeData!.StartPeriod;
            // Every visible label must carry a Value; the RPC is asked only for these ids.
            var idEmployees = this.VisibleEmployees.Select(o => o.Value!.Value).ToArray();

            var planningData = await this._timePlanningRpc.GetTimePlanningDataAsync(period.Year, period.Month, idEmployees);

            this.UpdateAvailableTimetablesList(planningData);

            // Period data is rebuilt for the visible employees, then filled from the loaded data;
            // the group selection is cleared afterwards.
            this.CascadeData.PeriodData.CreatePeriodData(idEmployees);
            this.CascadeData.PeriodData.PopulatePeriodData(planningData);

            this.CascadeData.SelectIdEmployeeGroup(null);

            await this.NotifyDataChangedAsync();
        }

        private void UpdateAvailableTimetablesList(IEnumerable<SimpleEmployeeData> planningData)
        {
            // Collects each timetable id used in the loaded days once, skipping days without a
            // timetable.
            var idTimetables = new List<long>();
            foreach (var employeeData in planningData)
            {
                foreach (var dayData in employeeData.DaysData)
                {
                    if (dayData.IdTimetable.HasValue)
                    {
                        if (!idTimetables.Contains(dayData.IdTimetable.Value))
                        {
                            idTimetables.Add(dayData.IdTimetable.Value);
                        }
                    }
                }
            }

            // Works on a copy, so _availableTimetables stays the base list and timetables added
            // for one month do not remain for later months.
            var availableTimetables = this._availableTimetables.ToList();

            var idTimetablesToAdd = idTimetables.Where(id => !availableTimetables.Any(a => a.Value == id)).ToArray();

            // Ids missing from _allTimetables are dropped here.
            var timetablesToAdd = this._allTimetables.Where(o => idTimetablesToAdd.Contains(o.Id)).ToValueLabels(true);
            foreach (var timetable in timetablesToAdd)
            {
                if (string.IsNullOrWhiteSpace(timetable.Label))
                {
                    // A blank label becomes the id in brackets, so id 17 gives [17] and the entry
                    // can still be told apart.
                    timetable.Label = "[" + timetable.GetTag<Timetable2>().Id + "]";
                }
            }

            availableTimetables.AddRange(timetablesToAdd);

            // The merged list is sorted by label and replaces the one held in CascadeData.
            this.CascadeData!.Timetables = availableTimetables.OrderBy(o => o.Label).ToArray();
        }

        #endregion
        #region Public methods

        public async Task SaveAllDataAsync()
        {
            var period = this.CascadeData!.StartPeriod;
            // Converts the edits held in PeriodData to the RPC format for the selected year and
            // month.
            var planningData = this.CascadeData.PeriodData.ToPlanningData(period.Year, period.Month);

            // Data is saved under the current company id. If this call throws, the group selection
            // below is not cleared.
            await this._timePlanningRpc.SaveTimePlanningDataAsync(this._appCommons.AppContext.IdCompany, period.Year, period.Month, planningData);

            this.CascadeData.SelectIdEmployeeGroup(null);
        }

        #endregion
    }
}
