/*
 * Turns the employees in the shared employee state into hierarchy rows sorted by last name and
 * keeps those rows current. OnInit creates the data holder, and OnInitAsync then loads the first
 * rows and subscribes to state changes. A state change, a hierarchy switch or the inactive toggle
 * each reruns the same load. That load replaces the rows, clears the cut and last clicked rows,
 * and raises EmployeesHierarchyLoaded. Reassignments are checked for cycles against the loaded
 * rows and saved back through the shared state, and export asks the RPC for a file and downloads
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Export.CompaniesFileExport;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy
{
    public class EmployeesHierarchyComponentViewModel : BaseViewModel
    {
        private readonly IAppCommonsService _commons;
        /// <summary>
        /// Starts at the enum's default value until ShowHierarchyAsync sets it, and is passed to
        /// every row and to the export call.
        /// </summary>
        private EmployeesHyerarchy2 _currentHierarchy;
        /// <summary>
        /// False by default, so a load keeps only employees active today.
        /// </summary>
        private bool _showInactiveEmployees;
        private readonly EmployeesSharedStateService _employeesState;
        private EmployeesHierarchyComponentData _data;
        private readonly IEnumerable<TypedValueLabelItem<EmployeesHyerarchy2>> _hierachies;
        private readonly ICompaniesFileExportRpc _companiesFileExportRpc;
        private readonly IUrlService _urlService;

        public event Action EmployeesHierarchyLoaded;

        public List<EmployeeHierarchyDataView> EmployeesItems { get; set; } = new();

        public EmployeesHierarchyComponentViewModel(
            IAppCommonsService commons,
            EmployeesSharedStateService employeesState,
            ICompaniesFileExportRpc companiesFileExportRpc,
            IUrlService urlService)
        {
            _commons = commons;
            _companiesFileExportRpc = companiesFileExportRpc;

            _employeesState = employeesState;

            // The translated labels are built into an array once, so enumerating Hierarchies does
            // not repeat the translation.
            _hierachies = UtilAppLocalization.GetEnumTranslations<EmployeesHyerarchy2>()
                .Select(o => new TypedValueLabelItem<EmployeesHyerarchy2>(o.Key, o.Value))
                .ToArray();

            _urlService = urlService;
        }

        public IEmployeesHierarchyComponentData Data => _data;

        public IEnumerable<TypedValueLabelItem<EmployeesHyerarchy2>> Hierarchies => _hierachies;

        public EmployeesHyerarchy2 CurrentHierarchy => _currentHierarchy;

        public bool ShowIdEmployee { get; set; }

        #region Lifecycle

        protected override void OnInit()
        {
            base.OnInit();
            _data = new EmployeesHierarchyComponentData();
        }

        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();
            await LoadEmployeesDataAsync();

            // Subscribed after the first load, so each later state change reloads all rows.
            _employeesState.Subscribe(HandleEmployeesStateChanged);
        }

        private Task HandleEmployeesStateChanged(StateChangedEventArgs args)
        {
            return LoadEmployeesDataAsync();
        }

        #endregion

        #region Methods - Buisness logic

        private async Task LoadEmployeesDataAsync()
        {
            var employees = (await _employeesState.GetEntitiesAsync())
                .OrderBy(o => o.LastName)
                .ToArray();

            // Filled from every employee before the activity filter, so it still holds inactive
            // employees whose rows are hidden; ToDictionary throws if two employees share an Id.
            EmployeeHierarchyDataView.Employees = employees.ToDictionary(o => o.Id);

            if (!_showInactiveEmployees)
            {
                // The activity check uses DateTime.Today at load time, so the shown set can change
                // from day to day without a state change.
                employees = employees
                    .Where(o => o.IsCurrentlyActiveInDate(DateTime.Today))
                    .ToArray();
            }

            var items = employees
                .Select(employee => new EmployeeHierarchyDataView(employee, _currentHierarchy))
                .ToList();

            _data.EmployeesItems = items;
            // The cut and last clicked rows point at row objects from the previous load, so they
            // are dropped along with those rows.
            _data.CuttedRows.Clear();

            _data.LastClickedRow = null;

            // Raised only after the new rows are in place; with no handlers attached, nothing is
            // called.
            EmployeesHierarchyLoaded?.Invoke();
        }

        /// <summary>
        /// The category is matched against all employees in state, but only those with a loaded row
        /// are updated, so inactive employees are skipped while hidden. Each row is saved in turn,
        /// so a failing save leaves the earlier ones already saved.
        /// </summary>
        public async Task AssignEmployeesFromCategoryToResponsibleAsync(long idEmployeeCategory, long idEmployeeResponsible)
        {
            var allEmployees = await _employeesState.GetEntitiesAsync();
            var idEmployees = allEmployees.Where(o => o.IdEmployeeCategory == idEmployeeCategory).Select(o => o.Id).ToArray();
            var employeeDataViewsToAssign = Data.EmployeesItems.Where(o => idEmployees.Contains(o.Id)).ToArray();
            foreach (var employeeDataView in employeeDataViewsToAssign)
            {
                employeeDataView.IdEmployeeResponsible = idEmployeeResponsible;
                // ApplyChanges runs before GetSourceEmployee, so the employee that gets saved is
                // fetched after the edit has been applied.
                employeeDataView.ApplyChanges();

                await _employeesState.SaveEntityAsync(employeeDataView.GetSourceEmployee());
            }
        }

        /// <summary>
        /// Stops at the first employee that would create a cycle and shows one warning; an empty
        /// list passes. Example: A is responsible for B and B for C; assigning A under C finds C
        /// among A's descendants, so this returns false.
        /// </summary>
        public bool ValidateAssignEmployeesToResponsible(IEnumerable<long> idEmployeesToAssign, long idTargetEmployeeResponsible)
        {
            foreach (var idEmployeeToAssign in idEmployeesToAssign)
            {
                if (ExistsEmployeeAndChildrenWithId(idEmployeeToAssign, idTargetEmployeeResponsible))
                {
                    _commons.ApplicationStateFacade.ShowToastWarning(MainStrings.EmployeesHierarchy_InvalidCircularReference);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Depth-first search down the responsible links of the loaded rows. It returns true when
        /// id is idEmployee itself or any descendant, and hidden inactive rows are not searched.
        /// </summary>
        private bool ExistsEmployeeAndChildrenWithId(long idEmployee, long id)
        {
            if (idEmployee == id)
                return true;

            var employeesHierarchyDataViews = _data.EmployeesItems.Where(o => o.IdEmployeeResponsible == idEmployee);
            foreach (var employeeHierarchyDataView in employeesHierarchyDataViews)
            {
                if (ExistsEmployeeAndChildrenWithId(employeeHierarchyDataView.Id, id))
                    return true;
            }

            return false;
        }

        public async Task ExportToExcelAsync()
        {
            // A null ticket ends the export without a download or a message.
            var ticket = await _companiesFileExportRpc.CreateEmployeesHierarchyExcelFileAsync(_commons.AppContext.IdCompany, _showInactiveEmployees, ShowIdEmployee, false, _currentHierarchy);
            if (ticket == null)
                return;

            _urlService.DownloadFileWithName(ticket.SourceValue, MainStrings.FileName_EmployeesHierarchyExcel);
        }

        public async Task ShowHierarchyAsync(EmployeesHyerarchy2 hierarchy)
        {
            // Set before the reload so that the new rows are built for the chosen hierarchy.
            _currentHierarchy = hierarchy;
            await LoadEmployeesDataAsync();
        }

        public async Task ShowInactiveEmployeesAsync(bool showInactiveEmployees)
        {
            _showInactiveEmployees = showInactiveEmployees;
            await LoadEmployeesDataAsync();
        }

        public async Task SaveEmployeeAsync(Employee2 employee)
        {
            await _employeesState.SaveEntityAsync(employee);
        }

        #endregion
    }
}
