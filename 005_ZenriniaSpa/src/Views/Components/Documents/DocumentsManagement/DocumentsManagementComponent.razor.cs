/*
 * Renders a document management screen where documents are searched by year, month, category and
 * assignee, then downloaded, edited, deleted, assigned to employees or the company, unassigned, or
 * given new year, month and category metadata. The render tree is built by hand: a splitter holds
 * a toggleable employee tree pane and a grid pane with the filter form and toolbar. Filter changes
 * write into the view model's SearchFormModel and empty the grid; searches run through the view
 * model and push its DataItems into the JS grid. The grid, tree and dialogs are reached through
 * component references captured during rendering, and most actions that change data rerun the
 * search afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Util;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Docs;
using Zenrinia.Spa.Metadata.Docs;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Documents.DocumentsManagement.DocumentEdit;

namespace Zenrinia.Spa.Views.Components.Documents.DocumentsManagement
{
    /// <summary>
    /// Holds no data of its own: search state and results live in the injected view model, and grid
    /// rows and selection live in the captured JS grid.
    /// </summary>
    public sealed class DocumentsManagementComponent : ComponentBase, IDisposable
    {
        [Inject] private ILogger<DocumentsManagementComponent> Logger { get; set; }

        [Inject] private IAppCommonsService AppCommons { get; set; }

        /// <summary>
        /// Scoped by dependency injection rather than created here, so its SearchFormModel and
        /// DataItems are what the filter form, grid and every handler read and write.
        /// </summary>
        [Inject] private DocumentsManagementComponentViewModel ViewModel { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildGridPane, so it is null until the first render
        /// completes, which is why filter handlers reach it with a null-conditional call.
        /// </summary>
        private JsGridBase<Zenrinia.Spa.DataViews.Docs.DocumentSearchResultDataView> JsGrid { get; set; }

        /// <summary>
        /// Drives IsEnabled on the download, remove and set-data toolbar buttons; it is refreshed
        /// only by HandleGridSelectionChanged.
        /// </summary>
        private bool HasSelection { get; set; }

        /// <summary>
        /// Captured in BuildAssignationTreePane; the tree is rendered even while its pane is
        /// hidden, so the reference is available whenever the assign button is clicked.
        /// </summary>
        private EmployeesTree EmployeesTree { get; set; }

        /// <summary>
        /// Starts false, so the tree pane first renders with the as-hidden class and cannot be
        /// resized.
        /// </summary>
        private bool EmployeesTreeVisible { get; set; }

        private DocumentsAssignMetadataDialog DocumentsAssignMetadataDialog { get; set; }

        private DocumentEditDialog DocumentEditDialog { get; set; }

        /// <summary>
        /// Blazor runs this synchronous hook before OnInitializedAsync, so the view model's Init
        /// runs before its InitAsync.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
        }

        /// <summary>
        /// Any failure in InitAsync is logged and shown as a load error toast instead of failing
        /// the component; the finally block removes the spinner on both paths.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            AppCommons.ApplicationStateFacade.ShowSpinner();

            try
            {
                await ViewModel.InitAsync();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Error async init view model.");                
                AppCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
            }
            finally
            {
                AppCommons.ApplicationStateFacade.HideSpinner();
            }
        }

        /// <summary>
        /// The grid reference only exists after the first render, so grid setup cannot move into
        /// the initialization hooks.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await SetupGridAsync();
            }
        }

        /// <summary>
        /// Each filter handler only stores the new value and empties the grid, so rows from an
        /// earlier filter are never shown under a changed filter; a new search waits for the Search
        /// button.
        /// </summary>
        private void HandleYearValueChanged(int year)
        {
            ViewModel.SearchFormModel.Year = year;
            JsGrid?.ClearDataSource();
        }

        private void HandleMonthValueChanged(int month)
        {
            ViewModel.SearchFormModel.Month = month;
            JsGrid?.ClearDataSource();
        }

        /// <summary>
        /// Receives null when the combo box is cleared, which removes the category filter from the
        /// search model.
        /// </summary>
        public void HandleDocumentCategoryChanged(long? id)
        {
            ViewModel.SearchFormModel.IdDocumentCategory = id;
            JsGrid?.ClearDataSource();
        }

        /// <summary>
        /// The value may be a real employee id or one of the negative ids that the remove handler
        /// treats specially, such as -2 for the company.
        /// </summary>
        public void HandleAssignedToChanged(long? id)
        {
            ViewModel.SearchFormModel.IdAssignment = id;
            JsGrid?.ClearDataSource();
        }

        /// <summary>
        /// Flipping the flag changes the pane's CSS class and resizability on the next render,
        /// which the EventCallback created for this component triggers after the handler.
        /// </summary>
        private void HandleShowAssignationTreeButtonClicked()
        {
            EmployeesTreeVisible = !EmployeesTreeVisible;
        }

        /// <summary>
        /// Each selected document may carry several assignments, so the ids sent for removal are
        /// assignment ids, not document ids. Two documents with three assignments each give six
        /// ids when no assignee is chosen, while the confirmation text still counts the two
        /// selected documents.
        /// </summary>
        private void HandleRemoveButtonClicked()
        {
            // These are document ids; the matching rows are looked up in the view model's
            // DataItems to reach their assignments.
            var idDocuments = JsGrid.GetSelectedIds();
            var documents = ViewModel.DataItems.Where(o => idDocuments.Contains(o.GetDocument().Id)).ToArray();
            // With an assignee chosen in the filter, only that assignee's assignments are removed, as the
            // confirmation names it: the company's (-2, no employee) or one employee's.
            var idAssignee = ViewModel.SearchFormModel.IdAssignment;
            var idDocumentsAssigned = documents.SelectMany(o => o.GetAssignments()
                .Where(ass => idAssignee is null or DocumentsSearchModel.IdAssigned_NotAssigned
                              || ass.IdEmployee == (idAssignee == DocumentsSearchModel.IdAssigned_CompanyAssigned ? null : idAssignee))
                .Select(ass => ass.Id)).ToArray();

            // When the selected documents hold no assignment that matches the filter, the handler
            // stops without showing any message.
            if (!idDocumentsAssigned.Any())
            {
                return;
            }

            string assigneeFullName = string.Empty;

            // Picks the assignee wording for the confirmation; for -1 the name stays empty, so the
            // empty-name check below shows an info toast and nothing is removed.
            switch(ViewModel.SearchFormModel.IdAssignment)
            {
                case null:
                    assigneeFullName = MainStrings.DocumentsManagement_FromAllAssignees;
                    break;
                case -2L:
                    assigneeFullName = MainStrings.DocumentsManagement_FromCompany;
                    break;
                case -1L:
                    // No hay filtro por asignatario, y por tanto no debemos restringir el borrado de asignaciones.
                    break;
                default:
                    var idAssigned = ViewModel.SearchFormModel.IdAssignment.Value;
                    // Any other value is taken as an employee id, whose label comes from
                    // DocumentSearchResultDataView.EmployeesLabels and is prefixed with the
                    // localized "from" word.
                    assigneeFullName = $"{AppStrings.Commons_From} {DocumentSearchResultDataView.EmployeesLabels[idAssigned]}";
                    break;
            }

            if (string.IsNullOrWhiteSpace(assigneeFullName))
            {
                this.AppCommons.ApplicationStateFacade.ShowToastInfo(MainStrings.DocumentsManagement_NoDocumentAssigned);
                return;
            }

            string confirmMessage;

            // The count shown is that of selected documents, not of assignment ids; for example,
            // three documents give the multiple-documents text formatted with 3 and the assignee
            // name, followed by a <br/> and the proceed question.
            if (idDocuments.Length == 1)
            {
                confirmMessage = string.Format(
                    MainStrings.DocumentsManagement_ConfirmRemovingOneDocument,
                    assigneeFullName)
                    + "<br/>" + AppStrings.Alert_DoYouWantToProceed;
            }
            else
            {
                confirmMessage = string.Format(
                    MainStrings.DocumentsManagement_ConfirmRemovingMultipleDocuments,
                    idDocuments.Length,
                    assigneeFullName)
                    + "<br/>" + AppStrings.Alert_DoYouWantToProceed;
            }

            // Removal only happens if the user confirms; the callback runs the removal under the
            // processing wait indicator, then reruns the search without preserving selection and
            // re-renders.
            AppCommons.GlobalDialogsState.ShowConfirm(
                confirmMessage,
                async () =>
                {
                    await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                        RequestedOperationType.Processing,
                        async () => await ViewModel.RemoveDocumentsAssignmentsAsync(idDocumentsAssigned));

                    await PerformSearchAndManageResultAsync();
                    StateHasChanged();
                });
        }

        /// <summary>
        /// Assigning needs at least one selected document and a target: either checked employees or
        /// the company node; missing either returns silently.
        /// </summary>
        private async void HandleAssignButtonClicked()
        {
            var idEmployees = this.EmployeesTree.GetCheckedEmployeesIds();
            var idDocuments = this.JsGrid.GetSelectedIds();

            if (!idDocuments.Any())
            {
                return;
            }

            if (!idEmployees.Any() && !this.EmployeesTree.IsCompanyNodeSelected)
            {
                return;
            }

            // The company flag is sent along with the employee ids, so a single click can assign
            // to both the company and employees.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () => await ViewModel.AssignDocumentsAsync(idDocuments, idEmployees, this.EmployeesTree.IsCompanyNodeSelected));

            // The search is rerun with selection preserved so the same rows stay selected and show
            // their new assignments.
            await PerformSearchAndManageResultAsync(true);
            StateHasChanged();
        }

        private void HandleSetDataButtonClicked()
        {
            // The selected ids are captured when the dialog opens, so the metadata is applied to
            // the rows that were selected at that moment even if selection changes later.
            var idDocuments = JsGrid.GetSelectedIds();

            DocumentsAssignMetadataDialog?.Show(async (res, model) =>
            {                
                if (res == DialogResult.Ok)
                {
                    // A selected year or month of zero is passed as null through
                    // UtilNumber.NullIfZero; the category id and the remove-category flag are
                    // passed unchanged.
                    await ViewModel.SetDocumentsMetadataAsync(
                        idDocuments,
                        year: UtilNumber.NullIfZero(model.SelectedYear),
                        month: UtilNumber.NullIfZero(model.SelectedMonth),
                        idDocumentCategory: model.IdSelectedDocumentCategory,
                        removeCategory: model.RemoveCategory);

                    PerformSearchAndManageResultAsync(true);                    
                }
            });
        }

        /// <summary>
        /// The view model's data is cleared first, then the search result replaces the grid's data
        /// source with no preserved selection.
        /// </summary>
        private async Task HandleSearchButtonClicked()
        {
            ClearData();
            await PerformSearchAndManageResultAsync();
            StateHasChanged();
        }

        /// <summary>
        /// Called by the grid for each column it builds from the field descriptor; columns without
        /// a field keep their defaults.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field is null)
            {
                return;
            }

            var field = args.Field;
            var col = args.Column;

            // Assignments, Description and Name get 150px, Year gets 80px, and every other column
            // falls back to 100px.
            col.Width = field.Name switch
            {
                nameof(DocumentSearchResultDataView.Assignments) => "150px",
                nameof(DocumentSearchResultDataView.Description) => "150px",
                nameof(DocumentSearchResultDataView.Name) => "150px",
                nameof(DocumentSearchResultDataView.Year) => "80px",
                _ => "100px"
            };

            if (field.Name == nameof(DocumentSearchResultDataView.Month))
            {
                // The month column receives a dictionary from each lowercased month label returned
                // by UtilLocalization.GetMonths(true) to that month's key.
                col.SortDecodeValues = (UtilLocalization.GetMonths(true))
                    .ToDictionary(
                        o => (object)o.Value.ToLower(), // Comparación en minúsculas.
                        o => (object)o.Key);
            }
        }

        private void HandleDownloadButtonClicked()
        {
            // The download button is enabled by HasSelection alone, which is also true for
            // multi-row selections, so every selected document is downloaded.
            foreach (var idDocument in this.JsGrid.GetSelectedIds())
            {
                this.ViewModel.DownloadDocument(idDocument);
            }
        }

        private void HandleGridSelectionChanged()
        {
            // The selection is read back from the grid after every change rather than tracked
            // here.
            var selectedIds = JsGrid?.GetSelectedIds();
            HasSelection = selectedIds.Any();
        }

        private void HandleGridCommandButtonClicked(GridBaseCommandArgs args)
        {
            // RunAndCatch wraps the command, so an exception thrown by either branch, such as
            // Single on a selection that is not exactly one row, is handled by the application
            // state facade.
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                switch (args.CommandType)
                {
                    case GridCommandType.Edit:
                        // Solo se usa una posición.
                        OpenEditingWindow(ViewModel.GetItemById(JsGrid.SelectedIds.Single()));
                        break;

                    case GridCommandType.Delete:
                        DeleteSelectedItems();
                        break;
                }
            });
        }

        private void DeleteSelectedItems()
        {
            // The items query is lazy and is enumerated twice, once for labels and once for the
            // count; both only cover selected ids that match rows in DataItems.
            var ids = JsGrid.SelectedIds;
            var items = ViewModel.DataItems.Where(o => ids.Contains(o.Id));

            // Each label reads as the document name followed by its id in brackets, and the list
            // is shown in the delete confirmation.
            var labels = items.Select(o => $"{o.Name} [ID {o.Id}]");
            var count = items.Count();


            // One item uses the fixed single-document text; otherwise the count is formatted into
            // the multiple-documents text.
            var confirmMessage = count == 1
                ? MainStrings.DocumentsManagement_OneDocumentWillBeDeleted
                : string.Format(MainStrings.DocumentsManagement_MultipleDocumentsWillBeDeleted, count);

            AppCommons.GlobalDialogsState.ShowConfirmDeleteCustomMessage(
                labels,
                confirmMessage,
                async result =>
                {
                    // A false result means the user cancelled, so nothing is deleted; a failed
                    // delete is logged and reported with the operation-failed toast.
                    if (result)
                    {
                        try
                        {
                            await ViewModel.DeleteItemsByIdAsync(ids);
                            PerformSearchAndManageResultAsync();
                        }
                        catch (Exception ex)
                        {
                            Logger.LogError(ex, "Error deleting document.");
                            this.AppCommons.ApplicationStateFacade.ShowToastOperationFailed();
                        }
                    }
                });
        }

        private void OpenEditingWindow(Zenrinia.Spa.DataViews.Docs.DocumentSearchResultDataView item)
        {
            // The dialog is opened with the id of the single selected row; Single throws when the
            // selection holds zero or several rows.
            var idDocument = this.JsGrid.GetSelectedIds().Single();

            this.DocumentEditDialog?.Show(idDocument, res =>
            {
                // Only a Saved result refreshes the grid, keeping the selection on the edited row;
                // other results leave the grid as it was.
                if (res == DialogClosedResult.Saved)
                {
                    PerformSearchAndManageResultAsync(preserveSelection: true);
                }
            });
        }

        private async Task SetupGridAsync()
        {
            // The descriptor supplies the fields from which the grid builds its columns, each
            // passed through HandleGridBaseColumnFromFieldCreated for width and month sorting.
            var fields = new DocumentSearchResultDataViewDescriptor();
            await JsGrid.SetupAsync(fields, HandleGridBaseColumnFromFieldCreated);
        }

        /// <summary>
        /// Shared by search and every action that changes data; a failed search is logged and shown
        /// as an operation-failed toast, and the spinner is hidden in all cases.
        /// </summary>
        private async Task PerformSearchAndManageResultAsync(bool preserveSelection = false)
        {
            this.AppCommons.ApplicationStateFacade.ShowSpinner();

            try
            {
                await ViewModel.PerformSearchAsync();
                // preserveSelection is forwarded to the grid, so callers decide whether selected
                // rows survive the refresh.
                JsGrid?.SetDataSource(ViewModel.DataItems, preserveSelection);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "Peforming search failed.");
                AppCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_OperationFailed);
            }
            finally
            {
                AppCommons.ApplicationStateFacade.HideSpinner();
            }
        }

        private void ClearData()
        {
            ViewModel.ClearData();
        }

        public void Dispose()
        {
            // The grid is disposed only if its reference was ever captured.
            JsGrid?.Dispose();            
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The tree pane stays in the render tree and is hidden by CSS, so the tree keeps its
            // checked nodes while hidden.
            var treePaneCss = "d-flex";

            if (!EmployeesTreeVisible)
            {
                treePaneCss += " as-hidden";
            }

            // Sequence numbers must stay constant for each source position so Blazor can diff
            // renders; gaps between them are allowed, but each must stay unique in its builder.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "documents-management-component");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "documents-management-component__main-content");

            builder.OpenComponent<TelerikSplitter>(4);
            builder.AddAttribute(5, "Orientation", SplitterOrientation.Horizontal);
            builder.AddAttribute(6, "Class", "overflow-auto");
            builder.AddAttribute(7, "SplitterPanes", (RenderFragment)(panes =>
            {
                panes.OpenComponent<SplitterPane>(8);
                // The tree pane opens at 350px, can shrink to 10px and grow to half the splitter;
                // it is resizable only while visible.
                panes.AddAttribute(9, "Size", "350px");
                panes.AddAttribute(10, "Min", "10px");
                panes.AddAttribute(11, "Max", "50%");
                panes.AddAttribute(12, "Class", treePaneCss);
                panes.AddAttribute(13, "Resizable", EmployeesTreeVisible);
                panes.AddAttribute(14, "ChildContent", new RenderFragment(BuildAssignationTreePane));
                panes.CloseComponent();

                panes.OpenComponent<SplitterPane>(27);
                panes.AddAttribute(28, "Class", "d-flex");
                panes.AddAttribute(29, "ChildContent", new RenderFragment(BuildGridPane));
                panes.CloseComponent();
            }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            // Both dialogs are rendered at the root, outside the splitter, and are opened later
            // through their captured references.
            builder.OpenComponent<DocumentsAssignMetadataDialog>(117);
            builder.AddComponentReferenceCapture(118, value => DocumentsAssignMetadataDialog = (DocumentsAssignMetadataDialog)value);
            builder.CloseComponent();

            builder.OpenComponent<DocumentEditDialog>(120);
            builder.AddComponentReferenceCapture(121, value => DocumentEditDialog = (DocumentEditDialog)value);
            builder.CloseComponent();
        }

        private void BuildAssignationTreePane(RenderTreeBuilder builder)
        {
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "documents-management-component__assignation-tree-group");

            // The assign button sits above the tree so the assignment target is chosen in the same
            // pane.
            builder.OpenComponent<AsButton>(17);
            builder.AddAttribute(18, "IconClass", CssClasses.Info(new[] { "fas fa-arrow-down" }));
            builder.AddAttribute(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAssignButtonClicked));
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(content => content.AddContent(21, MainStrings.DocumentsManagement_AssignButtonName)));
            builder.CloseComponent();

            builder.OpenComponent<EmployeesTree>(23);
            // ShowCompanyNode adds the company node whose selection HandleAssignButtonClicked
            // reads as IsCompanyNodeSelected.
            builder.AddAttribute(24, "ShowCompanyNode", true);
            builder.AddComponentReferenceCapture(25, value => EmployeesTree = (EmployeesTree)value);
            builder.CloseComponent();

            builder.CloseElement();
        }

        private void BuildGridPane(RenderTreeBuilder builder)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "documents-management-component__grid-section");

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "documents-management-component__grid-header");

            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "documents-management-component__search-form as-form");

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "documents-management__year");
            builder.OpenComponent<YearDropDownList>(38);
            // The filter controls take their current values from SearchFormModel and write changes
            // back through the handlers above, which re-render this component via EventCallback.
            builder.AddAttribute(39, "YearValue", ViewModel.SearchFormModel.Year);
            builder.AddAttribute(40, "YearValueChanged", EventCallback.Factory.Create<int>(this, HandleYearValueChanged));
            builder.AddAttribute(41, "Label", AppStrings.Commons_Year);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "documents-management__month");
            builder.OpenComponent<MonthDropDownList>(45);
            builder.AddAttribute(46, "MonthValue", ViewModel.SearchFormModel.Month);
            builder.AddAttribute(47, "MonthValueChanged", EventCallback.Factory.Create<int>(this, HandleMonthValueChanged));
            builder.AddAttribute(48, "Label", AppStrings.Commons_Month);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "documents-management-component__document-category");
            builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(52);
            builder.AddAttribute(53, "Items", ViewModel.SearchFormModel.DocumentCategories);
            builder.AddAttribute(54, "Label", AppStrings.Commons_Category);
            builder.AddAttribute(55, "ShowClearButton", true);
            builder.AddAttribute(56, "Value", ViewModel.SearchFormModel.IdDocumentCategory);
            builder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<long?>(this, HandleDocumentCategoryChanged));
            builder.AddAttribute(58, "Width", "200px");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "documents-management-component__assignation");
            builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(62);
            builder.AddAttribute(63, "Items", ViewModel.SearchFormModel.Assignments);
            builder.AddAttribute(64, "Label", MainStrings.DocumentsManagement_AssignedTo);
            builder.AddAttribute(65, "ShowClearButton", true);
            builder.AddAttribute(66, "Value", ViewModel.SearchFormModel.IdAssignment);
            builder.AddAttribute(67, "ValueChanged", EventCallback.Factory.Create<long?>(this, HandleAssignedToChanged));
            builder.AddAttribute(68, "Width", "300px");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "documents-management-component__search-button");
            builder.OpenComponent<AsButton>(72);
            builder.AddAttribute(73, "ButtonType", AsButtonType.Primary);
            builder.AddAttribute(74, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchButtonClicked));
            builder.AddAttribute(75, "ChildContent", (RenderFragment)(content => content.AddContent(76, AppStrings.Commons_Search)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "documents-management-component__grid-container");
            // Duplicate and new-row commands are turned off, so the grid's command buttons only
            // lead to edit and delete in HandleGridCommandButtonClicked.
            builder.OpenComponent<JsGridBase<DocumentSearchResultDataView>>(80);
            builder.AddAttribute(81, "GridId", "documents-management");
            builder.AddAttribute(82, "CssClass", "documents-management-component__grid");
            // Commands and selection changes are passed as plain delegates rather than
            // EventCallbacks.
            builder.AddAttribute(83, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleGridCommandButtonClicked));
            builder.AddAttribute(84, "SelectionChanged", new Action(HandleGridSelectionChanged));
            builder.AddAttribute(85, "ShowDuplicateRowCommand", false);
            builder.AddAttribute(86, "ShowNewRowCommand", false);
            builder.AddAttribute(87, "CustomRightToolBarActions", new RenderFragment(BuildGridToolBarActions));
            builder.AddComponentReferenceCapture(115, value => JsGrid = (JsGridBase<DocumentSearchResultDataView>)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        private void BuildGridToolBarActions(RenderTreeBuilder builder)
        {
            // Download, remove and set-data need a selection and share HasSelection; the tree
            // toggle button is always enabled.
            builder.OpenComponent<AsButton>(88);
            builder.AddAttribute(89, "IconClass", CssClasses.Info(new[] { "fas fa-download" }));
            builder.AddAttribute(90, "IsEnabled", HasSelection);
            builder.AddAttribute(91, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDownloadButtonClicked));
            builder.AddAttribute(92, "ChildContent", (RenderFragment)(content => content.AddContent(93, AppStrings.Commons_Download)));
            builder.CloseComponent();

            builder.OpenComponent<AsButton>(95);
            // The remove button uses the danger color class and an unlink icon, and removes only
            // assignments, not the documents themselves.
            builder.AddAttribute(96, "CssClass", "as-color-danger");
            builder.AddAttribute(97, "IconClass", "fas fa-unlink");
            builder.AddAttribute(98, "IsEnabled", HasSelection);
            builder.AddAttribute(99, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleRemoveButtonClicked));
            builder.AddAttribute(100, "ChildContent", (RenderFragment)(content => content.AddContent(101, MainStrings.DocumentsManagement_Remove)));
            builder.CloseComponent();

            builder.OpenComponent<AsButton>(103);
            builder.AddAttribute(104, "IconClass", CssClasses.Info(new[] { "fas fa-pen" }));
            builder.AddAttribute(105, "IsEnabled", HasSelection);
            builder.AddAttribute(106, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleSetDataButtonClicked));
            builder.AddAttribute(107, "ChildContent", (RenderFragment)(content => content.AddContent(108, MainStrings.DocumentsManagement_AssignData)));
            builder.CloseComponent();

            builder.OpenComponent<AsButton>(110);
            builder.AddAttribute(111, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleShowAssignationTreeButtonClicked));
            builder.AddAttribute(112, "IconClass", CssClasses.Info(new[] { "fas fa-sitemap" }));
            builder.AddAttribute(113, "ChildContent", (RenderFragment)(content => content.AddContent(114, MainStrings.DocumentsManagement_AssignationTree)));
            builder.CloseComponent();
        }
    }
}
