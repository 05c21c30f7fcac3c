/*
 * Drives a component that searches for employees who were absent and/or present from a given date
 * and time. OnInit builds the fixed option lists, and OnInitAsync loads categories and terminals
 * from the shared state services. OnInitAsync also assigns the static label dictionaries on
 * AbsentPresentDataView, which every data view instance shares, so it should complete before rows
 * are built. PerformSearchAsync turns SearchFormModel into RPC arguments, calls the employee RPC
 * and pairs each result with its cached employee to fill DataItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Data;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.AbsentsPresents
{
    public class AbsentsPresentsComponentViewModel : BaseViewModel
    {
        private readonly ApplicationStateFacadeService _applicationStateFacade;
        private readonly ClockingCausalsSharedStateService _clockingCausalsState;
        private readonly ClockingTerminalsSharedStateService _clockingTerminalsState;
        private readonly EmployeeCategoriesSharedStateService _employeeCategoriesState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly IApplicationContextProvider _appContext;
        private readonly IEmployeeRpc _employeeRpc;

        /// <summary>
        /// DataItems is cleared and refilled in place rather than reassigned, so anything observing
        /// this collection sees each search's rows.
        /// </summary>
        public ObservableCollection<AbsentPresentDataView> DataItems { get; set; } = new ();
        public IEnumerable<AbsentPresentDataView> SelectedItems { get; set; } = Array.Empty<AbsentPresentDataView>();
        public IEnumerable<TypedValueLabelItem<AbsentPresentSearchType>> SearchTypes { get; private set; } = Array.Empty<TypedValueLabelItem<AbsentPresentSearchType>>();
        public IEnumerable<IntValueLabel> ClockingSources { get; private set; } = Enumerable.Empty<IntValueLabel>();
        public IEnumerable<LongValueLabel> EmployeeCategories { get; private set; } = Array.Empty<LongValueLabel>();
        public IEnumerable<ValueLabelItem> ClockingTerminals { get; private set; } = Array.Empty<ValueLabelItem>();
        public AbsentPresentSearchModel SearchFormModel { get; set; } = new ();

        public AbsentsPresentsComponentViewModel(ApplicationStateFacadeService applicationStateFacadeService,
            ClockingCausalsSharedStateService clockingCausalsState,
            ClockingTerminalsSharedStateService clockingTerminalsState,
            EmployeeCategoriesSharedStateService employeeCategoriesState,
            EmployeesSharedStateService employeesState,
            IApplicationContextProvider appContextProvider,
            IEmployeeRpc employeeRpc)
        {
            _appContext = appContextProvider;
            _applicationStateFacade = applicationStateFacadeService;
            _clockingCausalsState = clockingCausalsState;
            _clockingTerminalsState = clockingTerminalsState;
            _employeeCategoriesState = employeeCategoriesState;
            _employeeRpc = employeeRpc;
            _employeesState = employeesState;
        }

        public long? ViewedByIdEmployee { get; set; }
        public bool ViewedAsSubstituteResponsible { get; set; }

        protected override void OnInit()
        {
            // The search types are ordered by their localized label, so their display order
            // depends on the current culture.
            SearchTypes = new[]
                {
                    new TypedValueLabelItem<AbsentPresentSearchType>(AbsentPresentSearchType.Both, AppStrings.AbsentsPresentsComponent_SearchTypeBoth),
                    new TypedValueLabelItem<AbsentPresentSearchType>(AbsentPresentSearchType.Absents, AppStrings.AbsentsPresentsComponent_SearchTypeAbsents),
                    new TypedValueLabelItem<AbsentPresentSearchType>(AbsentPresentSearchType.Presents, AppStrings.AbsentsPresentsComponent_SearchTypePresents)
                }
                .OrderBy(o => o.Label);

            var clockingSources = UtilAppLocalization.GetEnumTranslationLabels<ClockingSourceType2>()
                .Select(o => new IntValueLabel((int)o.Value, o.Label))
                .ToList();
            // The -1 entry is placed first as the "all sources" choice; PerformSearchAsync turns
            // -1 into a null source filter.
            clockingSources.Insert(0, new IntValueLabel(-1, AppStrings.AbsentsPresentsComponent_ClockingSourcesAll));

            ClockingSources = clockingSources;
        }

        protected override async Task OnInitAsync()
        {
            EmployeeCategories = await _employeeCategoriesState.GetEmployeeCategoriesSpacedItemsAsync();

            // ToDictionary throws if two causals share an Id.
            AbsentPresentDataView.ClockingCausalsLabels = (await _clockingCausalsState.GetEntitiesAsync())
                .ToDictionary(o => o.Id, o => o.Description);

            var clockingTerminals = await _clockingTerminalsState.GetEntitiesAsync();
            // Only attendance terminals are offered as a search filter.
            ClockingTerminals = clockingTerminals.Where(o => o.TerminalType == ClockingTerminalType2.Attendance)
                .ToValueLabelsByCode();

            // Attendance terminal labels are keyed by code and read as "code - name".
            AbsentPresentDataView.ClockingTerminalsLabels = clockingTerminals.Where(o => o.TerminalType == ClockingTerminalType2.Attendance)
                .ToDictionary(o => o.Code, o => o.Code + " - " + o.Name);

            // Access terminals get a separate label dictionary for display but are not offered as
            // a filter.
            AbsentPresentDataView.AccessClockingTerminalsLabels = clockingTerminals.Where(o => o.TerminalType == ClockingTerminalType2.Access)
                .ToDictionary(o => o.Code, o => o.Code + " - " + o.Name);

            // An item with a null Value is keyed as 0.
            AbsentPresentDataView.EmployeeCategoriesLabels = (await _employeeCategoriesState.GetEmployeeCategoriesItemsFullNameAsync())
                .ToDictionary(o => o.Value.GetValueOrDefault(), o => o.Label);
        }

        internal void ClearData()
        {
            DataItems.Clear();
        }

        public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
        {
            // The selection is reset first so it cannot keep referring to rows from the previous
            // search.
            SelectedItems = Array.Empty<AbsentPresentDataView>();

            // The null-forgiving access requires a search date; if it is unset, reading Value
            // throws.
            DateTime dateSelected = SearchFormModel.SearchDate!.Value;
            // A missing start time means midnight of the selected date, while a missing end time
            // stays null and is passed on as is.
            TimeSpan timeStart = SearchFormModel.SearchTimeStart?.TimeOfDay ?? TimeSpan.Zero;
            TimeSpan? timeEnd = SearchFormModel.SearchTimeEnd?.TimeOfDay;

            bool present = false;
            bool absent = false;

            // A value outside these three cases leaves both flags false.
            switch (SearchFormModel.SearchTypeSelected)
            {
                case AbsentPresentSearchType.Absents:
                {
                    absent = true;
                    break;
                }
                case AbsentPresentSearchType.Presents:
                {
                    present = true;
                    break;
                }
                case AbsentPresentSearchType.Both:
                {
                    absent = true;
                    present = true;
                    break;
                }
            }

            GetAbsentsPresentsArgs searchArgs = new GetAbsentsPresentsArgs()
            {
                IdCompany = _appContext.IdCompany,
                Absent = absent,
                ClockingSourceType = SearchFormModel.ClockingSourceSelected > -1
                    ? (ClockingSourceType2)SearchFormModel.ClockingSourceSelected
                    : null,
                ClockingTerminalCode = SearchFormModel.ClockingTerminalCodeSelected ?? string.Empty,
                DateTimeStart = dateSelected.Add(timeStart),
                IdEmployees = idEmployees,
                Present = present,
                TimeEnd = timeEnd
            };

            var results = await _employeeRpc.GetAbsentsPresentsAsync(searchArgs);
            // Employees are indexed by Id so each result can be matched in constant time;
            // ToDictionary throws if two share an Id.
            var employees = (await _employeesState.GetEntitiesAsync()).ToDictionary(o => o.Id);

            DataItems.Clear();
            foreach (var result in results)
            {
                // A result whose employee is not in the shared state still gets a row, built from
                // an empty Employee2.
                if (!employees.TryGetValue(result.IdEmployee, out var employee))
                    employee = new Employee2();

                DataItems.Add(new AbsentPresentDataView(employee, result));
            }

            // DataItems has already been cleared at this point, so an empty result both empties
            // the grid and shows the toast.
            if (!results.Any())
                _applicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, ToastMessageType.Information);
        }

        /// <summary>
        /// Returns the employee from the shared state service, or null if it has none for this id.
        /// </summary>
        public Task<Employee2?> GetEmployeeAsync(long id)
        {
            return _employeesState.GetEntityAsync(id);
        }
    }
}
