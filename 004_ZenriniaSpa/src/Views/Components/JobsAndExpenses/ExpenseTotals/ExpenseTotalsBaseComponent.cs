using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Util;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Metadata.JobsAndExpenses;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.JobsAndExpenses.ExpenseTotalsComponent;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Components.Companies;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseTotals
{
    /// <summary>
    /// Vista del componente de consulta de totales de gastos.
    /// </summary>
    public sealed class ExpenseTotalsBaseComponent : Microsoft.AspNetCore.Components.ComponentBase, IDisposable
    {
        /// <summary>
        /// Servicio utilitario de la aplicación.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private IAppCommonsService AppCommons { get; set; }

        /// <summary>
        /// Modelo de vista del componente.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private ExpenseTotalsComponentViewModel ViewModel { get; set; }

        /// <summary>
        /// Obtiene o establece el valor que indica el empleado con el que se
        /// visualiza el componente.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public long? ViewedByIdEmployee
        {
            // The value is kept in the view model rather than in this component, so the view model
            // can read it. Blazor sets injected services before parameters, so ViewModel is
            // available here.
            get => ViewModel.ViewedByIdEmployee;
            set { ViewModel.ViewedByIdEmployee = value; }
        }

        /// <summary>
        /// Obtiene o establece el valor que indica si se visualiza el componente
        /// con rol de suplente responsable.
        /// </summary>
        [Microsoft.AspNetCore.Components.Parameter]
        public bool ViewedAsSubstituteResponsible
        {
            // Stored in the view model for the same reason as ViewedByIdEmployee.
            // HandleCustomTreeNodeFilter reads it on every node.
            get => ViewModel.ViewedAsSubstituteResponsible;
            set { ViewModel.ViewedAsSubstituteResponsible = value; }
        }

        /// <summary>
        /// Proveedor de identificadores HTML.
        /// </summary>
        [Microsoft.AspNetCore.Components.Inject]
        private IdProviderService IdProvider { get; set; }

        /// <summary>
        /// Componente de rejilla.
        /// </summary>
        private JsGridBase<Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView> JsGrid { get; set; }

        /// <summary>
        /// Componente EmployeesTree para obtener los empleados marcados o todos si no hay marcados.
        /// </summary>
        private EmployeesTree EmployeesTree { get; set; }

        /// <summary>
        /// Al inicializar la vista del componente.
        /// </summary>
        protected override void OnInitialized()
        {
            // Synchronous setup runs before OnInitializedAsync. Parameters are already assigned at
            // this point.
            ViewModel.Init();
        }

        /// <summary>
        /// Al inicializar la vista del componente.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // Asynchronous loading runs through the application state facade under the LoadingData
            // operation type.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () => { await ViewModel.InitAsync(); });
        }

        /// <summary>
        /// Acciones que se realizan cuando ya se ha dibujado la vista del
        /// componente .
        /// </summary>
        /// <param name="firstRender">
        /// Indica si es la primera vez que se dibuja.
        /// </param>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The grid reference is only captured once the grid has rendered, so setup cannot run
            // earlier, and it runs only once so repeated renders do not configure the columns
            // again.
            if (firstRender) await SetupGridAsync();
        }

        /// <summary>
        /// Encargado de filtrar los empleados subordinados con los que 
        /// se puede ver el informe.
        /// </summary>
        /// <param name="args">Argumentos del callback.</param>
        /// <returns>True si tiene que filtrar el nodo, false en caso contrario</returns>
        private bool HandleCustomTreeNodeFilter(CustomNodeFilterArgs args)
        {
            // Categories are never filtered, and nothing is filtered unless the screen is opened
            // as a substitute responsible with a viewing employee. Otherwise the result is true
            // only for the node whose source id equals ViewedByIdEmployee.
            if (!ViewedByIdEmployee.HasValue || !ViewedAsSubstituteResponsible || args.IsCategory)
                // Si el modo de visualización del informe no es como responsable no se filteran los nodos y no se filteran las categorias
                return false;

            // Solo se muestra el nodo que concuerda con el empleado que visualiza el informe
            return args.IdSourceObject == ViewedByIdEmployee.Value;
        }

        /// <summary>
        /// Al pulsar el botón de buscar.
        /// </summary>
        /// <returns>Nada.</returns>
        private async Task HandleSearchButtonClicked()
        {
            // Previous results are cleared before searching, so the data from an earlier search is
            // not left in place if the new search yields nothing.
            ClearData();
            await PerformSearchAndManageResultAsync();
            // Forces a re-render so the form and grid reflect the state the view model has after
            // the search.
            StateHasChanged();
        }

        /// <summary>
        /// Al crear las columnas del componente al partir de los campos.
        /// </summary>
        /// <param name="args">Argumentos del evento.</param>
        private void HandleGridBaseColumnFromFieldCreated(ColumnFromFieldCreatedEventArgs args)
        {
            // Columns not built from a field descriptor keep the width the grid gives them.
            if (args.Field is null) return;
            FieldDescriptor descriptor = args.Field;
            GridColumnDefinition column = args.Column;

            // Any field not listed here gets 100px.
            column.Width = descriptor.Name switch
                           {
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.Amount) => "150px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.ApprovalState) => "150px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.Description) => "200px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.HasAttachments) => "150px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.IdEmployee) => "200px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.IdCustomer) => "200px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.IdExpenseCausal) => "150px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.Created) => "150px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.IdUserCreated) => "150px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.Updated) => "150px",
                               nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.IdUserUpdated) => "150px",
                               _ => "100px",
                           };

            // Months sort by the key attached to each month name rather than alphabetically by the
            // shown text. Names are lower-cased to form the lookup, and ToDictionary throws if two
            // names coincide after lower-casing.
            if (descriptor.Name == nameof(Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView.Month))
                column.SortDecodeValues = UtilLocalization.GetMonths(true)
                                                          .ToDictionary(
                                                              o => (object)o.Value.ToLower(), 
                                                              o => (object)o.Key);
        }

        /// <summary>
        /// Se encarga de crear las columnas de la configuración.
        /// </summary>
        /// <returns>Nada.</returns>
        private async Task SetupGridAsync()
        {
            // Se asignan las columnas de la rejilla a partir de los campos del
            ExpenseTotalEntryDataViewDescriptor dataViewDescriptor =
                new ExpenseTotalEntryDataViewDescriptor();

            // The callback is invoked for every column the grid creates from the descriptor's
            // fields.
            await JsGrid.SetupAsync(dataViewDescriptor,
                HandleGridBaseColumnFromFieldCreated);
        }

        /// <summary>
        /// Realiza la búsqueda con los parámetros indicados y gestiona el resultado.
        /// </summary>
        /// <returns>Nada.</returns>
        private async Task PerformSearchAndManageResultAsync()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () =>
                {
                    // The reference to EmployeesTree is captured when the tree pane renders. The
                    // search button only exists after that render, so it is set by the time a
                    // search runs. With nothing checked, every employee id the tree offers is
                    // used.
                    long[] idEmployees = EmployeesTree.GetCheckedOrAllEmployeesIds();
                    await ViewModel.PerformSearchAsync(idEmployees);
                    // When the grid reference is missing, the results stay only in the view model
                    // and the grid is left unchanged.
                    JsGrid?.SetDataSource(ViewModel.DataItems);
                });
        }

        /// <summary>
        /// Limpia la información introducida en la vista y las variables
        /// internas de la misma.
        /// </summary>
        public void ClearData() =>
            ViewModel.ClearData();

        /// <summary>
        /// Se desecha los datos usados en la vista.
        /// </summary>
        public void Dispose()
        {
            // The grid is null if the component is disposed before its first render.
            JsGrid?.Dispose();
        }

        /// <summary>
        /// Dibuja la vista del componente.
        /// </summary>
        /// <param name="builder">Constructor del árbol de renderizado.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed literals so the render diff can match frames between
            // renders. Keep them constant and increasing within each method when editing.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "expense-totals-component");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "expense-totals-component__main-content");
            builder.OpenComponent<TelerikSplitter>(4);
            builder.AddAttribute(5, "Orientation", SplitterOrientation.Horizontal);
            builder.AddAttribute(6, "Class", "overflow-auto");
            // Panes are passed as a fragment, so the splitter renders them with its own builder.
            builder.AddAttribute(7, "SplitterPanes", (RenderFragment)BuildSplitterPanes);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Dibuja los paneles del divisor: el árbol de empleados y la rejilla.
        /// </summary>
        /// <param name="builder">Constructor del árbol de renderizado.</param>
        private void BuildSplitterPanes(RenderTreeBuilder builder)
        {
            // Tree pane: starts at 350px and can be resized between 10px and half the splitter
            // width.
            builder.OpenComponent<SplitterPane>(8);
            builder.AddAttribute(9, "Size", "350px");
            builder.AddAttribute(10, "Min", "10px");
            builder.AddAttribute(11, "Max", "50%");
            builder.AddAttribute(12, "Class", "d-flex");
            builder.AddAttribute(13, "Resizable", true);
            builder.AddAttribute(14, "ChildContent", (RenderFragment)BuildEmployeesTreePane);
            builder.CloseComponent();

            // The grid pane has no size set, so it takes the space the tree pane leaves.
            builder.OpenComponent<SplitterPane>(21);
            builder.AddAttribute(22, "Class", "d-flex");
            builder.AddAttribute(23, "ChildContent", (RenderFragment)BuildGridPane);
            builder.CloseComponent();
        }

        /// <summary>
        /// Dibuja el panel con el árbol de empleados.
        /// </summary>
        /// <param name="builder">Constructor del árbol de renderizado.</param>
        private void BuildEmployeesTreePane(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EmployeesTree>(15);
            // The tree itself restricts its nodes to subordinates of this employee.
            // HandleCustomTreeNodeFilter then narrows them further in substitute mode.
            builder.AddAttribute(16, "FilterPerIdEmployeeResponsible", ViewedByIdEmployee);
            builder.AddAttribute(17, "TreeViewModeForResponsible", EmployeesTreeViewMode.Default);
            builder.AddAttribute(18, "CustomNodeFilterCallback", new Func<CustomNodeFilterArgs, bool>(HandleCustomTreeNodeFilter));
            // The captured reference is what PerformSearchAndManageResultAsync uses to read the
            // checked employees.
            builder.AddComponentReferenceCapture(19, value => EmployeesTree = (EmployeesTree)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Dibuja el panel con la rejilla de resultados.
        /// </summary>
        /// <param name="builder">Constructor del árbol de renderizado.</param>
        private void BuildGridPane(RenderTreeBuilder builder)
        {
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "expense-totals-component__grid-section");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "expense-totals-component__grid-container");
            builder.OpenComponent<JsGridBase<Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView>>(28);
            builder.AddAttribute(29, "GridId", "expense-totals");
            builder.AddAttribute(30, "HideEditingToolBar", true);
            builder.AddAttribute(31, "CssClass", "expense-totals-component__grid");
            // The search form is rendered inside the grid's own left toolbar instead of above it.
            builder.AddAttribute(32, "CustomLeftToolBarActions", (RenderFragment)BuildSearchForm);
            // Sequence 84 sits outside the 33–83 range because that range belongs to
            // BuildSearchForm. Numbers in this method still increase in source order.
            builder.AddComponentReferenceCapture(84, value =>
                JsGrid = (JsGridBase<Zenrinia.Spa.DataViews.JobsAndExpenses.ExpenseTotalEntryDataView>)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Dibuja el formulario de búsqueda de la barra de herramientas de la rejilla.
        /// </summary>
        /// <param name="builder">Constructor del árbol de renderizado.</param>
        private void BuildSearchForm(RenderTreeBuilder builder)
        {
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "expense-totals-component__search-form as-form");

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "expense-totals-component__from-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(37);
            builder.AddAttribute(38, "Label", AppStrings.Commons_FromDate);
            builder.AddAttribute(39, "Value", ViewModel.SearchFormModel.FromDate);
            // Creating the callback with this as receiver makes the component re-render after the
            // value is stored.
            builder.AddAttribute(40, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => ViewModel.SearchFormModel.FromDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "expense-totals-component__to-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(44);
            builder.AddAttribute(45, "Label", AppStrings.Commons_ToDate);
            builder.AddAttribute(46, "Value", ViewModel.SearchFormModel.ToDate);
            builder.AddAttribute(47, "ValueChanged",
                EventCallback.Factory.Create<DateTime?>(this, value => ViewModel.SearchFormModel.ToDate = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "expense-totals-component__approval-states");
            builder.OpenComponent<AsDropDownCheckedList<ValueLabelItem, ExpenseApprovalState2>>(51);
            // Ids come from IdProvider so that several instances on one page do not share the same
            // HTML id.
            builder.AddAttribute(52, "Id", IdProvider.GetId("approval-states"));
            builder.AddAttribute(53, "Items", ViewModel.ApprovalStates);
            builder.AddAttribute(54, "Label", DataStrings.ExpenseTotalEntryDataView_ApprovalState);
            builder.AddAttribute(55, "Values", ViewModel.SelectedApprovalStates);
            // The selection list is replaced as a whole on each change, not edited in place.
            builder.AddAttribute(56, "ValuesChanged",
                EventCallback.Factory.Create<List<ExpenseApprovalState2>>(this, values => ViewModel.SelectedApprovalStates = values));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "expense-totals-component__expense-causals");
            builder.OpenComponent<AsDropDownCheckedList<LongValueLabel, long>>(60);
            builder.AddAttribute(61, "Id", IdProvider.GetId("expense-causals"));
            builder.AddAttribute(62, "Items", ViewModel.ExpenseCausals);
            builder.AddAttribute(63, "Label", DataStrings.ExpenseTotalEntryDataView_IdExpenseCausal);
            builder.AddAttribute(64, "DropDownWidth", "300px");
            builder.AddAttribute(65, "Values", ViewModel.SelectedIdExpenseCausals);
            builder.AddAttribute(66, "ValuesChanged",
                EventCallback.Factory.Create<List<long>>(this, values => ViewModel.SelectedIdExpenseCausals = values));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "expense-totals-component__customers");
            builder.OpenComponent<AsDropDownCheckedList<LongValueLabel, long>>(70);
            builder.AddAttribute(71, "Id", IdProvider.GetId("customers"));
            builder.AddAttribute(72, "Items", ViewModel.Customers);
            builder.AddAttribute(73, "Label", DataStrings.ExpenseTotalEntryDataView_IdCustomer);
            builder.AddAttribute(74, "Values", ViewModel.SelectedIdCustomers);
            builder.AddAttribute(75, "ValuesChanged",
                EventCallback.Factory.Create<List<long>>(this, values => ViewModel.SelectedIdCustomers = values));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "expense-totals-component__search-button");
            builder.OpenComponent<AsButton>(79);
            builder.AddAttribute(80, "ButtonType", AsButtonType.Primary);
            builder.AddAttribute(81, "OnClick",
                EventCallback.Factory.Create<MouseEventArgs>(this, HandleSearchButtonClicked));
            builder.AddAttribute(82, "ChildContent",
                (RenderFragment)(content => content.AddContent(83, AppStrings.Commons_Search)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
