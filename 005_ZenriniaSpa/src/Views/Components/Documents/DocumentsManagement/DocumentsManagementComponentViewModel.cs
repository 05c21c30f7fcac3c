/*
 * Backs a document management screen by keeping employee, category and user labels in step with
 * shared state services, turning the search form into a DocumentSearchCriteria for the document
 * RPC, and forwarding bulk table commands for the current company. OnInitAsync loads each lookup
 * once and then subscribes so that later state changes reload it; OnDispose removes those same
 * handlers. Loaded labels go both into the form model's option lists and into static dictionaries
 * on DocumentSearchResultDataView, so every result row reads the same labels. DataItems holds only
 * the latest search result and is replaced, not merged, on each search.
 */
using Gallerio.Zenrinia.Data.Docs;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Docs;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Docs.Document;
using Zenrinia.Spa.Rpc.Docs.DocumentAssigned;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Docs;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsManagement;

public class DocumentsManagementComponentViewModel : BaseViewModel
{
    private readonly EmployeesSharedStateService _employeesState;
    private readonly UsersSharedStateService _usersState;
    private readonly DocumentCategoriesSharedStateService _documentCategoriesState;

    private readonly IDocumentRpc _documentRpc;
    private readonly IDocumentAssignedRpc _documentAssignedRpc;
    private readonly IUrlService _urlService;
    private readonly IAppCommonsService _appCommons;

    public DocumentSearchResultDataView[] DataItems { get; set; } = Array.Empty<DocumentSearchResultDataView>();
    public DocumentsSearchModel SearchFormModel { get; set; } = new();
    public DocumentsManagementComponentViewModel(
        IAppCommonsService commons,
        IDocumentRpc documentRpc,
        IDocumentAssignedRpc documentAssignedRpc,
        IUrlService urlService,
        DocumentCategoriesSharedStateService documentCategoriesState,
        EmployeesSharedStateService employeesState,
        UsersSharedStateService usersState
        )
    {
        _appCommons = commons;

        _documentRpc = documentRpc;
        _documentAssignedRpc = documentAssignedRpc;
        _documentCategoriesState = documentCategoriesState;
        _employeesState = employeesState;
        _urlService = urlService;
        _usersState = usersState;
    }

    protected override async Task OnInitAsync()
    {
        await LoadEmployeesAsync();
        // Subscribing after the first load means the lookup is already filled before any change
        // notification can trigger a reload.
        _employeesState.Subscribe(HandleEmployeeStateChanged);

        await LoadDocumentCategoriesAsync();
        _documentCategoriesState.Subscribe(HandleDocumentCategoriesStateChanged);

        await LoadUsersAsync();
        _usersState.Subscribe(HandleUserStateChanged);

    }

    #region SUBSCRIPTION MANAGEMENT
    /// <summary>
    /// Removes the exact handler delegates registered in OnInitAsync, so the shared services no
    /// longer hold handlers of this disposed instance.
    /// </summary>
    protected override void OnDispose()
    {
        _employeesState.Unsubscribe(HandleEmployeeStateChanged);
        _documentCategoriesState.Unsubscribe(HandleDocumentCategoriesStateChanged);
        _usersState.Unsubscribe(HandleUserStateChanged);

        base.OnDispose();
    }
    /// <summary>
    /// The event arguments are ignored; any change reloads the whole list.
    /// </summary>
    private Task HandleEmployeeStateChanged(StateChangedEventArgs a) => LoadEmployeesAsync();
    private Task HandleDocumentCategoriesStateChanged(StateChangedEventArgs a) => LoadDocumentCategoriesAsync();
    private Task HandleUserStateChanged(StateChangedEventArgs a) => LoadUsersAsync();
    #endregion SUBSCRIPTION MANAGEMENT

    #region LOADING
    private async Task LoadEmployeesAsync()
    {
        var employees = (await _employeesState.GetEntitiesAsync()).ToValueLabels(false);
        // Employees feed both the assignment dropdown, after the fixed entries SetAssignaments
        // puts first, and the static label dictionary used by result rows.
        SearchFormModel.SetAssignaments(employees);
        DocumentSearchResultDataView.EmployeesLabels = employees.ToDictionary();

    }
    private async Task LoadDocumentCategoriesAsync()
    {

        var DocumentCategories = (await _documentCategoriesState.GetEntitiesAsync()).ToValueLabels();
        SearchFormModel.SetDocumentCategories(DocumentCategories);
        DocumentSearchResultDataView.DocumentCategoriesLabels = DocumentCategories.ToDictionary();
    }
    private async Task LoadUsersAsync()
    {
        var users = (await _usersState.GetEntitiesAsync()).ToValueLabels();
        // Users feed only the row labels; there is no user filter in the search form.
        DocumentSearchResultDataView.UsersLabels = users.ToDictionary();


    }
    #endregion LOADING

