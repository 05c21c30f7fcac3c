/*
 * Renders the jobs page: a JS-backed grid of jobs with a closed-jobs checkbox and an assignment
 * button in its toolbar, plus the job edit and employee-job assignment dialogs. Data comes from
 * the injected view model, which the component initialises and subscribes to through DataChanged,
 * pushing its items into the grid on each change. The grid reference only exists after a render,
 * so OnInitializedAsync just raises a flag and OnAfterRenderAsync configures the grid and loads
 * the first data. Grid commands become view model calls that open the edit dialog or delete rows,
 * and Dispose removes the subscription.
 */
using System;
using System.Threading.Tasks;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels.JobsAndExpenses;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.EmployeesJobs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs
{
    /// <summary>
    /// Component used in the jobs page.
    /// </summary>
    /// <remarks>
    /// The datagrid is a <see cref="JsGridBase{TDataView}"/>,
    /// which uses a simpler needed client side.
    /// </remarks>
    public sealed class JobsComponent : ComponentBase, IDisposable
    {
        /// <summary>
        /// Set only after the view model loads successfully. The next OnAfterRenderAsync consumes
        /// it, so grid setup and the first data load run once, after the grid reference has been
        /// captured.
        /// </summary>
        private bool _loadDataInGrid;

        #region Injected dependencies
        [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
        [Inject] private JobsComponentViewModel ViewModel { get; set; } = null!;
        #endregion

        #region UI elements
        /// <summary>
        /// Assigned by the reference capture in BuildRenderTree, so it holds no instance until the
        /// first render; this is why several calls use the null-conditional operator.
        /// </summary>
        private JsGridBase<JobDataView> JsGrid { get; set; } = null!;
        private JobEditDialog EditDialog { get; set; } = null!;
        private EmployeesJobsEditDialog EmployeesJobsEditDialog { get; set; } = null!;
        #endregion

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (_loadDataInGrid)
            {
                _loadDataInGrid = false;
                // Wait for properly rendering the grid before setting it up
                // to avoid losing its configuration
                await SetupGridAsync();
                // Fills the grid with the items loaded in OnInitializedAsync, after SetupGridAsync
                // has created the columns.
                JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray(), false);
            }
        }

        protected override void OnInitialized()
        {
            ViewModel.Init();
            // Subscribing after Init means events raised during Init are not received here. Those
            // raised during InitAsync and later loads are.
            ViewModel.DataChanged += this.HandleViewModelDataChanged;
        }
        protected override async Task OnInitializedAsync()
        {
            try
            {
                await ViewModel.InitAsync();
                // Reached only if InitAsync succeeded. After a failure the flag stays false, so
                // this instance never sets up or fills the grid.
                _loadDataInGrid = true;
            }
            catch (System.Exception ex)
            {
                AppCommons.ApplicationStateFacade.ShowToastError(ex);
            }
        }

        private void HandleAssignmentButtonClicked()
        {
            // Does nothing if the dialog has not been captured yet.
            this.EmployeesJobsEditDialog?.Show();
        }

        private Task HandleViewModelDataChanged()
        {
            // Runs on every DataChanged from the view model. It replaces the grid's whole data
            // source with a fresh array snapshot and then asks for a rerender.
            this.JsGrid?.SetDataSource(ViewModel.Data.DataItems.ToArray());
            this.StateHasChanged();

            return Task.CompletedTask;
        }
        private void HandleCommandButtonClicked(GridBaseCommandArgs args)
        {
            // The whole command runs inside RunAndCatch, so an exception from reading the
            // selection or from a view model call goes to the application state facade instead of
            // being thrown from this handler.
            AppCommons.ApplicationStateFacade.RunAndCatch(() =>
            {
                void AddRecord()
                {
                    var entity = ViewModel.GetNewItemForEdit();
                    OpenEditingWindow(entity);
                }

                void EditRecord()
                {
                    // Edit and Copy act on one selected row; GetSingleSelectedId decides what
                    // happens when zero or several rows are selected.
                    var id = JsGrid.GetSingleSelectedId();
                    var host = ViewModel.GetItemForEdit(id);
                    OpenEditingWindow(host);
                }

                void EditRecordCopy()
                {
                    var id = JsGrid.GetSingleSelectedId();
                    // The dialog receives the entity returned by GetItemAsCopy, not the selected
                    // job itself.
                    var host = ViewModel.GetItemAsCopy(id);
                    OpenEditingWindow(host);
                }

                void DeleteRecords()
                {
                    var ids = JsGrid.GetSelectedIds();
                    // Every selected id goes straight to the view model; this handler shows no
                    // confirmation step.
                    ViewModel.DeleteItems(ids);
                }

                // Command types not listed here are ignored.
                switch (args.CommandType)
                {
                    case GridCommandType.Add:
                        AddRecord();
                        break;
                    case GridCommandType.Edit:
                        EditRecord();
                        break;
                    case GridCommandType.Copy:
                        EditRecordCopy();
                        break;
                    case GridCommandType.Delete:
                        DeleteRecords();
                        break;
                }
            });
        }
        /// <summary>
        /// Called by the grid for each column it builds. Columns without a field are left alone.
        /// Only Id, Code and Name get fixed widths (70, 100 and 200 pixels), and every other column
        /// keeps the width the grid gives it.
        /// </summary>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            if (args.Field == null)
            {
                return;
            }

            var column = args.Column;
            var field = args.Field;
            if (field.Name == "Id")
            {
                // Single fixed width column
                column.Width = "70px";
            }
            else if (field.Name == "Code")
            {
                // Single fixed width column
                column.Width = "100px";
            }
            else if (field.Name == "Name")
            {
                // Single fixed width column
                column.Width = "200px";
            }
        }
        /// <summary>
        /// async void because the checkbox callback is a plain Action, so the catch is what stops a
        /// load failure from escaping. It turns any failure into a generic error toast. The flag is
        /// set before loading and stays set even if the load fails.
        /// </summary>
        private async void HandleShowClosedJobsCheckChanged(AsCheckBox sender, bool value)
        {
            ViewModel.ShowClosedJobs = value;
            try
            {
                await ViewModel.LoadDataFromStateAsync();
            }
            catch
            {
                AppCommons.ApplicationStateFacade.ShowToastError(AppStrings.Error_LoadDataError);
            }
        }

        private void OpenEditingWindow(Gallerio.Zenrinia.DomainModel.Jobs.Job2 entity)
        {
            this.EditDialog?.Show(entity, null);
        }

        private async Task SetupGridAsync()
        {
            // Columns come from the static table descriptor for Job2, and the column-created
            // handler applies the width overrides during setup.
            var td = TableDescriptorsStaticCatalogue.GetTableDescriptor<Gallerio.Zenrinia.DomainModel.Jobs.Job2>();
            await JsGrid.SetupAsync(td, HandleGridBaseColumnFromFieldCreated, null);
        }

        public void Dispose()
        {
            // Without this, DataChanged would keep calling HandleViewModelDataChanged on this
            // disposed component.
            ViewModel.DataChanged -= this.HandleViewModelDataChanged;
            this.JsGrid?.Dispose();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are constant literals, as Blazor's diffing expects. Keep any new
            // ones constant and unique within their builder.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-jobs");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-jobs__grid-section as-grid__section");
            builder.AddMarkupContent(4, "<div class=\"as-jobs__grid-header as-grid__header\"></div>");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "as-jobs__grid-container as-grid__container");

            builder.OpenComponent<JsGridBase<JobDataView>>(7);
            builder.AddAttribute(8, "GridId", "jobs");
            builder.AddAttribute(9, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleCommandButtonClicked));
            // The toolbar fragment adds the closed-jobs checkbox and the assignment button to the
            // grid's own command buttons.
            builder.AddAttribute(10, "CustomLeftToolBarActions", (RenderFragment)(toolBarBuilder =>
            {
                toolBarBuilder.OpenComponent<AsCheckBox>(11);
                toolBarBuilder.AddAttribute(12, "Label", MainStrings.JobsComponent_ShowClosedJobs);
                toolBarBuilder.AddAttribute(13, "ValueChangedCallback", new Action<AsCheckBox, bool>(HandleShowClosedJobsCheckChanged));
                toolBarBuilder.CloseComponent();

                toolBarBuilder.OpenComponent<AsButton>(15);
                toolBarBuilder.AddAttribute(16, "ImageUrl", CommonsIcons.Hierarchy16);
                toolBarBuilder.AddAttribute(17, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAssignmentButtonClicked));
                toolBarBuilder.AddAttribute(18, "ChildContent", (RenderFragment)(buttonBuilder =>
                {
                    buttonBuilder.AddContent(19, MainStrings.JobsComponent_AssignJobs);
                }));
                toolBarBuilder.CloseComponent();
            }));
            // Stores the grid instance in JsGrid. Setup, data loading and the command handlers all
            // depend on this reference.
            builder.AddComponentReferenceCapture(20, value => this.JsGrid = (JsGridBase<JobDataView>)value);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Both dialogs are captured by reference so the toolbar button and the grid commands
            // can call their Show methods.
            builder.OpenComponent<EmployeesJobsEditDialog>(22);
            builder.AddComponentReferenceCapture(23, value => this.EmployeesJobsEditDialog = (EmployeesJobsEditDialog)value);
            builder.CloseComponent();

            builder.OpenComponent<JobEditDialog>(25);
            builder.AddComponentReferenceCapture(26, value => this.EditDialog = (JobEditDialog)value);
            builder.CloseComponent();
        }
    }
}
