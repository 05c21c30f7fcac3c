/*
 * Holds the search state and result rows for the worked-days screen. OnInitAsync fills a static
 * category-label dictionary on WorkedDaysEmployeeDataView. PerformSearchAsync turns the selected
 * weekday numbers and date range into RPC arguments, fetches worked days, joins each result row to
 * cached employees by id, and rebuilds DataItems in place.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

using Microsoft.AspNetCore.Components;

using Gallerio.Zenrinia.Data.Stats.WorkedDays;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Util;

using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Rpc.Stats;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Buttons;

namespace Zenrinia.Spa.Views.Components.Stats.WorkedDays
{
    public class WorkedDaysComponentViewModel : BaseViewModel
    {
        #region Fields

        private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;

        private readonly EmployeesSharedStateService _employeesState;
        private readonly IAppCommonsService _appCommons;
        private readonly IStatsRpc _statsRpc;
        #endregion

        #region Constructors

        public WorkedDaysComponentViewModel(

            EmployeeCategoriesSharedStateService employeeCategoriesState,

            EmployeesSharedStateService employeesState,

            IAppCommonsService appCommons,

            IStatsRpc statsRpc

        )

        {

            _appCommons = appCommons;
            _employeeCategoriesState = employeeCategoriesState;
            _employeesState = employeesState;


            _statsRpc = statsRpc;
            // Built once per view model from the localized weekday map, with the key as value and
            // the localized name as label, and materialised so later enumeration returns the same
            // items.
            WeekDays = UtilLocalization.GetWeekDays()
                .Select(kv => new ValueLabelItem(kv.Key, kv.Value))
                .ToArray();

        }

        #endregion

        #region Properties

        public IEnumerable<ValueLabelItem> WeekDays { get; init; }

        /// <summary>
        /// Cleared and refilled on each search and never replaced, so a reference held by a caller
        /// stays valid.
        /// </summary>
        public ObservableCollection<WorkedDaysEmployeeDataView> DataItems { get; set; } = new ObservableCollection<WorkedDaysEmployeeDataView> { };

        public List<int> SelectedWeekdays { get; set; } = new List<int>();
        public WorkedDaysSearchModel SearchFormModel { get; set; } = new WorkedDaysSearchModel();
        #endregion

        #region OnInitAsync

        protected override async Task OnInitAsync()

        {

            // The dictionary is static, so every instance shares and overwrites it; a null
            // category value is keyed as 0, and two items with the same key make ToDictionary
            // throw.
            WorkedDaysEmployeeDataView.EmployeeCategoriesLabels

                = (await _employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync())
                    .ToDictionary(o => o.Value ?? 0, o => o.Label);

        }
        #endregion

        #region Interactions

        /// <summary>
        /// Weekday numbers map Monday=1 through Sunday=7; for example SelectedWeekdays [1, 6] sets
        /// only Monday and Saturday, and an empty list leaves all seven flags false. Both search
        /// dates must be set, since Nullable.Value throws when empty.
        /// </summary>
        public async Task PerformSearchAsync(IEnumerable<long>? idEmployees)

        {

            var args = new GetWorkedDaysArgs {

                Friday = this.SelectedWeekdays.Contains(5),

                Monday = this.SelectedWeekdays.Contains(1),

                Period = new DateTimeRange(SearchFormModel.FromDate.Value, SearchFormModel.ToDate.Value),

                Saturday = this.SelectedWeekdays.Contains(6),

                Sunday = this.SelectedWeekdays.Contains(7),

                Thursday = this.SelectedWeekdays.Contains(4),

                Tuesday = this.SelectedWeekdays.Contains(2),

                Wednesday = this.SelectedWeekdays.Contains(3),

                IdCompany = _appCommons.AppContext.IdCompany,

                IdEmployees = idEmployees

            };
            WorkedDaysData results = await _statsRpc.GetWorkedDaysAsync(args);

            IDictionary<long, Employee2> employees = (await _employeesState.GetEntitiesAsync())
                .ToDictionary(o => o.Id);
            // Cleared only after both awaits succeed, so a failed RPC or employee load leaves the
            // previous rows in place.
            DataItems.Clear();

            foreach (WorkedDaysEmployeeData? employeeData in results.EmployeeData)

            {

                // A result row whose employee is not in the shared state still gets a row, built
                // with an empty Employee2.
                if (!employees.TryGetValue(employeeData.IdEmployee, out Employee2? employee))

                {

                    employee = new Employee2();

                }
                DataItems.Add(new WorkedDaysEmployeeDataView(employee, employeeData));

            }

        }
        #endregion

    }



    /// <summary>
    /// Both defaults fall in the previous month: FromDate moves the start of the current month back
    /// by one month, and ToDate is the end of the month containing today minus one month.
    /// </summary>
    public class WorkedDaysSearchModel
    {

        #region Properties

        public DateTime? FromDate { get; set; } = Zenrinia.Commons.Util.UtilDateTime.GetStartOfMonth(DateTime.Today).AddMonths(-1);

        public DateTime? ToDate { get; set; } = Zenrinia.Commons.Util.UtilDateTime.GetEndOfMonth(Zenrinia.Commons.Util.UtilDateTime.Today.AddMonths(-1));
        #endregion

    }

}