    #region TABLE COMMAND HANDLING
    /// <summary>
    /// DataItems is not touched by this or the other command methods, so the table reflects a
    /// change only after PerformSearchAsync runs again.
    /// </summary>
    public async Task AssignDocumentsAsync(IEnumerable<long> idDocuments, IEnumerable<long> idEmployees, bool assignToCompany)
    {
        await _documentAssignedRpc.AssignDocumentsAsync(_appCommons.AppContext.IdCompany, idDocuments, idEmployees, assignToCompany);
    }

    public async Task SetDocumentsMetadataAsync(
        IEnumerable<long> idDocuments,
        int? year,
        int? month,
        long? idDocumentCategory,
        bool removeCategory)
    {
        // The company id always comes from AppContext, never from the caller.
        await _documentRpc.SetDocumentsMetadataAsync(_appCommons.AppContext.IdCompany, idDocuments, year, month, idDocumentCategory, removeCategory);

    }

    public async Task RemoveDocumentsAssignmentsAsync(IEnumerable<long> idAssignments)
    {
        await _documentAssignedRpc.RemoveDocumentsAssignmentsAsync(_appCommons.AppContext.IdCompany, idAssignments);
    }

    public async Task DeleteItemsByIdAsync(IEnumerable<long> ids)
    {
        await _documentRpc.DeleteDocumentsAsync(_appCommons.AppContext.IdCompany, ids);
    }
    #endregion TABLE COMMAND HANDLING
    /// <summary>
    /// Looks only in the loaded DataItems; Single throws if no row, or more than one row, has the
    /// id.
    /// </summary>
    public DocumentSearchResultDataView GetItemById(long id)
    {
        return DataItems.Where(o => o.Id == id).Single();
    }

    public async Task PerformSearchAsync()
    {
        // Assignment filter
        var assignmentFilterType = DocumentAssignationFilterType.None;
        // Sentinel mapping: null means no filter, -2 company-assigned, -1 not assigned, and any
        // other value is taken as an employee id, e.g. IdAssignment 42 gives AssignedToEmployee
        // with IdAssignedToEmployee 42.
        if (SearchFormModel.IdAssignment == DocumentsSearchModel.IdAssigned_All)
            assignmentFilterType = DocumentAssignationFilterType.None;
        else if (SearchFormModel.IdAssignment == DocumentsSearchModel.IdAssigned_CompanyAssigned)
            assignmentFilterType = DocumentAssignationFilterType.CompanyAssigned;
        else if (SearchFormModel.IdAssignment == DocumentsSearchModel.IdAssigned_NotAssigned)
            assignmentFilterType = DocumentAssignationFilterType.NotAssigned;
        else
            assignmentFilterType = DocumentAssignationFilterType.AssignedToEmployee;

        // Category Filter
        var categoryFilterType = DocumentCategoryFilterType.None;
        // null means all categories, -1 means documents without a category, and any other value is
        // sent as IdCategory.
        if (SearchFormModel.IdDocumentCategory == DocumentsSearchModel.IdDocumentCategory_AllCategories)
            categoryFilterType = DocumentCategoryFilterType.None;
        else if (SearchFormModel.IdDocumentCategory == DocumentsSearchModel.IdDocumentCategory_WithoutCategory)
            categoryFilterType = DocumentCategoryFilterType.WithoutCategory;
        else
            categoryFilterType = DocumentCategoryFilterType.IdCategory;

        // Search query
        var criteria = new DocumentSearchCriteria
        {
            AssignationFilter = assignmentFilterType,
            IdAssignedToEmployee = assignmentFilterType == DocumentAssignationFilterType.AssignedToEmployee ? SearchFormModel.IdAssignment : null,
            IdCompany = _appCommons.AppContext.IdCompany,
            CategoryFilter = categoryFilterType,
            IdCategory = categoryFilterType == DocumentCategoryFilterType.IdCategory ? SearchFormModel.IdDocumentCategory : null,
            Month = SearchFormModel.Month,
            Year = SearchFormModel.Year

        };
        // Year and Month are ints that default to today's date, so the search always filters by a
        // month.
        var result = await _documentRpc.SearchDocumentsAsync(criteria);
        // Each result is wrapped with its document, attachment and assignments so the row can
        // resolve labels through the static dictionaries.
        DataItems = result.Select(o => new DocumentSearchResultDataView(o.Document, o.Attachment, o.DocumentsAssigned)).ToArray();
        // An empty result still clears the table and also shows an informational toast.
        if (!result.Any())
            _appCommons.ApplicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, Util.ToastMessageType.Information);


    }

    public void ClearData()
    {
        DataItems = Array.Empty<DocumentSearchResultDataView>();
    }

    internal void DownloadDocument(long idDocument)
    {
        // The returned task is not awaited, so DownloadDocument returns at once while the URL
        // fetch and download run inside the facade's Processing operation.
        _appCommons.ApplicationStateFacade.RunWaitAndCatchAsync(State.RequestedOperationType.Processing, async () =>
        {
            var url = await _documentRpc.GetDocumentDownloadUrlAsync(_appCommons.AppContext.IdCompany, idDocument);
            _urlService.DownloadFromUrl(url);
        });

    }
}
