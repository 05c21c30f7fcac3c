/*
 * Drives a page for searching, approving, rejecting and deleting employee requests of the current
 * company. SetupData builds the page state in _data, with a default date range, sorted request
 * types and a grouped state list. The public methods read the filter form from _data and call
 * IEmployeeRequestRpc. The search and refresh methods then rebuild or patch DataItems and raise a
 * change notification. SetupDataAsync fills the static label dictionaries on
 * EmployeeRequestDataView from six shared-state services, then subscribes so each dictionary is
 * rebuilt when its service reports a change; OnDispose removes those subscriptions.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Model.Attendance.EmployeeRequests;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests
{
    public class EmployeeRequestsComponentViewModel : BaseViewModel
    {
        #region Privates Atributes

        /// <summary>
        /// Created by SetupData during OnInit; every public method dereferences it, so calling one
        /// before initialization throws a NullReferenceException.
        /// </summary>
        private EmployeeRequestsManagementPageData _data;
        private readonly ApplicationStateFacadeService _applicationStateFacade;
        /// <summary>
        /// Each SharedStateService field supplies one label dictionary on EmployeeRequestDataView;
        /// it is loaded and subscribed in SetupDataAsync and unsubscribed in OnDispose.
        /// </summary>
        private readonly ClockingCausalsSharedStateService _clockingCausalsState;
        private readonly EmployeesSharedStateService _employeesState;
        private readonly IApplicationContextProvider _appContext;
        private readonly IEmployeeRequestRpc _employeeRequestRpc;
        private readonly JobsSharedStateService _jobsState;
        private readonly UsersSharedStateService _usersState;
        private readonly EmployeeLevelsSharedStateService _employeeLevelsState;
        private readonly BaseVoicesSharedStateService _baseVoicesState;

        #endregion

        #region Constructors

        public EmployeeRequestsComponentViewModel(ApplicationStateFacadeService applicationStateFacadeService,
                                                  BaseVoicesSharedStateService baseVoicesState,
                                                  ClockingCausalsSharedStateService clockingCausalsState,
                                                  EmployeesSharedStateService employeesState,
                                                  EmployeeLevelsSharedStateService employeeLevelsState,
                                                  IApplicationContextProvider appContextProvider,
                                                  IEmployeeRequestRpc employeeRequestRpc,
                                                  JobsSharedStateService jobsStateService,
                                                  UsersSharedStateService usersState)
        {
            _appContext = appContextProvider;
            _baseVoicesState = baseVoicesState;
            _applicationStateFacade = applicationStateFacadeService;
            _clockingCausalsState = clockingCausalsState;
            _employeeRequestRpc = employeeRequestRpc;
            _employeesState = employeesState;
            _employeeLevelsState = employeeLevelsState;
            _jobsState = jobsStateService;
            _usersState = usersState;
        }

        #endregion

        #region Properties

        public IEmployeeRequestsManagementPageData Data => _data;

        #endregion

        #region Base Methods

        protected override void OnInit()
        {
            base.OnInit();
            // Builds _data without any await, so it holds form defaults and option lists as soon
            // as OnInit returns.
            SetupData();
        }

        protected override async Task OnInitAsync()
        {
            await SetupDataAsync();
        }

        protected override void OnDispose()
        {
            base.OnDispose();

            // Removes the handlers added in SetupDataAsync, passing the same method group each one
            // was subscribed with.
            _baseVoicesState.Unsubscribe(HandleBaseVoicesStateChanged);
            _jobsState.Unsubscribe(HandleJobsStateChanged);
            _employeeLevelsState.Unsubscribe(HandleEmployeeLevelsStateChanged);
            _clockingCausalsState.Unsubscribe(HandleClockingCausalsStateChanged);
            _employeesState.Unsubscribe(HandleEmployeesStateChanged);
            _usersState.Unsubscribe(HandleUsersStateChanged);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a new <see cref="EmployeeRequest2"/> object with the data of the request with the given id
        /// </summary>
        /// <param name="id">Id de la solicitud</param>
        public EmployeeRequest2 GetItemForEdit(long id)
        {
            // Single throws when no row, or more than one row, has this id, so the id must come
            // from the rows currently in DataItems.
            var employeeRequest = _data.DataItems.Where(o => o.Id == id).Single();
            // Edits go to this separate object and do not alter the displayed row; that row
            // changes only when UpdateSelectedRequestAsync copies fresh server data into it.
            var result = new EmployeeRequest2();
            UtilReflection.ShallowCopy(employeeRequest, result);
            return result;
        }

        /// <summary>
        /// Always returns true, so every selection is accepted for deletion.
        /// </summary>
        public bool ValidateDeleteSelectedRequests(IEnumerable<EmployeeRequest2> selection)
        {
            return true;
        }

        /// <summary>
        /// Updates the local EmployeeRequest item
        /// </summary>
        public async Task UpdateSelectedRequestAsync(long idEmployeeRequest)
        {
            // An id of zero is treated as no request: DataItems is left untouched and the server
            // is not called.
            if (idEmployeeRequest == 0)
            {
                return;
            }

            var updated = await _employeeRequestRpc.GetEmployeeRequestsAsync(new List<long> { idEmployeeRequest });
            // An empty reply means the server no longer returns this request, so the local row, if
            // present, is removed.
            if (!updated.Any())
            {
                var item = _data.DataItems.Where(o => o.Id == idEmployeeRequest).SingleOrDefault();
                if (item != null)
                {
                    _data.DataItems.Remove(item);
                }
            }
            else
            {
                var item = _data.DataItems.Where(o => o.Id == idEmployeeRequest).SingleOrDefault();
                // Copies the fetched values into the existing row object, so the collection keeps
                // the same instance; Single throws if the server returns more than one request.
                UtilReflection.ShallowCopy(updated.Single(), item);
            }

            NotifyDataChanged();
        }

        public async Task ApproveRequestsAsync(IEnumerable<long> idEmployeeRequests)
        {
            // An empty selection only shows a warning toast, and no server call is made.
            if (!idEmployeeRequests.Any())
            {
                _applicationStateFacade.ShowToast(AppStrings.Alert_Requests_SelectAtLeastOnRequest, ToastMessageType.Warning);
            }
            else
            {
                // A null comment is sent as an empty string; the same args type carries a
                // rejection when Approved is false.
                var args = new ApproveRejectByOfficeArgs
                {
                    ApprovalComment = _data.FormModel.ApprovalComment ?? string.Empty,
                    Approved = true,
                };

                args.IdRequests.AddRange(idEmployeeRequests);

                // The success toast and the comment reset below run only after the server call
                // completes, so if it throws, the typed comment is kept.
                await _employeeRequestRpc.ApproveRejectByOfficeAsync(args);

                _applicationStateFacade.ShowToast(AppStrings.Alert_OperationComplete, ToastMessageType.Information);
                _data.FormModel.ApprovalComment = string.Empty;
            }
        }

        public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
        {
            // FromDate and ToDate are read through Value, so both must be set; SetupData gives
            // them defaults, and if either is cleared, this throws InvalidOperationException.
            var searchArgs = new SearchEmployeeRequestsArgs
            {
                IdCompany = _appContext.IdCompany,
                FromDate = _data.FormModel.FromDate!.Value,
                ToDate = _data.FormModel.ToDate!.Value
            };

            // -1 is the "all types" entry inserted by SetupData; any other value is cast to the
            // request type and turns on the type filter.
            if (_data.FormModel.RequestType > -1)
            {
                searchArgs.RequestType = (EmployeeRequestType2)_data.FormModel.RequestType;
                searchArgs.FilterByType = true;
            }

            // RequestState holds a key from RequestStatesForSelection. "-" or null means no state
            // filter, a key starting with "G" selects an overall request state, and a plain number
            // selects a detailed approval state.
            if (_data.FormModel.RequestState != null)
            {
                EmployeeRequestState2? state = null;
                EmployeeRequestApprovalState2? detailState = null;

                if (_data.FormModel.RequestState != "-")
                {
                    // For a key such as "G3", Substring(1, Length - 1) yields "3", which is parsed
                    // and cast to EmployeeRequestState2; a bare "G" makes int.Parse throw.
                    if (_data.FormModel.RequestState.StartsWith("G", StringComparison.InvariantCultureIgnoreCase))
                    {
                        var stateNumberString = _data.FormModel.RequestState;
                        state = (EmployeeRequestState2)int.Parse(stateNumberString.Substring(1, stateNumberString.Length - 1), CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        // A key without the prefix is parsed whole; a non-numeric value makes
                        // int.Parse throw FormatException.
                        detailState = (EmployeeRequestApprovalState2)int.Parse(_data.FormModel.RequestState, CultureInfo.InvariantCulture);
                    }
                }

                if (state.HasValue)
                {
                    searchArgs.RequestState = state.Value;
                    searchArgs.FilterByState = true;
                }
                else if (detailState.HasValue)
                {
                    searchArgs.DetailState = detailState.Value;
                    searchArgs.FilterByDetailState = true;
                }
            }

            searchArgs.IdEmployeesOnly.AddRange(idEmployees);

            var results = await _employeeRequestRpc.SearchEmployeeRequestsPagedAsync(new PagingArgs(), searchArgs);
            // The employee map is rebuilt on every search; ToDictionary throws if the shared state
            // holds two employees with the same Id.
            var employeesDictionary = (await _employeesState.GetEntitiesAsync()).ToDictionary(o => o.Id);
            // Old rows are cleared only after both awaits succeed, so a failed call leaves the
            // previous results in DataItems.
            _data.DataItems.Clear();
            foreach (var request in results)
            {
                // When the employee is not in the map, TryGetValue leaves employee null and the
                // row is built with a null employee.
                employeesDictionary.TryGetValue(request.IdEmployee, out var employee);
                _data.DataItems.Add(new EmployeeRequestDataView(request, employee));
            }
            NotifyDataChangedAsync();

            // The warning comes after the refresh, so an empty search both clears the old rows and
            // tells the user nothing matched.
            if (!results.Any())
            {
                _applicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, ToastMessageType.Warning);
            }
        }

        public EmployeeRequest2[] GetEmployeeRequests(IEnumerable<long> idEmployeeRequests)
        {
            // Only rows currently in DataItems are returned; ids with no matching row are skipped,
            // and the order follows DataItems rather than the argument.
            var requests = Data.DataItems.Where(o => idEmployeeRequests.Contains(o.Id)).ToArray();

            return requests;
        }

        public async Task RejectRequestsAsync(IEnumerable<long> idEmployeeRequests)
        {
            // Unlike approval, there is no empty-selection check or toast here; the ids are sent
            // as given, with Approved set to false.
            var args = new ApproveRejectByOfficeArgs
            {
                ApprovalComment = _data.FormModel.ApprovalComment ?? string.Empty,
                Approved = false
            };
            args.IdRequests.AddRange(idEmployeeRequests);

            await _employeeRequestRpc.ApproveRejectByOfficeAsync(args);

            // Runs only after the server call returns, so a failed rejection keeps the typed
            // comment.
            _data.FormModel.ApprovalComment = string.Empty;
        }

        public async Task DeleteRequestsAsync(IEnumerable<long> idRequests)
        {
            // Deletes on the server only; DataItems changes only through a later search or
            // UpdateSelectedRequestAsync.
            await _employeeRequestRpc.DeleteAsync(_appContext.IdCompany, idRequests, true);
        }

        public Task<Gallerio.Zenrinia.DomainModel.Companies.Employee2> GetEmployeeAsync(long id)
        {
            return _employeesState.GetEntityAsync(id, false);
        }

        #endregion

        #region Private methods

        private void SetupData()
        {
            // The default range starts at the beginning of last month and ends at the end of the
            // month two months ahead, giving four whole months.
            _data = new EmployeeRequestsManagementPageData
            {
                FormModel = new EmployeeRequestFormModel
                {
                    FromDate = UtilDateTime.GetStartOfMonth(UtilDateTime.Today.AddMonths(-1)),
                    ToDate = UtilDateTime.GetEndOfMonth(UtilDateTime.Today.AddMonths(2))
                }
            };

            // Solicitudes
            var requestTypes = UtilAppLocalization.GetEnumTranslations<EmployeeRequestType2>()
                                                  .Select(o => new IntValueLabel((int)o.Key, o.Value))
                                                  .OrderBy(o => o.Label)
                                                  .ToList();

            // The "all" entry is inserted after sorting, so it stays first; its value -1 is the
            // sentinel that PerformSearchAsync treats as no type filter.
            requestTypes.Insert(0, new IntValueLabel(-1, AppStrings.EmployeeRequestsComponent_RequestTypesAll));

            _data.RequestTypes = requestTypes;
            _data.FormModel.RequestType = -1;

            // Overall states use keys of "G" plus the enum number. Each one is followed by its
            // detailed approval states, which are keyed by the bare number and labelled with a
            // leading " - " so they show as sub-items.
            var requestStatesForSelection = new List<StringValueLabel>
            {
                new StringValueLabel($"G{(int)EmployeeRequestState2.WaitingApproval}",AppStrings.EmployeeRequestState_WaitingApproval),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.WaitingApprovalByResponsible}", $" - {AppStrings.EmployeeRequestApprovalState_WaitingApprovalByResponsible}"),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.WaitingApprovalBySupervisor}", $" - {AppStrings.EmployeeRequestApprovalState_WaitingApprovalBySupervisor}"),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.WaitingApprovalByOffice}", $" - {AppStrings.EmployeeRequestApprovalState_WaitingApprovalByOffice}"),
                new StringValueLabel($"G{(int)EmployeeRequestState2.Approved}",AppStrings.EmployeeRequestState_Approved),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.AutomaticallyApproved}", $" - {AppStrings.EmployeeRequestApprovalState_AutomaticallyApproved}"),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.ApprovedByResponsible}", $" - {AppStrings.EmployeeRequestApprovalState_ApprovedByResponsible}"),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.ApprovedBySupervisor}", $" - {AppStrings.EmployeeRequestApprovalState_ApprovedBySupervisor}"),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.ApprovedByOffice}", $" - {AppStrings.EmployeeRequestApprovalState_ApprovedByOffice}"),
                new StringValueLabel($"G{(int)EmployeeRequestState2.Rejected}",AppStrings.EmployeeRequestState_Rejected),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.RejectedByResponsible}", $" - {AppStrings.EmployeeRequestApprovalState_RejectedByResponsible}"),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.RejectedBySupervisor}", $" - {AppStrings.EmployeeRequestApprovalState_RejectedBySupervisor}"),
                new StringValueLabel($"{(int)EmployeeRequestApprovalState2.RejectedByOffice}", $" - {AppStrings.EmployeeRequestApprovalState_RejectedByOffice}"),
            };
            // "-" is the no-filter key that PerformSearchAsync checks for.
            requestStatesForSelection.Insert(0, new StringValueLabel("-", AppStrings.EmployeeRequestsComponent_RequestStatesAll));

            _data.RequestStatesForSelection = requestStatesForSelection;
            // The initial filter is the detailed state of waiting for approval by the office, so a
            // first search lists only those requests.
            _data.FormModel.RequestState = $"{(int)EmployeeRequestApprovalState2.WaitingApprovalByOffice}";
        }

        private async Task SetupDataAsync()
        {
            // Each load is followed by its subscription, so later changes to that shared state
            // rebuild the matching dictionary.
            await LoadBaseVoicesAsync();
            _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);

            await LoadJobsAsync();
            _jobsState.Subscribe(HandleJobsStateChanged);

            await LoadClockingCausalsAsync();
            _clockingCausalsState.Subscribe(HandleClockingCausalsStateChanged);

            await LoadEmployeesAsync();
            _employeesState.Subscribe(HandleEmployeesStateChanged);

            await LoadEmployeeLevelsAsync();
            _employeeLevelsState.Subscribe(HandleEmployeeLevelsStateChanged);

            await LoadUsersAsync();
            _usersState.Subscribe(HandleUsersStateChanged);
        }

        /// <summary>
        /// Each handler ignores its event arguments and reloads its whole dictionary from the
        /// service.
        /// </summary>
        private Task HandleBaseVoicesStateChanged(StateChangedEventArgs args)
        {
            return LoadBaseVoicesAsync();
        }

        private Task HandleJobsStateChanged(StateChangedEventArgs args)
        {
            return LoadJobsAsync();
        }

        private Task HandleClockingCausalsStateChanged(StateChangedEventArgs args)
        {
            return LoadClockingCausalsAsync();
        }

        private Task HandleEmployeesStateChanged(StateChangedEventArgs args)
        {
            return LoadEmployeesAsync();
        }

        private Task HandleEmployeeLevelsStateChanged(StateChangedEventArgs args)
        {
            return LoadEmployeeLevelsAsync();
        }

        private Task HandleUsersStateChanged(StateChangedEventArgs args)
        {
            return LoadUsersAsync();
        }

        private async Task LoadUsersAsync()
        {
            // This assigns a static member of EmployeeRequestDataView, so every row shares the
            // dictionary, and each reload replaces it whole. Here and in the loaders below,
            // ToDictionary throws on duplicate ids.
            EmployeeRequestDataView.UsersLabels = (await _usersState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.Name);
        }

        private async Task LoadEmployeesAsync()
        {
            EmployeeRequestDataView.EmployeesLabels = (await _employeesState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.GetLastFirstName());
        }

        private async Task LoadClockingCausalsAsync()
        {
            EmployeeRequestDataView.ClockingCausalsLabels = (await _clockingCausalsState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.Description);
        }

        private async Task LoadBaseVoicesAsync()
        {
            EmployeeRequestDataView.BaseVoicesLabels = (await _baseVoicesState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.Description);
        }

        private async Task LoadEmployeeLevelsAsync()
        {
            EmployeeRequestDataView.EmployeeLevelsLabels = (await _employeeLevelsState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.Name);
        }

        private async Task LoadJobsAsync()
        {
            EmployeeRequestDataView.JobsLabels = (await _jobsState.GetEntitiesAsync()).ToDictionary(o => o.Id, o => o.Name);
        }

        #endregion
    }
}
