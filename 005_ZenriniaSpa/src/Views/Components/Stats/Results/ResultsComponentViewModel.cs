/*
 * Holds the search form state, the localised option lists and the result rows behind the results
 * component. OnInitAsync loads employee-category and base-voice labels into static dictionaries on
 * ResultDataView. PerformSearchAsync turns the selected result types, date range, company id and
 * given employee ids into one RPC request, then rebuilds DataItems by pairing each result with its
 * employee.
 */
using Gallerio.Zenrinia.Data.Stats.Results;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using System;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Stats;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Zenrinia.Spa.Rpc.Stats;

namespace Zenrinia.Spa.Views.Components.Stats.Results
{
    public class ResultsComponentViewModel : BaseViewModel
    {
        private readonly BaseVoicesSharedStateService _baseVoicesState;
        private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly IAppCommonsService _appCommons;
        private readonly IStatsRpc _statsRpc;

        /// <summary>
        /// Cleared and refilled in place by PerformSearchAsync rather than replaced, so any
        /// existing references to this collection stay current.
        /// </summary>
        public ObservableCollection<ResultDataView> DataItems { get; set; } = new ObservableCollection<ResultDataView>();
        public List<BaseVoiceType2> SelectedResultTypes { get; set; } = new List<BaseVoiceType2>();
        public ResultsSearchModel SearchFormModel { get; set; } = new ResultsSearchModel();

        public ResultsComponentViewModel(
            BaseVoicesSharedStateService baseVoicesState,
            EmployeeCategoriesSharedStateService employeeCategoriesState,
            EmployeesSharedStateService employeesState,
            IAppCommonsService appCommons,
            IStatsRpc statsRpc)
        {
            _appCommons = appCommons;
            _baseVoicesState = baseVoicesState;
            _employeeCategoriesState = employeeCategoriesState;
            _employeesState = employeesState;
            _statsRpc = statsRpc;

            // Both option lists are built once per instance and are init-only, so the dropdowns
            // always bind to the same sequences.
            ResultTypes = UtilAppLocalization.GetEnumTranslationLabels<BaseVoiceType2>();
            TimeFormats = UtilAppLocalization.GetEnumTranslationLabels<TimeFormat>();
        }

        public IEnumerable<TypedValueLabelItem<BaseVoiceType2>> ResultTypes { get; init; }

        public IEnumerable<TypedValueLabelItem<TimeFormat>> TimeFormats { get; init; }

        protected override async Task OnInitAsync()
        {
            // Keys come from Value.GetValueOrDefault(), so an item with a null value maps to 0;
            // two items with the same key make ToDictionary throw.
            var employeeCategoriesLabels =
                (await _employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync()).
                ToDictionary(
                o => o.Value.GetValueOrDefault(),
                o => o.Label);

            // These are static properties, so each load replaces the labels seen by every
            // ResultDataView.
            ResultDataView.EmployeeCategoriesLabels = employeeCategoriesLabels;

            var baseVoices =
                (await _baseVoicesState.GetEntitiesAsync()).
                ToValueLabels(false).
                ToDictionary(
                    o => o.Value.GetValueOrDefault(),
                    o => o.Label);

            ResultDataView.BaseVoicesLabels = baseVoices;
        }

        public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
        {
            // Each flag is true only if its type is selected; an empty selection sends all five as
            // false. If either date picker was cleared, .Value on the null date throws
            // InvalidOperationException before any request is made.
            GetResultsArgs getResultsArgs =
                new GetResultsArgs()
                {
                    AbsenceResults = SelectedResultTypes.Contains(BaseVoiceType2.Absence),
                    NumericResults = SelectedResultTypes.Contains(BaseVoiceType2.Numeric),
                    OtherResults = SelectedResultTypes.Contains(BaseVoiceType2.Other),
                    OvertimeResults = SelectedResultTypes.Contains(BaseVoiceType2.Overtime),
                    PresenceResults = SelectedResultTypes.Contains(BaseVoiceType2.Presence),
                    Period = new DateTimeRange(SearchFormModel.FromDate!.Value, SearchFormModel.ToDate!.Value),
                    IdCompany = _appCommons.AppContext.IdCompany,
                    IdEmployees = idEmployees
                };

            var results =
                await _statsRpc.GetResultsAsync(getResultsArgs);

            // Built after the RPC returns; duplicate employee ids would make ToDictionary throw.
            var employeesDic =
                (await _employeesState.GetEntitiesAsync()).
                ToDictionary(
                    o => o.Id,
                    o => o);

            // Cleared only after both awaits have succeeded, so a failed request or employee load
            // leaves the previous rows in place.
            DataItems.Clear();

            foreach (var item in results)
            {
                // A result whose employee is not in the shared state still produces a row, built
                // from an empty Employee2.
                if (!employeesDic.TryGetValue(item.IdEmployee, out Employee2 employee))
                {
                    employee = new Employee2();
                }

                // The time format is fixed per row when the row is created, so changing the
                // dropdown later has no effect until the next search.
                var view = new ResultDataView(employee, item, SearchFormModel.TimeFormat);

                DataItems.Add(view);
            }
        }
    }

    /// <summary>
    /// TimeFormat starts at its enum default. FromDate is GetStartOfMonth of today moved back one
    /// month, and ToDate is GetEndOfMonth of the day one month before today.
    /// </summary>
    public class ResultsSearchModel
    {
        public TimeFormat TimeFormat { get; set; }

        public DateTime? FromDate { get; set; } = UtilDateTime.GetStartOfMonth(DateTime.Today).AddMonths(-1);

        public DateTime? ToDate { get; set; } = UtilDateTime.GetEndOfMonth(UtilDateTime.Today.AddMonths(-1));
    }
}
