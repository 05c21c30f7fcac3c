/*
 * Shows a company's employee hierarchy in a Telerik tree list, where each row's parent is the
 * employee whose id is in IdEmployeeResponsible. The user can move employees under a new
 * responsible by drag and drop, by a cut and paste context menu, or by assigning every employee of
 * a chosen category. Data and saving belong to the injected view model: this component builds its
 * markup by hand, turns UI events into view model calls and asks for confirmation before saving.
 * Around each change it records the expanded rows by id and re-applies them to the current data
 * afterwards. The view model's EmployeesHierarchyLoaded event drives re-rendering and the one-time
 * initial expand and sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using Gallerio.Zenrinia.DomainModel.Companies;

using Telerik.Blazor;
using Telerik.Blazor.Components;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Components.Companies.Dialogs;
using Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy.EmployeeResponsibleSettings;
using Zenrinia.Spa.Views.Components.Dialogs;

using SortDescriptor = Telerik.DataSource.SortDescriptor;

using AppStrings = Zenrinia.Spa.Resources.AppStrings;
using MainStrings = Zenrinia.Spa.Resources.MainStrings;
using DataStrings = Gallerio.Zenrinia.Data.DataStrings;


namespace Zenrinia.Spa.Views.Components.Companies.EmployeesHierarchy
{
    public sealed class EmployeesHierarchyComponent : ComponentBase, IDisposable
    {
        #region enums

        /// <summary>
        /// Commands of the per-row functions menu. Each value is stored as a byte in
        /// ContextMenuItemModel.CommandType and cast back in HandleRowFunctionsContextMenuClicked,
        /// so the values must fit in a byte.
        /// </summary>
        private enum RowFunctionsContextMenuItemType
        {
            /// <summary>
            /// Matches no case in HandleRowFunctionsContextMenuClicked, so an item carrying it does
            /// nothing when clicked.
            /// </summary>
            None,

            Cut,
            Paste,
            AssignEmployeesFromCategory,
        }

        #endregion


        #region inject properties

        [Inject]
        private EmployeesHierarchyComponentViewModel ViewModel { get; set; }

        [Inject]
        private ICommonsJsInterop JsInterop { get; set; }

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        #endregion

        #region private fields

        /// <summary>
        /// Captured by the render tree's component reference. It is null until the first render
        /// completes, which is why the expansion helpers and the drop handler check it before use.
        /// </summary>
        private TelerikTreeList<EmployeeHierarchyDataView> TreeList { get; set; }

        /// <summary>
        /// Lets ConfigureTreeListStartingStateAsync apply the default expansion and sort only once.
        /// Later loads keep whatever state the user has set.
        /// </summary>
        private bool _treeFirstLoad = true;

        /// <summary>
        /// Ids of expanded rows, saved by SaveExpandedItems before a change and read by
        /// RestoreExpandedItemsAsync afterwards. Ids are kept rather than row objects so that they
        /// can be matched against whatever EmployeesItems holds after the change.
        /// </summary>
        private readonly List<long>                 _idExpandedItems    = new List<long>();

        /// <summary>
        /// These three items are also the elements of RowFunctionsMenuItems. Changing their Text or
        /// Disabled before the menu opens therefore changes what the open menu shows.
        /// </summary>
        private ContextMenuItemModel                _itemCutRow;
        private ContextMenuItemModel                _itemPasteIntoRow;
        private ContextMenuItemModel                _itemAssignEmployeesFromCategory;

        private EmployeeResponsibleSettingsEditDialog              EmployeeResponsibleEditDialog           { get; set; }
        private EmployeeCategorySelectionDialog                    EmployeeCategorySelectionDialog         { get; set; }
        private TelerikContextMenu<ContextMenuItemModel>           RowFunctionsContextMenu                 { get; set; }
        private IEnumerable<ContextMenuItemModel>                  RowFunctionsMenuItems                   { get; set; } = Enumerable.Empty<ContextMenuItemModel>();

        #endregion




        #region initialization -------------------------------------------------

        /// <summary>
        /// ViewModel.Init runs before the menu items are built and before the subscription. The
        /// handler added here is removed in Dispose, so that the view model does not keep calling
        /// into a disposed component.
        /// </summary>
        protected override void OnInitialized()
        {
            ViewModel.Init();
            SetupHierarchyFunctionMenuItems();

            ViewModel.EmployeesHierarchyLoaded += HandleViewModelEmployeesHierarchyLoaded;
        }

        /// <summary>
        /// Loads the data inside RunWaitAndCatchAsync with the LoadingData operation type, so that
        /// the load goes through the application state facade.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () =>
                {
                    await ViewModel.InitAsync();
                });
        }


        /// <summary>
        /// Builds the menu items once. The paste text starts with a count of one and is rewritten
        /// on every open by HandleHierarchyFunctionsButtonClicked, as are the other two texts.
        /// </summary>
        private void SetupHierarchyFunctionMenuItems()
        {
            _itemCutRow                         = new ContextMenuItemModel() { CommandType = (byte)RowFunctionsContextMenuItemType.Cut, IconClass = "fas fa-cut", Text = AppStrings.Commons_Cut };
            _itemPasteIntoRow                   = new ContextMenuItemModel() { CommandType = (byte)RowFunctionsContextMenuItemType.Paste, IconClass = "fas fa-paste", Text = String.Format(MainStrings.HyerarchyFunctionsContextMenuItemType_PasteEmployeesNumber, 1) };
            _itemAssignEmployeesFromCategory    = new ContextMenuItemModel() { CommandType = (byte)RowFunctionsContextMenuItemType.AssignEmployeesFromCategory, IconClass = "fas fa-plus-square", Text = MainStrings.HyerarchyFunctionsContextMenuItem_AssignToEmployeesFromCategory };

            var tempItems = new List<ContextMenuItemModel>
            {
                _itemCutRow, _itemPasteIntoRow, _itemAssignEmployeesFromCategory
            };

            // Filters out null entries and copies the list to an array, giving the context menu a
            // fixed sequence of the same three item instances.
            RowFunctionsMenuItems = tempItems.Where(o => o != null).Select(o => o).ToArray();
        }




        #endregion



        #region render tree ----------------------------------------------------

        /// <summary>
        /// Hand-written render tree. Sequence numbers run from 0 to 124 across this method and the
        /// toolbar and column fragments, and each must stay fixed to its position so that Blazor's
        /// diffing matches elements between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-employees-hierarchy");

            builder.OpenComponent<TelerikTreeList<EmployeeHierarchyDataView>>(2);
            // IdField and ParentIdField make the tree list build the hierarchy itself from the
            // flat EmployeesItems list. A row is nested under the row whose Id equals its
            // IdEmployeeResponsible.
            builder.AddAttribute(3, "Data", ViewModel.Data.EmployeesItems);
            builder.AddAttribute(4, "IdField", "Id");
            builder.AddAttribute(5, "OnRowDrop", EventCallback.Factory.Create<TreeListRowDropEventArgs<EmployeeHierarchyDataView>>(this, HandleTreeListRowDrop));
            builder.AddAttribute(6, "Pageable", false);
            builder.AddAttribute(7, "ParentIdField", "IdEmployeeResponsible");
            builder.AddAttribute(8, "Resizable", true);
            builder.AddAttribute(9, "RowDraggable", true);
            // Multiple selection is what lets a cut or a drag move several employees at once.
            // CutSelectedRows reads TreeList.SelectedItems for this.
            builder.AddAttribute(10, "SelectionMode", TreeListSelectionMode.Multiple);
            builder.AddAttribute(11, "SortMode", SortMode.Single);
            builder.AddAttribute(12, "Width", "100%");
            builder.AddAttribute(13, "TreeListSettings", (RenderFragment)(settingsBuilder =>
            {
                settingsBuilder.OpenComponent<TreeListRowDraggableSettings>(14);
                // The drag clue shows EmployeeNameWithId, so the user sees which employee is being
                // dragged.
                settingsBuilder.AddAttribute(15, "DragClueField", "EmployeeNameWithId");
                settingsBuilder.CloseComponent();
            }));
            builder.AddAttribute(16, "TreeListToolBar", (RenderFragment)BuildTreeListToolBar);
            builder.AddAttribute(51, "TreeListColumns", (RenderFragment)BuildTreeListColumns);
            builder.AddComponentReferenceCapture(112, value => TreeList = (TelerikTreeList<EmployeeHierarchyDataView>)value);
            builder.CloseComponent();

            builder.CloseElement();

            builder.AddMarkupContent(113, " ");

            builder.OpenComponent<EmployeeResponsibleSettingsEditDialog>(114);
            builder.AddComponentReferenceCapture(115, value => EmployeeResponsibleEditDialog = (EmployeeResponsibleSettingsEditDialog)value);
            builder.CloseComponent();

            builder.AddMarkupContent(116, " ");

            builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(117);
            builder.AddAttribute(118, "Data", RowFunctionsMenuItems);
            builder.AddAttribute(119, "ImageUrlField", "IconImage");
            // The menu is declared once for the whole component rather than per row.
            // HandleHierarchyFunctionsButtonClicked places it below the clicked row's button.
            builder.AddAttribute(120, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(HandleRowFunctionsContextMenuClicked)));
            builder.AddComponentReferenceCapture(121, value => RowFunctionsContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
            builder.CloseComponent();

            builder.AddMarkupContent(122, " ");

            builder.OpenComponent<EmployeeCategorySelectionDialog>(123);
            builder.AddComponentReferenceCapture(124, value => EmployeeCategorySelectionDialog = (EmployeeCategorySelectionDialog)value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Toolbar with the hierarchy selector, the show-id and show-inactive check boxes and the
        /// Excel export button.
        /// </summary>
        private void BuildTreeListToolBar(RenderTreeBuilder builder)
        {
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "as-employees-hierarchy__toolbar");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "as-employees-hierarchy__toolbar-left");
            builder.AddContent(21, MainStrings.EmployeesHierarchy);
            builder.AddMarkupContent(22, " ");

            builder.OpenComponent<AsDropDownList<TypedValueLabelItem<EmployeesHyerarchy2>, EmployeesHyerarchy2>>(23);
            builder.AddAttribute(24, "Items", ViewModel.Hierarchies);
            builder.AddAttribute(25, "TextField", "Label");
            // Choosing another hierarchy reloads the view model's data and then expands every
            // responsible row, through HandleHierarchyChanged.
            builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<EmployeesHyerarchy2>(this, HandleHierarchyChanged));
            builder.AddAttribute(27, "Width", "200px");
            builder.CloseComponent();

            builder.AddMarkupContent(28, " ");

            builder.OpenComponent<AsCheckBox>(29);
            builder.AddAttribute(30, "Id", "as-employees-hierarchy__check-show-employees-id");
            builder.AddAttribute(31, "Label", MainStrings.EmployeesHierarchy_ShowEmployeesId);
            builder.AddAttribute(32, "Value", ViewModel.ShowIdEmployee);
            // Only sets the view model flag. The re-render that follows the event callback reads
            // it again as the ID column's Visible value.
            builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { ViewModel.ShowIdEmployee = value; }));
            builder.CloseComponent();

            builder.AddMarkupContent(34, " ");

            builder.OpenComponent<AsCheckBox>(35);
            builder.AddAttribute(36, "Id", "as-employees-hierarchy__check-show-dismissed");
            builder.AddAttribute(37, "Label", AppStrings.Commons_ShowInactiveEmployees);
            builder.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<bool>(this, HandleShowInactiveEmployeesChanged));
            builder.CloseComponent();

            builder.CloseElement();

            builder.AddMarkupContent(39, " ");

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "as-employees-hierarchy__toolbar-right");

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "as-employees-hierarchy__excel-export-button");

            builder.OpenComponent<AsButton>(44);
            builder.AddAttribute(45, "CssClass", "color-excel");
            builder.AddAttribute(46, "IconClass", "fa fa-file-excel");
            builder.AddAttribute(47, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleExportToExcelClicked));
            builder.AddAttribute(48, "ChildContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.AddContent(49, AppStrings.Commons_Export);
                contentBuilder.AddMarkupContent(50, "<span>...</span>");
            }));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Columns: a selection check box, a command column with the edit and functions buttons,
        /// then ID, employee, role and substitute.
        /// </summary>
        private void BuildTreeListColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TreeListCheckboxColumn>(52);
            builder.AddAttribute(53, "SelectAll", false);
            builder.AddAttribute(54, "Width", "45px");
            builder.AddAttribute(55, "Resizable", false);
            // SelectChildren is false, so ticking a responsible does not also select its
            // subordinates. Only rows ticked explicitly are cut or dragged along.
            builder.AddAttribute(56, "SelectAllMode", TreeListSelectAllMode.Current);
            builder.AddAttribute(57, "SelectChildren", false);
            builder.CloseComponent();

            builder.AddMarkupContent(58, " ");

            builder.OpenComponent<TreeListCommandColumn>(59);
            builder.AddAttribute(60, "Resizable", false);
            builder.AddAttribute(61, "Width", "90px");
            builder.AddAttribute(62, "ChildContent", (RenderFragment<object>)(context => cellBuilder =>
            {
                cellBuilder.OpenElement(63, "div");
                cellBuilder.AddAttribute(64, "class", "as-employees-hierarchy__commands-cell");

                cellBuilder.OpenComponent<TreeListCommandButton>(65);
                cellBuilder.AddAttribute(66, "Command", "Edit");
                cellBuilder.AddAttribute(67, "Icon", "edit");
                cellBuilder.AddAttribute(68, "OnClick", EventCallback.Factory.Create<TreeListCommandEventArgs>(this, HandleTreeListEditCommandClick));
                cellBuilder.AddAttribute(69, "Title", AppStrings.Commons_Settings);
                cellBuilder.CloseComponent();

                cellBuilder.AddMarkupContent(70, " ");

                cellBuilder.OpenElement(71, "div");
                // The element id combines a fixed prefix with the row object's hash code.
                // HandleHierarchyFunctionsButtonClicked rebuilds the same id from args.Item to
                // find this element, so both sides must use the same row instance and the same
                // prefix.
                cellBuilder.AddAttribute(72, "id", "as-employees-hierarchy__functions-button-" + context.GetHashCode().ToString());

                cellBuilder.OpenComponent<TreeListCommandButton>(73);
                cellBuilder.AddAttribute(74, "Icon", "more-horizontal");
                cellBuilder.AddAttribute(75, "OnClick", EventCallback.Factory.Create<TreeListCommandEventArgs>(this, HandleHierarchyFunctionsButtonClicked));
                cellBuilder.AddAttribute(76, "Title", AppStrings.Commons_Functions);
                cellBuilder.CloseComponent();

                cellBuilder.CloseElement();
                cellBuilder.CloseElement();
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(77, " ");

            builder.OpenComponent<TreeListColumn>(78);
            builder.AddAttribute(79, "Title", AppStrings.Commons_ID);
            builder.AddAttribute(80, "Expandable", false);
            builder.AddAttribute(81, "Field", "Id");
            // The ID column is hidden or shown from ViewModel.ShowIdEmployee, which the show-id
            // check box sets.
            builder.AddAttribute(82, "Visible", (bool?)ViewModel.ShowIdEmployee);
            builder.AddAttribute(83, "Width", "80px");
            builder.CloseComponent();

            builder.AddMarkupContent(84, " ");

            builder.OpenComponent<TreeListColumn>(85);
            builder.AddAttribute(86, "Title", DataStrings.Employee);
            builder.AddAttribute(87, "Field", "EmployeeName");
            builder.AddAttribute(88, "Expandable", true);
            builder.AddAttribute(89, "Resizable", true);
            builder.AddAttribute(90, "Width", "350px");
            builder.AddAttribute(91, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                // The template context is cast to the row type. Only the first matching case adds
                // an icon: dismissed gets a user-slash, a responsible who is a supervisor gets a
                // user-circle, any other responsible gets a user-tie, and other rows get no icon.
                var row = context as EmployeeHierarchyDataView;

                if (row.IsDismissed)
                {
                    cellBuilder.AddMarkupContent(92, "<i class=\"fas fa-user-slash as-color-deleted\"></i>");
                }
                else if (row.IsResponsible)
                {
                    if (row.IsSupervisor)
                    {
                        cellBuilder.OpenElement(93, "i");
                        cellBuilder.AddAttribute(94, "class", "fas fa-user-circle");
                        cellBuilder.AddAttribute(95, "title", AppStrings.Commons_Supervisor);
                        cellBuilder.CloseElement();
                    }
                    else
                    {
                        cellBuilder.OpenElement(96, "i");
                        cellBuilder.AddAttribute(97, "class", "fas fa-user-tie");
                        cellBuilder.AddAttribute(98, "title", AppStrings.Commons_Responsible);
                        cellBuilder.CloseElement();
                    }
                }

                cellBuilder.AddMarkupContent(99, "<span>&nbsp;</span> ");
                cellBuilder.AddContent(100, row.EmployeeName);
            }));
            builder.CloseComponent();

            builder.AddMarkupContent(101, " ");

            builder.OpenComponent<TreeListColumn>(102);
            builder.AddAttribute(103, "Title", AppStrings.Commons_Role);
            builder.AddAttribute(104, "Field", "Role");
            builder.AddAttribute(105, "Resizable", true);
            builder.AddAttribute(106, "Width", "150px");
            builder.CloseComponent();

            builder.AddMarkupContent(107, " ");

            builder.OpenComponent<TreeListColumn>(108);
            builder.AddAttribute(109, "Title", AppStrings.Commons_Substitute);
            builder.AddAttribute(110, "Field", "SubstituteName");
            builder.AddAttribute(111, "Resizable", true);
            builder.CloseComponent();
        }

        #endregion



        #region event handlers -------------------------------------------------

        /// <summary>
        /// Runs the Excel export through the facade with the Processing operation type.
        /// </summary>
        private void HandleExportToExcelClicked()
        {
            AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                {
                    await ViewModel.ExportToExcelAsync();
                });
        }

        /// <summary>
        /// Prepares and opens the functions menu for one row. It records the row as LastClickedRow,
        /// which the cut, paste and category commands all act on. It then rewrites the item texts
        /// and the paste item's enabled state for that row, and opens the menu just below the row's
        /// button.
        /// </summary>
        private void HandleHierarchyFunctionsButtonClicked(TreeListCommandEventArgs args)
        {
            var row = (EmployeeHierarchyDataView)args.Item;
            ViewModel.Data.LastClickedRow = row;

            var selectedItems                   = TreeList.SelectedItems.ToArray();

            var itemCutText                     = $"{AppStrings.Commons_Cut} '{row.EmployeeName}'";
            // The cut text mentions the selected rows when more than one row is selected, or when
            // one row is selected that is not the clicked row. In those cases CutSelectedRows
            // takes the clicked row plus the selection. Otherwise only the clicked row is named.
            if (selectedItems.Length > 1 || (selectedItems.Length == 1 && selectedItems[0] != (EmployeeHierarchyDataView)args.Item))
            {
                itemCutText = string.Format(MainStrings.HyerarchyFunctionsContextMenuItemType_CutWithSelectedRows, row.EmployeeName);
            }
            _itemCutRow.Text = itemCutText;

            // Paste is disabled when nothing has been cut, or when the only cut row is the clicked
            // row itself. Otherwise it names the single cut employee or the cut count, followed by
            // the target row.
            if (!ViewModel.Data.CuttedRows.Any())
            {
                _itemPasteIntoRow.Disabled = !ViewModel.Data.CuttedRows.Any();
                _itemPasteIntoRow.Text = AppStrings.Commons_Paste;
            }
            else if (ViewModel.Data.CuttedRows.Count == 1 && ViewModel.Data.CuttedRows[0] == (EmployeeHierarchyDataView)args.Item)
            {
                _itemPasteIntoRow.Disabled = true;
                _itemPasteIntoRow.Text = AppStrings.Commons_Paste;
            }
            else
            {
                _itemPasteIntoRow.Disabled = false;

                if (ViewModel.Data.CuttedRows.Count == 1)
                {
                    _itemPasteIntoRow.Text = $"{AppStrings.Commons_Paste} '{ViewModel.Data.CuttedRows[0].EmployeeName}'";
                }
                else
                {
                    _itemPasteIntoRow.Text = string.Format(MainStrings.HyerarchyFunctionsContextMenuItemType_PasteEmployeesNumber, ViewModel.Data.CuttedRows.Count);
                }

                _itemPasteIntoRow.Text += " " + string.Format(MainStrings.HyerarchyFunctionsContextMenuItemType_Inside, row.EmployeeName);
            }

            _itemAssignEmployeesFromCategory.Text = String.Format(MainStrings.HyerarchyFunctionsContextMenuItem_AssignToEmployeesFromCategory, row.EmployeeName);


            // The bounding rectangle is read through JS interop. The menu is placed at the
            // button's left edge and at its bottom (Y + Height), so it opens directly below the
            // button.
            var r = JsInterop.GetBoundingClientRect($"as-employees-hierarchy__functions-button-{((EmployeeHierarchyDataView)args.Item).GetHashCode()}");
            RowFunctionsContextMenu.ShowAsync(r.X, r.Y + r.Height);
        }

        /// <summary>
        /// Expansion is saved before the settings dialog opens. It is restored only when the dialog
        /// closes with a result other than Cancel.
        /// </summary>
        private void HandleTreeListEditCommandClick(TreeListCommandEventArgs args)
        {
            SaveExpandedItems();

            var row         = (EmployeeHierarchyDataView)args.Item;
            var employee    = ((EmployeeHierarchyDataView)args.Item).GetSourceEmployee();

            EmployeeResponsibleEditDialog?.Show(ViewModel.CurrentHierarchy, employee, row.IsResponsible,
                (dlg, emp) =>
                {
                    if (dlg == DialogClosedResult.Cancel)
                        return;

                    RestoreExpandedItemsAsync();
                });
        }

        /// <summary>
        /// Dispatches on the CommandType byte set up in SetupHierarchyFunctionMenuItems. A value
        /// that matches no case is ignored.
        /// </summary>
        private void HandleRowFunctionsContextMenuClicked(ContextMenuItemModel item)
        {
            switch ((RowFunctionsContextMenuItemType)item.CommandType)
            {
                case RowFunctionsContextMenuItemType.Cut:
                    CutSelectedRows();
                    break;

                case RowFunctionsContextMenuItemType.Paste:
                    PasteIntoRow();
                    break;

                case RowFunctionsContextMenuItemType.AssignEmployeesFromCategory:
                    AssignEmployeesFromCategory();
                    break;
            }
        }

        /// <summary>
        /// Asks for an employee category, then assigns the employees of that category to
        /// LastClickedRow through the view model.
        /// </summary>
        private void AssignEmployeesFromCategory()
        {
            EmployeeCategorySelectionDialog?.Show(MainStrings.EmployeesHierarcy_CategoryEmployeesToAssign, selectionRequired: true,
                (res, model) =>
                {
                    if (res != DialogResult.Ok)
                        return;


                    // IdEmployeeCategory is nullable. The check requires a positive value, so a
                    // null or non-positive id leaves the hierarchy untouched.
                    if (model.IdEmployeeCategory > 0)
                    {
                        AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                            RequestedOperationType.Processing,
                            async () =>
                            {
                                SaveExpandedItems();
                                // The target row is added to the saved expansion, so that the
                                // employees just placed under it are visible after the restore.
                                AddLastClickedRowToExpandedItems();

                                await ViewModel.AssignEmployeesFromCategoryToResponsibleAsync(model.IdEmployeeCategory.Value, ViewModel.Data.LastClickedRow.Id);

                                await RestoreExpandedItemsAsync();
                            });
                    }
                });
        }

        /// <summary>
        /// Moves the cut rows under LastClickedRow. It filters the rows, refuses moves that would
        /// create a cycle, asks for confirmation and saves, all while keeping the tree's expansion.
        /// </summary>
        private async void PasteIntoRow()
        {
            if (ViewModel.Data.LastClickedRow == null || !ViewModel.Data.CuttedRows.Any())
                return;


            
            var row = ViewModel.Data.LastClickedRow;
            long idNewResponsible = row.Id;


            // -- Checks if any selected employee is the hierarchy owner
            var employeesToAssign = ViewModel.Data.CuttedRows
                .Where(o => o.Id != idNewResponsible && o.IdEmployeeResponsible != idNewResponsible)
                .ToArray();

            if (employeesToAssign.Length == 0)
                return;

            // A candidate that is an ancestor of the target cannot move under it without closing a
            // loop. IsAncestorOf shows the circular-reference warning, and the whole paste is
            // abandoned rather than skipping that one row.
            foreach (var candidate in employeesToAssign)
            {
                if (IsAncestorOf(candidate.Id, idNewResponsible, true))
                {
                    return;
                }
            }




            // -- Continues assigning rows
            SaveExpandedItems();
            AddLastClickedRowToExpandedItems();

            // Awaited so that the expansion is restored only after the task returned by
            // AssignEmployeesToResponsibleAsync completes.
            await AssignEmployeesToResponsibleAsync(employeesToAssign, idNewResponsible);

            await RestoreExpandedItemsAsync();
        }

        /// <summary>
        /// Builds a confirmation text, shows the global confirm dialog and, in its confirm action,
        /// saves each row whose responsible changes. It returns a task that completes when that
        /// action finishes.
        /// </summary>
        private Task AssignEmployeesToResponsibleAsync(IEnumerable<EmployeeHierarchyDataView> rowsToAssign, long? idTargetEmployeeResponsible)
        {
            var targetEmployee              = ViewModel.Data.EmployeesItems.Where(o => o.Id == idTargetEmployeeResponsible).SingleOrDefault();

            var countRows                   = rowsToAssign.Count();
            bool isMultipleRows             = countRows > 1;
            // A null target gives false from the lifted comparison, as does any id of zero or
            // less. Those cases use the remove-from-responsible texts, which do not read
            // targetEmployee.
            bool isAssignToResponsible      = idTargetEmployeeResponsible > 0;

            string confirmText              = null;
            if (isMultipleRows)
            {
                if (isAssignToResponsible)
                {
                    confirmText = string.Format(MainStrings.EmployeesHierarcy_ConfirmMultipleAssignToResponsible, countRows, targetEmployee.EmployeeNameWithId);
                }
                else
                {
                    confirmText = string.Format(MainStrings.EmployeesHierarcy_ConfirmMultipleRemoveFromResponsible, countRows);
                }
            }
            else
            {
                // Single requires exactly one row on this path. PasteIntoRow guarantees a
                // non-empty set by returning when none remain.
                var sourceEmployee = rowsToAssign.Single();

                if (isAssignToResponsible)
                {
                    confirmText = string.Format(MainStrings.EmployeesHierarcy_ConfirmSingleAssignToResponsible, sourceEmployee.EmployeeNameWithId, targetEmployee.EmployeeNameWithId);
                }
                else
                {
                    confirmText = string.Format(MainStrings.EmployeesHierarcy_ConfirmSingleRemoveFromResponsible, sourceEmployee.EmployeeNameWithId);
                }
            }


            // The result is completed inside the confirm callback rather than when ShowConfirm
            // returns. Awaiting callers therefore continue only after the saves in that callback.
            TaskCompletionSource taskCompletion         = new TaskCompletionSource();

            AppCommons.GlobalDialogsState.ShowConfirm(confirmText,
            async () =>
            {
                foreach (var item in rowsToAssign)
                {
                    // Rows already under the target are skipped, so they are not saved again. Each
                    // changed row is updated and ApplyChanges is called before GetSourceEmployee
                    // is read for the save. Every save runs through its own facade call.
                    if (item.IdEmployeeResponsible != idTargetEmployeeResponsible)
                    {
                        item.IdEmployeeResponsible = idTargetEmployeeResponsible;
                        item.ApplyChanges();

                        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                            RequestedOperationType.Processing,
                            async () =>
                            {
                                await ViewModel.SaveEmployeeAsync(item.GetSourceEmployee());
                            });
                    }
                }


                taskCompletion.SetResult();
            });

            return taskCompletion.Task;
        }

        /// <summary>
        /// Walks up the responsible chain from idEmployee and reports whether idPossibleAncestor
        /// appears as a responsible along it. For example, with 9 under 4 and 4 under 2,
        /// IsAncestorOf(2, 9) checks 9's responsible 4, then 4's responsible 2, and returns true.
        /// The employee itself is never compared with idPossibleAncestor, and the walk ends at a
        /// row with no match in EmployeesItems.
        /// </summary>
        private bool IsAncestorOf(long idPossibleAncestor, long idEmployee, bool showErrorMessage)
        {
            var employee = ViewModel.Data.EmployeesItems.Where(o => o.Id == idEmployee).SingleOrDefault();

            while (employee != null)
            {
                if (employee.IdEmployeeResponsible == idPossibleAncestor)
                {
                    if (showErrorMessage)
                    {
                        AppCommons.GlobalDialogsState.ShowWarn(MainStrings.EmployeesHierarchy_InvalidCircularReference, "");
                    }

                    return true;
                }

                employee = ViewModel.Data.EmployeesItems.Where(o => o.Id == employee.IdEmployeeResponsible).SingleOrDefault();
            }


            return false;
        }

        /// <summary>
        /// Replaces the previous cut set. LastClickedRow goes first even if it is not selected,
        /// then every selected row except it, so the clicked row is not added twice.
        /// </summary>
        private void CutSelectedRows()
        {
            if (ViewModel.Data.LastClickedRow == null)
                return;


            ViewModel.Data.CuttedRows.Clear();
            ViewModel.Data.CuttedRows.Add(ViewModel.Data.LastClickedRow);

            foreach (var row in TreeList.SelectedItems)
            {
                if (row == ViewModel.Data.LastClickedRow)
                    continue;

                ViewModel.Data.CuttedRows.Add(row);
            }
        }

        /// <summary>
        /// Re-renders with the newly loaded data, then applies the initial tree state. After the
        /// first load, that call only re-renders.
        /// </summary>
        private void HandleViewModelEmployeesHierarchyLoaded()
        {
            StateHasChanged();

            ConfigureTreeListStartingStateAsync();
        }

        /// <summary>
        /// Reloads for the chosen hierarchy and expands every responsible row, discarding any saved
        /// expansion.
        /// </summary>
        private async void HandleHierarchyChanged(EmployeesHyerarchy2 hierarchy)
        {
            await ViewModel.ShowHierarchyAsync(hierarchy);

            await ExpandAllItemsAsync();
        }

        /// <summary>
        /// Expansion is saved before the view model reloads with or without inactive employees,
        /// then re-applied to the new rows.
        /// </summary>
        private async void HandleShowInactiveEmployeesChanged(bool showInactive)
        {
            SaveExpandedItems();

            await ViewModel.ShowInactiveEmployeesAsync(showInactive);

            await RestoreExpandedItemsAsync();
        }


        #endregion





        #region TreeList drop rows ---------------------------------------------

        /// <summary>
        /// Works out the new responsible from the drop position. Inside makes the destination the
        /// parent. Before or After gives the destination's own parent, which is null at the top
        /// level and then removes the rows from their responsible. Any other position also leaves
        /// the value null.
        /// </summary>
        private async Task ProcessRowsDropAsync(TreeListRowDropEventArgs<EmployeeHierarchyDataView> args)
        {
            long? idNewResponsible = null;

            switch (args.DropPosition)
            {
                case TreeListRowDropPosition.Inside:
                    idNewResponsible = args.DestinationItem.Id;
                    break;

                case TreeListRowDropPosition.Before:
                case TreeListRowDropPosition.After:
                    idNewResponsible = args.DestinationItem.IdEmployeeResponsible;  // null value to remove from parent function
                    break;
            }


            // The view model's validation runs only when there is a target responsible. A null
            // target skips it and goes straight to confirmation.
            if (idNewResponsible != null && !ViewModel.ValidateAssignEmployeesToResponsible(args.Items.Select(o => o.Id).ToArray(), idNewResponsible.Value))
            {
                return;
            }

            await AssignEmployeesToResponsibleAsync(args.Items, idNewResponsible);
        }

        /// <summary>
        /// Ignores drops that arrive before the tree list reference exists. Otherwise it saves the
        /// expansion, processes the drop and restores the expansion.
        /// </summary>
        private async void HandleTreeListRowDrop(TreeListRowDropEventArgs<EmployeeHierarchyDataView> args)
        {
            if (TreeList == null) return;


            SaveExpandedItems();

            await ProcessRowsDropAsync(args);

            await RestoreExpandedItemsAsync();
        }




        #endregion



        #region TreeList expandable features -----------------------------------

        /// <summary>
        /// The list is cleared first, so ids from an earlier save never survive. If the tree list
        /// is not yet captured, it stays empty.
        /// </summary>
        private void SaveExpandedItems()
        {
            _idExpandedItems.Clear();

            if (TreeList == null) return;


            var expandedItems = TreeList.GetState().ExpandedItems.Select(o => o.Id).ToArray();
            _idExpandedItems.AddRange(expandedItems);
        }

        private void AddLastClickedRowToExpandedItems()
        {
            if (ViewModel.Data.LastClickedRow == null) return;


            if (!_idExpandedItems.Contains(ViewModel.Data.LastClickedRow.Id))
            {
                _idExpandedItems.Add(ViewModel.Data.LastClickedRow.Id);
            }
        }

        /// <summary>
        /// Maps the saved ids onto the row objects currently in EmployeesItems, because the state
        /// needs data items rather than ids. Ids with no current row are dropped, and rows not
        /// listed end up collapsed.
        /// </summary>
        private async Task RestoreExpandedItemsAsync()
        {
            if (TreeList == null) return;


            var state               = TreeList.GetState();
            var expandedItems       = ViewModel.Data.EmployeesItems.Where(o => _idExpandedItems.Contains(o.Id)).ToArray();

            state.ExpandedItems     = expandedItems;

            await TreeList.SetState(state);
        }

        /// <summary>
        /// Replaces the saved ids with those of every responsible row and applies them.
        /// </summary>
        private async Task ExpandAllItemsAsync()
        {
            var expandedEmployees = ViewModel.Data.EmployeesItems.Where(o => o.IsResponsible).Select(o => o.Id).ToArray();
            _idExpandedItems.Clear();
            _idExpandedItems.AddRange(expandedEmployees);


            await RestoreExpandedItemsAsync();
        }

        /// <summary>
        /// On the first load only, expands every responsible row and sorts by EmployeeName
        /// ascending. Later calls only re-render, so the user's own expansion and sort are kept.
        /// </summary>
        private async Task ConfigureTreeListStartingStateAsync()
        {
            if (!_treeFirstLoad)
            {
                StateHasChanged();
                return;
            }

            _treeFirstLoad = false;

            var state = new TreeListState<EmployeeHierarchyDataView>
            {
                ExpandedItems = ViewModel.Data.EmployeesItems.Where(o => o.IsResponsible).ToList(),
                SortDescriptors = new List<SortDescriptor>()
                {
                    new SortDescriptor("EmployeeName", Telerik.DataSource.ListSortDirection.Ascending),
                },
            };

            await TreeList.SetState(state);
        }




        #endregion



        #region dispose --------------------------------------------------------

        /// <summary>
        /// Detaches the handler added in OnInitialized.
        /// </summary>
        public void Dispose()
        {
            ViewModel.EmployeesHierarchyLoaded -= HandleViewModelEmployeesHierarchyLoaded;
        }

        #endregion
    }
}
