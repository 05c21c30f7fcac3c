/*
 * Builds the rows for the not-authorized-overtime grid. OnInitAsync fills the static category
 * label dictionary on OvertimeNotAuthorizedDataView, shared by every instance. PerformSearchAsync
 * turns SearchFormModel dates and SelectedWeekdays into GetOvertimeNotAuthorizedArgs, calls the
 * stats RPC and pairs each result with the employee whose Id matches. DataItems is cleared and
 * refilled in place, so the same collection instance remains the one the component reads.
 */
using Gallerio.Zenrinia.Data.Stats.OvertimeNotAuthorized;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Util;
using System.Collections.ObjectModel;
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Rpc.Stats;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Stats.OvertimeNotAuthorized
{
    public class OvertimeNotAuthorizedComponentViewModel : BaseViewModel
    {
        private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly IAppCommonsService _appCommons;
        private readonly IStatsRpc _statsRpc;

        public OvertimeNotAuthorizedComponentViewModel(EmployeeCategoriesSharedStateService employeeCategoriesState, EmployeesSharedStateService employeesState, IAppCommonsService appCommons, IStatsRpc statsRpc)
        {
            this._appCommons = appCommons;
            this._employeeCategoriesState = employeeCategoriesState;
            this._employeesState = employeesState;
            this._statsRpc = statsRpc;

            this.WeekDays = UtilLocalization.GetWeekDays().Select(kv => new Zenrinia.Commons.Collections.ValueLabelItem(kv.Key, kv.Value)).ToArray();
        }

        public ObservableCollection<OvertimeNotAuthorizedDataView> DataItems { get; set; } = new ObservableCollection<OvertimeNotAuthorizedDataView>();
        public IEnumerable<Zenrinia.Commons.Collections.ValueLabelItem> WeekDays { get; init; }
        /// <summary>
        /// Weekday numbers run from 1 for Monday to 7 for Sunday, matching the flags set in
        /// PerformSearchAsync.
        /// </summary>
        public List<int> SelectedWeekdays { get; set; } = new List<int>();
        public OvertimeNotAuthorizedSearchModel SearchFormModel { get; set; } = new OvertimeNotAuthorizedSearchModel();

        protected override async Task OnInitAsync()
        {
            // A category with a null Value is keyed as 0; duplicate keys would make ToDictionary
            // throw.
            OvertimeNotAuthorizedDataView.EmployeeCategoriesLabels = (await this._employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync()).ToDictionary(o => o.Value.GetValueOrDefault(), o => o.Label);
        }

        public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
        {
            // For example, SelectedWeekdays of [1, 7] sets Monday and Sunday to true and the other
            // five days to false. A null FromDate or ToDate makes .Value throw
            // InvalidOperationException.
            var args = new GetOvertimeNotAuthorizedArgs()
            {
                Friday = SelectedWeekdays.Contains(5),
                Monday = SelectedWeekdays.Contains(1),
                Period = new DateTimeRange(SearchFormModel.FromDate!.Value, SearchFormModel.ToDate!.Value),
                Saturday = SelectedWeekdays.Contains(6),
                Sunday = SelectedWeekdays.Contains(7),
                Thursday = SelectedWeekdays.Contains(4),
                Tuesday = SelectedWeekdays.Contains(2),
                Wednesday = SelectedWeekdays.Contains(3),
                IdCompany = this._appCommons.AppContext!.IdCompany,
                IdEmployees = idEmployees
            };

            var results = await _statsRpc.GetOvertimeNotAuthorizedAsync(args);
            // ToDictionary throws if two employees share an Id.
            var employeesDictionary = (await this._employeesState.GetEntitiesAsync()).ToDictionary(o => o.Id);
            // Clearing happens after both awaits, so if either call throws, the previous rows
            // remain.
            DataItems.Clear();
            foreach (var result in results)
            {
                // A result with no matching employee still produces a row, built with a new empty
                // Employee2.
                if(!employeesDictionary.TryGetValue(result.IdEmployee, out Employee2 employee))
                {
                    employee = new Employee2();
                }

                DataItems.Add(new OvertimeNotAuthorizedDataView(employee, result));
            }
        }
    }
}
