/*
 * Hosts a grid that runs in JavaScript inside a Blazor component. A hand-built render tree draws
 * the toolbar, an empty host element, a footer with row counts, a settings menu, an export menu
 * and two dialogs. SetupAsync, called by the owner, creates the JS helper for the element
 * "as-grid-" + GridId, turns the stored default configuration into a JsGridState and has the
 * helper create and render the grid. Saved layouts go both ways:
 * SaveGridSettingsToConfigurationModel reads the live grid state into a GridConfigurationData,
 * which is serialized into a CustomConfiguration2. The load paths parse it back, rewrite the
 * column definitions and push a new state to the grid. Selection and row-count events from the
 * host element trigger re-renders, and Destroy, also reached through Dispose, unhooks the column
 * callback and tears down the JS instance.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data.Application.DataGridExport;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Metadata;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Application.DataGrid;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.JsInterop;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Bases.JsGrid
{
    /// <summary>
    /// TItem is only forwarded to the helper factory. Most data and selection calls go through
    /// _jsGridHelper?.Grid?, so before SetupAsync they do nothing or return empty results.
    /// </summary>
    public sealed class JsGridBase<TItem> : ComponentBase, IDisposable
    {
        // -- Private _fields ------------------------------------------------------------------------------------------

        private bool _showGroupArea = false;
        /// <summary>
        /// Null means the default configuration is active. A value is the id of the saved custom
        /// configuration in use; it decides which settings-menu entry gets the check icon and which
        /// entity Save and Delete act on.
        /// </summary>
        private long? _idSelectedConfiguration = null;
        /// <summary>
        /// Created in SetupAsync and used for everything that touches the grid: the Grid proxy, the
        /// shared ColumnDefinitions, DefaultConfiguration and GridBaseHelper.
        /// </summary>
        private JsGridHelper<TItem> _jsGridHelper;
        /// <summary>
        /// Kept so that Destroy can unsubscribe the same delegate instance that SetupAsync
        /// subscribed.
        /// </summary>
        private ColumnFromFieldCreatedDelegate _columnFromFieldCreatedCallback;

        // -- Inject Services ------------------------------------------------------------------------------------------

        [Inject] private IJsInteropObjectsFactoryService JsInteropObjectsFactory { get; set; }
        [Inject] private IAppCommonsService Commons { get; set; }
        [Inject] private ILogger<JsGridBase<TItem>> Logger { get; set; }
        /// <summary>
        /// Reads, saves, deletes and resets stored configuration entities by id.
        /// GridConfigurationManager supplies the default configuration and the list of
        /// configurations for a GridId.
        /// </summary>
        [Inject] private CustomConfigurationsSharedStateService CustomConfigurationState { get; set; }
        [Inject] private JsGridConfigurationManagerService GridConfigurationManager { get; set; }

        // -- Parameters -----------------------------------------------------------------------------------------------

        [Parameter] public string GridId { get; set; } = string.Empty;
        [Parameter] public string CssClass { get; set; } = string.Empty;
        [Parameter] public bool ShowNewRowCommand { get; set; } = true;
        [Parameter] public bool ShowDeleteCommand { get; set; } = true;
        [Parameter] public bool ShowDuplicateRowCommand { get; set; } = true;
        [Parameter] public bool ShowFilters { get; set; } = true;
        [Parameter] public bool ShowSelectColumn { get; set; } = true;
        /// <summary>
        /// When true, all four edit buttons are hidden whatever their own flags say, and so is the
        /// separator before the custom left actions.
        /// </summary>
        [Parameter] public bool HideEditingToolBar { get; set; } = false;
        [Parameter] public bool ShowSimpleFilter { get; set; }
        [Parameter] public bool ShowGroupCommand { get; set; } = true;
        [Parameter] public bool ShowSettingsCommand { get; set; } = true;
        [Parameter] public bool ShowExportCommand { get; set; } = true;
        [Parameter] public bool ShowEditRowCommand { get; set; } = true;
        /// <summary>
        /// Checked only by SaveToCurrentConfiguration, and only while no custom configuration is
        /// selected.
        /// </summary>
        [Parameter] public bool CanEditDefaultConfiguration { get; set; } = true;
        [Parameter] public string NewRowCommandLabel { get; set; } = AppStrings.Commons_NewRow;
        [Parameter] public RenderFragment? CustomLeftToolBarActions { get; set; }
        [Parameter] public RenderFragment? CustomRightToolBarActions { get; set; }
        [Parameter] public RenderFragment? CustomToolBar { get; set; }

        /// <summary>
        /// Receives Add, Copy, Edit or Delete from the toolbar buttons; the component performs none
        /// of these actions itself.
        /// </summary>
        [Parameter] public Action<GridBaseCommandArgs>? CommandButtonClicked { get; set; }
        /// <summary>
        /// Gets the JsGridState before it is sent to the grid, so the handler can change it;
        /// ShowGroupArea is read back from that same object afterwards.
        /// </summary>
        [Parameter] public Action<BeforeApplyGridStateArgs>? BeforeApplyGridState { get; set; }
        [Parameter] public Action? SelectionChanged { get; set; }
        [Parameter] public Action? ColumnsVisibilityChanged { get; set; }
        /// <summary>
        /// Invoked after every render with Blazor's firstRender flag.
        /// </summary>
        [Parameter] public Action<bool>? Rendered { get; set; }

        /// <summary>
        /// Read only in SetupAsync, where it is copied into the global settings of the new grid.
        /// </summary>
        [Parameter] public bool SingleSelection { get; set; }
        /// <summary>
        /// Besides being a parameter, it is overwritten by HandleGridSelectionChanged. It decides
        /// whether the Delete, Copy and Edit buttons are enabled.
        /// </summary>
        [Parameter] public IEnumerable<long> SelectedIds { get; set; } = Enumerable.Empty<long>();

        // -- Properties -----------------------------------------------------------------------------------------------

        private bool AllowGroup
        {
            get => _showGroupArea;
            // Pushes the new value to the grid when one exists; before SetupAsync only the field
            // changes.
            set { _showGroupArea = value; _jsGridHelper?.Grid?.SetGroupAreaVisibile(value); }
        }

        /// <summary>
        /// Each call asks the grid for its selection again; nothing is cached.
        /// </summary>
        public bool HasSelection => GetSelectedIds().Any();

        public bool HasSingleSelection => GetSelectedIds().Length == 1;

        /// <summary>
        /// True once SetupAsync has created the grid, false again after Destroy.
        /// </summary>
        public bool JsGridCreated { get; private set; }

        public long? IdSelectedConfiguration => _idSelectedConfiguration;

        /// <summary>
        /// Filled by the reference captures in BuildRenderTree, so it is null until the first
        /// render completes.
        /// </summary>
        private TelerikContextMenu<ContextMenuItemModel> SettingsContextMenu { get; set; }
        private TelerikContextMenu<ContextMenuItemModel> ExportContextMenu { get; set; }
        private IEnumerable<ContextMenuItemModel> SettingsMenuItems { get; set; }
        private IEnumerable<ContextMenuItemModel> ExportMenuItems { get; set; }
        private NameEditDialog NameEditDialog { get; set; }
        private GridColumnsConfiguratorDialog GridColumnsConfiguratorDialog { get; set; }

        // -- Override Methods -----------------------------------------------------------------------------------------

        protected override void OnInitialized()
        {
            // The export menu never changes, so it is built once here. The settings menu depends
            // on stored configurations and is loaded asynchronously below.
            SetupExportMenuItems();
        }

        protected override async Task OnInitializedAsync()
        {
            // Fetches the saved configurations for GridId, so the settings menu is filled before
            // the user can open it.
            await UpdateSettingsMenuItemsAsync();
        }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            // Lets the owner react after each render, for example to call SetupAsync once the host
            // element exists on the first pass.
            Rendered?.Invoke(firstRender);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // This id must match the one SetupAsync passes to the helper, or the JS grid will not
            // find its host element.
            string gridElementId = "as-grid-" + GridId;
            string gridCssClass = "as-js-grid__grid";
            if (!string.IsNullOrWhiteSpace(CssClass))
            {
                gridCssClass = gridCssClass + " " + CssClass;
            }

            // Sequence numbers are literal constants tied to source positions, which lets Blazor
            // diff reliably; gaps are allowed, but each number must stay unique.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-js-grid__container");

            // Toolbar
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-js-grid__toolbar");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "as-js-grid__toolbar-left");

            // The four edit buttons share HandleCommandButtonClicked and are told apart by their
            // Command string.
            if (!HideEditingToolBar)
            {
                if (ShowNewRowCommand)
                {
                    builder.OpenComponent<AsCommandButton>(6);
                    builder.AddAttribute(7, "Command", "Add");
                    builder.AddAttribute(8, "CssClass", "as-icon-button");
                    builder.AddAttribute(9, "Icon", "add");
                    builder.AddAttribute(10, "Title", NewRowCommandLabel);
                    builder.AddAttribute(11, "OnClick", new Action<CommandButtonEventArgs>(HandleCommandButtonClicked));
                    builder.CloseComponent();
                }

                if (ShowDeleteCommand)
                {
                    builder.OpenComponent<AsCommandButton>(12);
                    builder.AddAttribute(13, "Command", "Delete");
                    builder.AddAttribute(14, "CssClass", "as-color-danger-hover as-icon-button");
                    // Uses the SelectedIds parameter rather than querying the grid, so Delete is
                    // enabled with one or more selected ids.
                    builder.AddAttribute(15, "IsEnabled", SelectedIds.Any());
                    builder.AddAttribute(16, "Icon", "delete");
                    builder.AddAttribute(17, "Title", AppStrings.Commons_Delete);
                    builder.AddAttribute(18, "OnClick", new Action<CommandButtonEventArgs>(HandleCommandButtonClicked));
                    builder.CloseComponent();
                }

                if (ShowDuplicateRowCommand)
                {
                    builder.OpenComponent<AsCommandButton>(19);
                    builder.AddAttribute(20, "Command", "Copy");
                    builder.AddAttribute(21, "CssClass", "as-icon-button");
                    // Copy, like Edit below, works on exactly one row: with two ids selected, both
                    // buttons are disabled.
                    builder.AddAttribute(22, "IsEnabled", SelectedIds.Count() == 1);
                    builder.AddAttribute(23, "Icon", "copy");
                    builder.AddAttribute(24, "Title", AppStrings.Commons_Duplicate);
                    builder.AddAttribute(25, "OnClick", new Action<CommandButtonEventArgs>(HandleCommandButtonClicked));
                    builder.CloseComponent();
                }

                if (ShowEditRowCommand)
                {
                    builder.OpenComponent<AsCommandButton>(26);
                    builder.AddAttribute(27, "Command", "Edit");
                    builder.AddAttribute(28, "CssClass", "as-icon-button");
                    builder.AddAttribute(29, "IsEnabled", SelectedIds.Count() == 1);
                    builder.AddAttribute(30, "Icon", "edit");
                    builder.AddAttribute(31, "Title", AppStrings.Commons_Edit);
                    builder.AddAttribute(32, "OnClick", new Action<CommandButtonEventArgs>(HandleCommandButtonClicked));
                    builder.CloseComponent();
                }
            }

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "as-grid-base__custom-toolbar-actions-left");
            if (CustomLeftToolBarActions is not null)
            {
                // A separator is drawn only when at least one built-in edit button precedes the
                // custom left actions.
                if (!HideEditingToolBar && (ShowNewRowCommand || ShowDeleteCommand || ShowDuplicateRowCommand || ShowEditRowCommand))
                {
                    builder.OpenComponent<AsVSeparator>(35);
                    builder.CloseComponent();
                }

                builder.AddContent(36, CustomLeftToolBarActions);
            }
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "as-js-grid__toolbar-right");

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "as-grid-base__custom-toolbar-actions-right");
            if (CustomRightToolBarActions is not null)
            {
                builder.AddContent(42, CustomRightToolBarActions);
                // Here the separator follows the custom right actions, and only when one of the
                // built-in right buttons comes after it.
                if (ShowGroupCommand || ShowSettingsCommand || ShowExportCommand)
                {
                    builder.OpenComponent<AsVSeparator>(43);
                    builder.CloseComponent();
                }
            }
            builder.CloseElement();

            if (ShowSimpleFilter)
            {
                builder.OpenComponent<AsGridSimpleSearchButton>(44);
                // Search text goes straight to the grid's simple filter through
                // HandleSimpleSearchInput.
                builder.AddAttribute(45, "ApplyFilterCallback", new Action<string>(HandleSimpleSearchInput));
                builder.CloseComponent();
            }

            if (ShowGroupCommand)
            {
                builder.OpenComponent<TelerikToggleButton>(46);
                builder.AddAttribute(47, "Icon", "group");
                builder.AddAttribute(48, "Class", "as-icon-button");
                builder.AddAttribute(49, "Title", AppStrings.Commons_Grouping);
                builder.AddAttribute(50, "Selected", AllowGroup);
                // Writing through AllowGroup means toggling the button also shows or hides the
                // grid's group area.
                builder.AddAttribute(51, "SelectedChanged", EventCallback.Factory.Create<bool>(this, value => { AllowGroup = value; }));
                builder.CloseComponent();
            }

            if (ShowSettingsCommand)
            {
                builder.OpenComponent<TelerikButton>(52);
                builder.AddAttribute(53, "Icon", "settings");
                builder.AddAttribute(54, "Class", "as-icon-button");
                builder.AddAttribute(55, "Title", "Configurazione");
                // The button itself has no menu; its click handler opens SettingsContextMenu at
                // the button's position.
                builder.AddAttribute(56, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<MouseEventArgs, Task>(HandleSettingsButtonClicked)));
                builder.CloseComponent();
            }

            if (ShowExportCommand)
            {
                builder.OpenComponent<TelerikButton>(57);
                builder.AddAttribute(58, "Icon", "export");
                builder.AddAttribute(59, "Class", "as-icon-button");
                builder.AddAttribute(60, "Title", AppStrings.Commons_Export);
                // Opens ExportContextMenu the same way the settings button opens its menu.
                builder.AddAttribute(61, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<MouseEventArgs, Task>(HandleExportButtonClicked)));
                builder.CloseComponent();
            }

            builder.CloseElement();

            builder.CloseElement();

            if (CustomToolBar is not null)
            {
                builder.OpenElement(62, "div");
                builder.AddAttribute(63, "class", "as-js-grid__custom-toolbar");
                builder.AddContent(64, CustomToolBar);
                builder.CloseElement();
            }

            // Grid host element
            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "id", gridElementId);
            builder.AddAttribute(67, "class", gridCssClass);
            // Binds the grid's custom DOM events, raised on the host element, to re-render
            // handlers. The host element gets no Blazor children, so the JS grid owns everything
            // inside it.
            builder.AddAttribute<EventArgs>(68, "onas_grid_selectionchanged", EventCallback.Factory.Create<EventArgs>(this, new Action(HandleGridSelectionChanged)));
            // The row-count event carries RowCountChangedEventArgs, but the handler only
            // re-renders; the footer reads the count from the grid.
            builder.AddAttribute<RowCountChangedEventArgs>(69, "onas_grid_rowcountchanged", EventCallback.Factory.Create<RowCountChangedEventArgs>(this, new Action<RowCountChangedEventArgs>(HandleGridRowCountChanged)));
            builder.CloseElement();

            // Footer
            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "as-js-grid__footer");
            builder.AddMarkupContent(73, "<div class=\"as-js-grid__footer-left\"></div>");

            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "as-js-grid__footer-right");

            builder.OpenElement(76, "div");
            builder.AddAttribute(77, "class", "as-js-grid__footer-row-count");
            builder.AddContent(78, AppStrings.Commons_VisibleRowCount);
            builder.AddMarkupContent(79, "<span>:</span> ");
            builder.OpenElement(80, "strong");
            // The count is read from the grid on every render and shows 0 before SetupAsync.
            builder.AddContent(81, GetRowCount());
            builder.CloseElement();
            builder.CloseElement();

            int selectedCount = GetSelectedIds().Length;
            // The selected-row counter appears only when at least one row is selected.
            if (selectedCount > 0)
            {
                builder.OpenElement(82, "div");
                builder.AddAttribute(83, "class", "as-js-grid__footer-selected-row-count");
                builder.AddContent(84, AppStrings.Commons_SelectedRowCount);
                builder.AddMarkupContent(85, "<span>:</span> ");
                builder.OpenElement(86, "strong");
                builder.AddContent(87, selectedCount);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();

            builder.CloseElement();

            builder.CloseElement();

            // Settings context menu
            builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(89);
            builder.AddAttribute(90, "Class", "as-js-grid__settings-context-menu");
            // SettingsMenuItems is replaced as a whole by UpdateSettingsMenuItemsAsync, and the
            // new list shows on the next render.
            builder.AddAttribute(91, "Data", SettingsMenuItems);
            builder.AddAttribute(92, "ImageUrlField", "IconImage");
            builder.AddAttribute(93, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(new Func<ContextMenuItemModel, Task>(HandleSettingsContextMenuClicked))));
            // Stores the menu instance so HandleSettingsButtonClicked can call ShowAsync on it.
            builder.AddComponentReferenceCapture(94, value => SettingsContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
            builder.CloseComponent();

            // Export context menu
            builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(96);
            builder.AddAttribute(97, "Class", "as-js-grid__export-context-menu");
            builder.AddAttribute(98, "Data", ExportMenuItems);
            builder.AddAttribute(99, "ImageUrlField", "IconImage");
            builder.AddAttribute(100, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(new Func<ContextMenuItemModel, Task>(HandleExportContextMenuClicked))));
            builder.AddComponentReferenceCapture(101, value => ExportContextMenu = (TelerikContextMenu<ContextMenuItemModel>)value);
            builder.CloseComponent();

            // Dialogs
            builder.OpenComponent<NameEditDialog>(103);
            builder.AddAttribute(104, "PlaceHolder", AppStrings.Placholder_TypeHereTheName);
            builder.AddAttribute(105, "Title", AppStrings.Commons_ConfigurationName);
            // The dialog reference is needed by SaveToNewConfiguration; the column dialog below is
            // used by ShowConfigureColumnsDialog.
            builder.AddComponentReferenceCapture(106, value => NameEditDialog = (NameEditDialog)value);
            builder.CloseComponent();

            builder.OpenComponent<GridColumnsConfiguratorDialog>(108);
            builder.AddComponentReferenceCapture(109, value => GridColumnsConfiguratorDialog = (GridColumnsConfiguratorDialog)value);
            builder.CloseComponent();
        }

        // -- UI Events ------------------------------------------------------------------------------------------------

        private void HandleSimpleSearchInput(string searchText)
        {
            if (searchText.Trim().Length == 0)
            {
                searchText = searchText.Trim();
            }

            // The grid always receives trimmed text, so input of only spaces is sent as an empty
            // filter.
            _jsGridHelper?.Grid?.ApplySimpleFilter(searchText.Trim());
        }

        private void HandleGridSelectionChanged()
        {
            // The new selection is read from the grid, not from the event, and then stored in
            // SelectedIds so the toolbar enablement follows it.
            SelectedIds = GetSelectedIds();
            SelectionChanged?.Invoke();
            StateHasChanged();
        }

        private void HandleGridRowCountChanged(RowCountChangedEventArgs args)
        {
            // A re-render is enough, because the footer calls GetRowCount during rendering.
            StateHasChanged();
        }

        private void HandleCommandButtonClicked(CommandButtonEventArgs e)
        {
            string command = e.Command;
            // Commands other than the four known strings are ignored.
            switch (command)
            {
                case "Add":
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Add));
                    break;
                case "Copy":
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Copy));
                    break;
                case "Edit":
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Edit));
                    break;
                case "Delete":
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Delete));
                    break;
            }
        }

        private async Task HandleSettingsButtonClicked(MouseEventArgs e)
        {
            if (SettingsContextMenu is null) return;
            // Subtracting the pointer's offset inside the clicked element from its viewport
            // position gives that element's corner. For example, ClientX 500 and OffsetX 10 place
            // the menu at x 490, and ClientY 100 and OffsetY 8 give y 116, 24 pixels lower.
            await SettingsContextMenu.ShowAsync(e.ClientX - e.OffsetX, e.ClientY - e.OffsetY + 24);
        }

        private async Task HandleExportButtonClicked(MouseEventArgs e)
        {
            if (ExportContextMenu is null) return;
            await ExportContextMenu.ShowAsync(e.ClientX - e.OffsetX, e.ClientY - e.OffsetY + 24);
        }

        private async Task HandleSettingsContextMenuClicked(ContextMenuItemModel item)
        {
            // CommandType holds the enum value stored as an int when the menu was built, so it is
            // cast back here.
            switch ((GridBaseSettingsMenuItemType)item.CommandType!)
            {
                case GridBaseSettingsMenuItemType.ConfigureColumns:
                    ShowConfigureColumnsDialog();
                    break;

                case GridBaseSettingsMenuItemType.ConfigurationDelete:
                    await DeleteCurrentConfiguration();
                    break;

                case GridBaseSettingsMenuItemType.ConfigurationSave:
                    SaveToCurrentConfiguration();
                    break;

                case GridBaseSettingsMenuItemType.ConfigurationSaveAs:
                    SaveToNewConfiguration();
                    break;

                case GridBaseSettingsMenuItemType.DefaultConfiguration:
                case GridBaseSettingsMenuItemType.CustomConfiguration:

                    // Both entries load a configuration: item.Data is null for the default entry
                    // and holds the configuration id for a custom one.
                    await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
                    {
                        await LoadConfigurationAsync(item);
                    });

                    break;
            }
        }

        private async Task HandleExportContextMenuClicked(ContextMenuItemModel item)
        {
            // Maps menu entries onto export formats; any unmapped entry throws
            // NotImplementedException.
            DataGridExportFormat format = (GridBaseExportMenuItemType)item.CommandType! switch
            {
                GridBaseExportMenuItemType.Csv => DataGridExportFormat.Csv,
                GridBaseExportMenuItemType.ExcelXlsx => DataGridExportFormat.ExcelXlsx,
                GridBaseExportMenuItemType.Pdf => DataGridExportFormat.Pdf,
                GridBaseExportMenuItemType.HtmlPrint => DataGridExportFormat.HtmlPrint,
                _ => throw new NotImplementedException()
            };

            // ExportGridData runs the export on the grid proxy; the awaited completed task adds no
            // waiting.
            ExportGridData(format);
            await Task.CompletedTask;
        }

        // -- Load Configuration ---------------------------------------------------------------------------------------

        private void SetupExportMenuItems()
        {
            // Each item's CommandType is the int value of GridBaseExportMenuItemType that
            // HandleExportContextMenuClicked converts back.
            List<ContextMenuItemModel> menu = new List<ContextMenuItemModel>()
            {
                new() { CommandType = (int)GridBaseExportMenuItemType.Csv, Icon = "csv", Text = "CSV" },
                new() { CommandType = (int)GridBaseExportMenuItemType.ExcelXlsx, Icon = "xls", Text = "Excel" },
                new() { CommandType = (int)GridBaseExportMenuItemType.Pdf, Icon = "pdf", Text = "Pdf" },
                new() { CommandType = (int)GridBaseExportMenuItemType.HtmlPrint, Icon = "print", Text = AppStrings.Commons_Print }
            };

            ExportMenuItems = menu;
        }

        // -- Configuration Actions ------------------------------------------------------------------------------------

        private async void ShowConfigureColumnsDialog()
        {
            TaskCompletionSource taskSource = new();

            // The dialog gets the helper's shared column definitions. The confirm callback then
            // reads their Visible flags, so edits made to those objects reach the grid.
            GridColumnsConfiguratorDialog?.ShowDialog(_jsGridHelper.ColumnDefinitions, async res =>
            {
                if (!res) return;

                Commons.ApplicationStateFacade.ShowSpinner();

                try
                {
                    // Runs with the spinner shown; any exception becomes an error toast plus a log
                    // entry, and the spinner is always hidden.
                    UpdateAndApplyConfigurationAfterEditingColumnsConfiguration();
                    await Task.CompletedTask;
                }
                catch (Exception ex)
                {
                    Commons.ApplicationStateFacade.ShowToastError(AppStrings.Error);
                    Logger.LogError(ex, "Error applying new columns configuration.");
                }
                finally
                {
                    Commons.ApplicationStateFacade.HideSpinner();
                }

                // Completes the task awaited below, once a confirmed edit has been handled.
                taskSource.SetResult();
            });

            await taskSource.Task;
        }

        private async Task DeleteCurrentConfiguration()
        {
            // Null means the default configuration is active, and it cannot be deleted.
            if (!_idSelectedConfiguration.HasValue)
            {
                Commons.ApplicationStateFacade.ShowToastInfo(AppStrings.AsGridBase_CanNotDeleteDefaultConfiguration);
                return;
            }

            // If the selected entity is no longer found, the cached state is reset and the menu
            // rebuilt, so the stale entry disappears.
            var configuration = await CustomConfigurationState.GetEntityAsync(_idSelectedConfiguration.Value, false);
            if (configuration is null)
            {
                await CustomConfigurationState.ResetStateAsync();
                await UpdateSettingsMenuItemsAsync();
                return;
            }

            // Deletion happens only after the user confirms in the global confirm dialog, which
            // shows the configuration's name.
            Commons.GlobalDialogsState.ShowConfirmDelete(new[] { configuration.Name }, async res =>
            {
                if (!res) return;

                await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
                {
                    // The order matters: delete the entity, clear the id so the menu rebuild
                    // checks the default entry, then apply the default layout to the grid.
                    await CustomConfigurationState.DeleteEntityAsync(_idSelectedConfiguration.Value);
                    _idSelectedConfiguration = null;
                    await UpdateSettingsMenuItemsAsync();
                    await ApplyDefaultConfigurationAsync();
                    Commons.ApplicationStateFacade.ShowToastSuccess(AppStrings.Alert_OperationComplete);
                });
            });
        }

        private void SaveToNewConfiguration()
        {
            // Asks for a name; nothing is saved unless the dialog returns Ok.
            NameEditDialog?.Show(string.Empty, AppStrings.Commons_ConfigurationName, true, async (res, value) =>
            {
                if (res != DialogResult.Ok) return;

                // The new entity starts with empty Details, so SaveToCustomConfigurationAsync
                // fills it entirely from the live grid state.
                CustomConfiguration2 newConfiguration = new()
                {
                    ConfigurationType = CustomConfigurationType.UserGridConfiguration,
                    Header = string.Empty,
                    Name = value,
                    IdCompaniesGroup = Commons.AppContext.IdCompaniesGroup,
                    IdDomain = Commons.AppContext.IdDomain,
                    Tag = GridId
                };

                var savedConfiguration = await SaveToCustomConfigurationAsync(newConfiguration);
                // SaveToCustomConfigurationAsync returns the entity from the save call, whose Id
                // becomes the selected configuration so the menu checks it.
                _idSelectedConfiguration = savedConfiguration.Id;
                await UpdateSettingsMenuItemsAsync();
            });
        }

        /// <summary>
        /// Public entry point taking an id; null selects the default. Its flow matches the private
        /// menu-item overload below.
        /// </summary>
        public async Task LoadConfigurationAsync(long? idConfiguration)
        {
            CustomConfiguration2? customConfiguration;

            if (!idConfiguration.HasValue)
            {
                _idSelectedConfiguration = null;
                // Here the default is looked up as a stored entity, not as the parsed
                // GridConfigurationData that SetupAsync uses.
                customConfiguration = await GridConfigurationManager.GetDefaultCustomConfigurationAsync(GridId);
            }
            else
            {
                _idSelectedConfiguration = idConfiguration.Value;
                customConfiguration = await CustomConfigurationState.GetEntityAsync(_idSelectedConfiguration.Value, false);
            }

            // With no stored entity, the grid falls back to ApplyDefaultConfigurationAsync and the
            // menu is rebuilt to show the current selection.
            if (customConfiguration is null)
            {
                await ApplyDefaultConfigurationAsync();
                await UpdateSettingsMenuItemsAsync();
                return;
            }

            // If Details cannot be parsed, the grid layout stays as it is, but the selected id and
            // the menu still change.
            GridConfigurationData? configuration = GridConfigurationData.TryParse(customConfiguration.Details);
            // Passes false for isDefaultConfiguration even when the default entity was loaded.
            if (configuration is not null) await ApplyConfigurationAsync(_jsGridHelper.ColumnDefinitions, configuration, false);
            await UpdateSettingsMenuItemsAsync();
        }

        /// <summary>
        /// Same flow as the public overload, but the id comes from the clicked menu item.
        /// </summary>
        private async Task LoadConfigurationAsync(ContextMenuItemModel item)
        {
            CustomConfiguration2? customConfiguration;

            if (item.Data is null)
            {
                _idSelectedConfiguration = null;
                customConfiguration = await GridConfigurationManager.GetDefaultCustomConfigurationAsync(GridId);
            }
            else
            {
                // Unboxes Data as a long, which matches the configuration.Id stored there by
                // UpdateSettingsMenuItemsAsync.
                _idSelectedConfiguration = (long)item.Data;
                customConfiguration = await CustomConfigurationState.GetEntityAsync(_idSelectedConfiguration.Value, false);
            }

            if (customConfiguration is null)
            {
                await ApplyDefaultConfigurationAsync();
                await UpdateSettingsMenuItemsAsync();
                return;
            }

            GridConfigurationData? configuration = GridConfigurationData.TryParse(customConfiguration.Details);
            if (configuration is not null) await ApplyConfigurationAsync(_jsGridHelper.ColumnDefinitions, configuration, false);
            await UpdateSettingsMenuItemsAsync();
        }

        /// <summary>
        /// Merges the column-dialog changes into a configuration built from the live grid, then
        /// shows and hides grid columns to match the column definitions.
        /// </summary>
        private void UpdateAndApplyConfigurationAfterEditingColumnsConfiguration()
        {
            var configuration = new GridConfigurationData();
            // Starts from the grid's current sorting, grouping and column order rather than from
            // any stored configuration.
            SaveGridSettingsToConfigurationModel(configuration);

            var currentState = configuration.VisibleFields.ToList();
            // New columns are inserted at this index, which leaves index 0 in front of them when
            // the select column is shown.
            int offset = ShowSelectColumn ? 1 : 0;

            // Add new columns to state
            foreach (var colDef in _jsGridHelper.ColumnDefinitions)
            {
                // Each visible definition missing from the state is inserted at the same index, so
                // several new columns end up in reverse order. For example, state [X, A] with
                // offset 1 gains C, giving [X, C, A], and then D, giving [X, D, C, A].
                if (colDef.Visible && !currentState.Any(o => o.FieldName == colDef.Field))
                {
                    currentState.Insert(offset, new GridVisibleField(colDef.Field, colDef.Width));
                }
            }

            // Remove from state unavailable fields (if configuration has changed)
            foreach (var field in currentState.ToArray())
            {
                // Entries whose field no longer exists among the definitions are dropped; entries
                // with a blank field name are always kept.
                if (!string.IsNullOrWhiteSpace(field.FieldName) && !_jsGridHelper.ColumnDefinitions.Any(o => o.Field == field.FieldName))
                {
                    currentState.Remove(field);
                }
            }

            configuration.VisibleFields = currentState;

            // Update column visibility
            var columns = _jsGridHelper.ColumnDefinitions;
            // Visibility comes from the column definitions' Visible flags, not from the merged
            // field list.
            string[] fieldsToShow = columns.Where(o => o.Visible).Select(o => o.Field!).ToArray();
            string[] fieldsToHide = columns.Where(o => !o.Visible).Select(o => o.Field!).ToArray();

            _jsGridHelper?.Grid?.UpdateColumnsVisibility(fieldsToShow, fieldsToHide);
        }

        private async void SaveToCurrentConfiguration()
        {
            // The default configuration can be saved only when CanEditDefaultConfiguration allows
            // it; a selected custom configuration can always be saved.
            if (!CanEditDefaultConfiguration && !_idSelectedConfiguration.HasValue)
            {
                Commons.ApplicationStateFacade.ShowToastInfo(AppStrings.AsGridBase_CanNotEditDefaultConfiguration);
                return;
            }

            CustomConfiguration2? customConfiguration;
            if (_idSelectedConfiguration.HasValue)
            {
                customConfiguration = await CustomConfigurationState.GetEntityAsync(_idSelectedConfiguration.Value, false);
                // If the selected entity has disappeared, the state is reset and the menu rebuilt
                // instead of saving.
                if (customConfiguration is null)
                {
                    await CustomConfigurationState.ResetStateAsync();
                    await UpdateSettingsMenuItemsAsync();
                    return;
                }
            }
            else
            {
                customConfiguration = await GridConfigurationManager.GetDefaultCustomConfigurationAsync(GridId);

                // When no default entity exists yet, a new one is created with an empty Name and
                // the current user's id.
                if (customConfiguration is null)
                {
                    customConfiguration = new CustomConfiguration2
                    {
                        ConfigurationType = CustomConfigurationType.UserGridConfiguration,
                        Header = string.Empty,
                        IdCompaniesGroup = Commons.AppContext.IdCompaniesGroup,
                        IdDomain = Commons.AppContext.IdDomain,
                        IdUser = Commons.AppContext.IdUser,
                        Name = string.Empty,
                        Tag = GridId
                    };
                }
            }

            // Writes the live grid state into the chosen entity, which is then saved.
            await SaveToCustomConfigurationAsync(customConfiguration);
        }

        private async Task<CustomConfiguration2> SaveToCustomConfigurationAsync(CustomConfiguration2 configuration)
        {
            GridConfigurationData configurationData;
            // Existing Details are parsed and updated, so fields that
            // SaveGridSettingsToConfigurationModel does not write are kept; unparsable Details
            // start fresh.
            if (string.IsNullOrWhiteSpace(configuration.Details))
            {
                configurationData = new GridConfigurationData();
            }
            else
            {
                configurationData = GridConfigurationData.TryParse(configuration.Details) ?? new GridConfigurationData();
            }

            SaveGridSettingsToConfigurationModel(configurationData);

            configuration.Details = configurationData.Serialize();
            // Tag is the grid id copied into the data by SaveGridSettingsToConfigurationModel.
            configuration.Tag = configurationData.GridId;

            // The save runs through RunWaitAndCatchAsync with the Processing operation type, and a
            // saved toast follows it.
            await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Replaces the local reference with the entity returned by the save, which carries
                // its Id.
                configuration = await CustomConfigurationState.SaveEntityAsync(configuration);
                Commons.ApplicationStateFacade.ShowToastDataSaved();
            });

            // If the lambda never reaches the assignment above, the object that was passed in is
            // returned.
            return configuration;
        }

        // -- Helper Methods -------------------------------------------------------------------------------------------

        private void SaveGridSettingsToConfigurationModel(GridConfigurationData model)
        {
            // FilterActive comes from the ShowFilters parameter, and GroupActive from the toggle,
            // not from the JS state.
            model.FilterActive = ShowFilters;
            model.GridId = GridId;
            model.GroupActive = AllowGroup;

            // Needs the grid to exist. Sorted fields count as ascending only when their Sorting is
            // exactly "Ascending"; everything else is saved as descending.
            var jsGridState = _jsGridHelper.Grid.GetGridState();

            // Sorting
            model.SortingFields = jsGridState.SortedFields
                .Select(sortedField => new GridSortingField(sortedField.Field!, sortedField.Sorting == "Ascending"))
                .ToArray();

            // Grouping
            model.GroupedFields = jsGridState.GroupedFields;

            // Columns order
            model.VisibleFields = jsGridState.OrderedVisibleFields
                .Select(visibleField => new GridVisibleField(visibleField.Field!, visibleField.Width));
        }

        /// <summary>
        /// Resets every definition, then marks the fields in the configuration as visible, in order
        /// and with their widths.
        /// </summary>
        private static void ApplyGridConfigurationToColumnDefinitions(GridConfigurationData configuration, IEnumerable<GridColumnDefinition> columnDefinitions)
        {
            foreach (GridColumnDefinition colDef in columnDefinitions)
            {
                // Defaults for fields absent from the configuration: hidden, ordered last, and not
                // sorted (-1).
                colDef.Visible = false;
                colDef.ColumnOrder = int.MaxValue;
                colDef.SortOrder = -1;
            }

            int order = -1;
            foreach (var visibleField in configuration.VisibleFields)
            {
                // The order counter advances even for fields that match no definition, so
                // ColumnOrder equals the index in VisibleFields. For example, [A, Missing, B]
                // gives A order 0 and B order 2.
                order++;
                // The field-name match ignores case; the first matching definition wins.
                var colDef = columnDefinitions.Where(o => o.Field!.ToUpperInvariant() == visibleField.FieldName.ToUpperInvariant()).FirstOrDefault();
                if (colDef is null) continue;
                colDef.Visible = true;
                colDef.ColumnOrder = order;
                // The saved width replaces the definition's width, and an empty width then falls
                // back to 100px.
                colDef.Width = visibleField.Width;

                // Width fallback
                if (string.IsNullOrWhiteSpace(colDef.Width)) colDef.Width = "100px";
            }
        }

        /// <summary>
        /// Converts a stored configuration into the state object the JS grid accepts, and also
        /// writes sort order and direction into the matching column definitions.
        /// </summary>
        private JsGridState GridConfigurationDataToJsGridState(GridConfigurationData configuration, IEnumerable<GridColumnDefinition> columnDefinitions)
        {
            var jsGridState = new JsGridState();
            // The group area is shown when grouping was switched on or when any field is grouped.
            jsGridState.ShowGroupArea = configuration.GroupActive || configuration.GroupedFields.Any();

            // Setup sorting settings
            List<SortedField> sortedFields = new();
            int column = -1;

            foreach (GridSortingField sortingField in configuration.SortingFields)
            {
                if (sortingField is null) continue;

                // Counts only non-null sort entries, matched or not. For example, [A, null, B]
                // gives A SortOrder 0 and B SortOrder 1.
                column++;

                // This lookup compares field names exactly, case included.
                var colDef = columnDefinitions.Where(o => o.Field == sortingField.FieldName).FirstOrDefault();
                if (colDef is not null)
                {
                    colDef.SortOrder = column;
                    colDef.SortAscending = sortingField.Ascending;
                }

                // A SortedField is added even when no column definition matched the name.
                var sortedField = new SortedField
                {
                    Field = sortingField.FieldName,
                    Sorting = sortingField.Ascending ? "Ascending" : "Descending"
                };
                sortedFields.Add(sortedField);
            }

            jsGridState.SortedFields = sortedFields.ToArray();

            // Setup grouping settings
            jsGridState.GroupedFields = configuration.GroupedFields;

            // Set column order
            jsGridState.OrderedVisibleFields = configuration.VisibleFields
                .Select(visibleField => new ColumnSettings { Field = visibleField.FieldName, Width = visibleField.Width });

            return jsGridState;
        }

        /// <summary>
        /// Rebuilds the settings menu. The default entry is checked when no custom configuration is
        /// selected; otherwise the entry whose id matches is checked.
        /// </summary>
        private async Task UpdateSettingsMenuItemsAsync()
        {
            List<ContextMenuItemModel> menu = new List<ContextMenuItemModel>
            {
                new() { CommandType = (int)GridBaseSettingsMenuItemType.ConfigureColumns, Icon = "columns", Text = AppStrings.Grid_ColumnSelection },
                ContextMenuItemModel.CreateSeparator(),
                new() { CommandType = (int)GridBaseSettingsMenuItemType.ConfigurationSave, Icon = "save", Text = AppStrings.Grid_SaveConfiguration },
                new() { CommandType = (int)GridBaseSettingsMenuItemType.ConfigurationSaveAs, Icon = "save", Text = AppStrings.Grid_SaveConfigurationAs },
                new() { CommandType = (int)GridBaseSettingsMenuItemType.ConfigurationDelete, Icon = "trash", Text = AppStrings.Grid_DeleteConfiguration },
                ContextMenuItemModel.CreateSeparator(),
                new() { CommandType = (int)GridBaseSettingsMenuItemType.DefaultConfiguration, Text = AppStrings.Grid_DefaultConfiguration, Icon = _idSelectedConfiguration.HasValue ? string.Empty : "check" }
            };

            // Fetched on every rebuild, so the list reflects saves and deletes made just before.
            var configurations = await GridConfigurationManager.GetGridCustomConfigurationsAsync(GridId);

            foreach (var configuration in configurations.OrderBy(o => o.Name))
            {
                // Unnamed configurations are skipped, so a default saved by
                // SaveToCurrentConfiguration with an empty Name never shows up as a custom entry.
                if (string.IsNullOrWhiteSpace(configuration.Name)) continue;

                // Data holds the id that LoadConfigurationAsync reads back from the clicked item.
                ContextMenuItemModel configurationItem = new()
                {
                    Data = configuration.Id,
                    CommandType = (int)GridBaseSettingsMenuItemType.CustomConfiguration,
                    Text = configuration.Name,
                    Icon = string.Empty
                };

                if (_idSelectedConfiguration.HasValue && _idSelectedConfiguration.Value == configuration.Id)
                {
                    configurationItem.Icon = "check";
                }

                menu.Add(configurationItem);
            }

            // Replacing the list lets the next render pass the new items to the settings menu.
            SettingsMenuItems = menu;
        }

        // -- Public Methods -------------------------------------------------------------------------------------------

        public void ClearDataSource()
        {
            _jsGridHelper?.Grid?.ClearDataSource();
        }

        public long[] GetSelectedIds()
        {
            var ret = _jsGridHelper?.Grid?.GetSelectedIds();
            // Before SetupAsync the proxy is absent and an empty array is returned.
            return ret ?? Array.Empty<long>();
        }

        public void SetSelectedIds(IEnumerable<long> ids)
        {
            _jsGridHelper?.Grid?.SetSelectedIds(ids.ToArray());
        }

        public int GetRowCount()
        {
            var ret = _jsGridHelper?.Grid?.GetRowCount();
            return ret ?? 0;
        }

        /// <summary>
        /// Single throws when no row or more than one row is selected, so callers should check
        /// HasSingleSelection first.
        /// </summary>
        public long GetSingleSelectedId()
        {
            return GetSelectedIds().Single();
        }

        /// <summary>
        /// Must be called by the owner once the host element is in the DOM. It builds the helper,
        /// attaches the optional column callback, applies the default configuration and renders the
        /// grid.
        /// </summary>
        public async Task SetupAsync(ITableDescriptor metadata, ColumnFromFieldCreatedDelegate? columnFromFieldCreatedCallback = null, JsGridSetupOptions? setupOptions = null)
        {
            // Istantiate JS grid
            JsGridSettings gridSettings = new(GridId, "as-grid-" + GridId, metadata);
            // The element id passed to the helper matches the id that BuildRenderTree gives the
            // host element.
            _jsGridHelper = JsInteropObjectsFactory.CreateGridHelper<TItem>(gridSettings);

            // Attach Grid Columns from Field Created callback
            if (columnFromFieldCreatedCallback is not null)
            {
                _columnFromFieldCreatedCallback = columnFromFieldCreatedCallback;
                // Subscribed only when a callback is given; the stored field lets Destroy remove
                // it later.
                _jsGridHelper.GridBaseHelper.ColumnFromFieldCreated += _columnFromFieldCreatedCallback;
            }

            // Load default configuration
            GridConfigurationData? defaultConfiguration = await GridConfigurationManager.GetDefaultGridConfigurationAsync(GridId);
            // With no default configuration, a null state is passed and the helper uses its own
            // initial layout.
            JsGridState? defaultGridState = null;
            if (defaultConfiguration is not null)
            {
                defaultGridState = GridConfigurationDataToJsGridState(defaultConfiguration, _jsGridHelper.ColumnDefinitions);
                // The group toggle starts in the state the default configuration implies.
                AllowGroup = defaultGridState.ShowGroupArea; // Extract grouping active information
            }

            // Setup grid and render everything
            JsGridGlobalSettings jsGridGlobalSettings = new()
            {
                DisableColumnFilter = !ShowFilters,
                SingleSelection = SingleSelection,
                EnablePaging = setupOptions?.EnablePaging ?? false
            };

            await _jsGridHelper.CreateAndRenderAsync(defaultGridState, jsGridGlobalSettings);
            // Set only after CreateAndRenderAsync finishes, so it does not report a half-created
            // grid.
            JsGridCreated = true;
        }

        /// <summary>
        /// Applies the stored default configuration, or the helper's DefaultConfiguration when none
        /// is stored. Null column definitions mean the helper's own.
        /// </summary>
        public async Task ApplyDefaultConfigurationAsync(IEnumerable<GridColumnDefinition>? columnDefinitions = null)
        {

            await Commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                GridConfigurationData? configuration = await GridConfigurationManager.GetDefaultGridConfigurationAsync(GridId);

                // Fallback on last known default configuration
                configuration ??= _jsGridHelper?.DefaultConfiguration;
                // When neither source has a configuration, the grid is left unchanged.
                if (configuration is null) return;

                if (columnDefinitions is null)
                {
                    columnDefinitions = _jsGridHelper.ColumnDefinitions;
                }

                // Passes true so that the BeforeApplyGridState handler knows a default is being
                // applied.
                await ApplyConfigurationAsync(columnDefinitions, configuration, true);
            });
        }

        /// <summary>
        /// Each format triggers one export call on the grid proxy; without a grid, nothing happens.
        /// </summary>
        public async void ExportGridData(DataGridExportFormat format)
        {
            switch (format)
            {
                case DataGridExportFormat.ExcelXlsx:
                    _jsGridHelper?.Grid?.ExportExcel();
                    break;
                case DataGridExportFormat.Pdf:
                    _jsGridHelper?.Grid?.ExportPdf();
                    break;
                case DataGridExportFormat.Csv:
                    if (_jsGridHelper is null || _jsGridHelper.Grid is null) break;
                    _jsGridHelper.Grid.ExportCsv();
                    break;
                case DataGridExportFormat.HtmlPrint:
                    if (_jsGridHelper is null || _jsGridHelper.Grid is null) break;
                    _jsGridHelper.Grid.Print();
                    break;
            }
            await Task.CompletedTask;
        }

        /// <param name="isDefaultConfiguration">Can be used to avoid saving changes to default configuration</param>
        public async Task ApplyConfigurationAsync(IEnumerable<GridColumnDefinition> columnDefinitions, GridConfigurationData configuration, bool isDefaultConfiguration)
        {
            // A null configuration leaves the grid and the component unchanged.
            if (configuration is null) return;

            // GridId comes from the configuration, so later saves and default lookups use that id.
            GridId = configuration.GridId;
            // Sets the toggle from the stored flag first; it is set again below from the final
            // state.
            AllowGroup = configuration.GroupActive;

            // This order is required. ApplyGridConfigurationToColumnDefinitions resets every
            // SortOrder to -1, and the state conversion then writes the sort positions; swapped,
            // the sort positions would be wiped.
            ApplyGridConfigurationToColumnDefinitions(configuration, columnDefinitions);
            var jsGridState = GridConfigurationDataToJsGridState(configuration, columnDefinitions);

            // The handler may change jsGridState before it is applied.
            BeforeApplyGridState?.Invoke(new BeforeApplyGridStateArgs(jsGridState, isDefaultConfiguration));

            // Re-reads ShowGroupArea, which is true when grouping is on or any field is grouped,
            // possibly as changed by the handler.
            AllowGroup = jsGridState.ShowGroupArea;

            await _jsGridHelper.Grid.ApplyGridStateAsync(jsGridState);
            // Re-renders so the group toggle and the footer counts match the new state.
            StateHasChanged();
        }

        public async Task UpdateGridSettingsAsync(JsGridCustomSettings customSettings)
        {
            // Does nothing when the grid does not exist yet.
            if (_jsGridHelper?.Grid is null) return;
            await _jsGridHelper.Grid.UpdateGridSettingsAsync(customSettings);
        }

        public void SetDataSource(object[] dataItems, bool preserveSelection = false)
        {
            // With preserveSelection set, the grid is asked to keep the current selection across
            // the reload.
            _jsGridHelper?.Grid?.SetDataSource(dataItems, preserveSelection);
        }

        public void SetJsonDataSource(string data)
        {
            _jsGridHelper?.Grid?.SetJsonDataSource(data);
        }

        public IEnumerable<GridColumnDefinition> GetColumnDefinitions()
        {
            var res = _jsGridHelper?.ColumnDefinitions;
            // Returns an empty sequence before SetupAsync, instead of null.
            return res ?? Enumerable.Empty<GridColumnDefinition>();
        }

        public void UpdateColumnsVisibility(string[] fieldsToShow, string[] fieldsToHide)
        {
            _jsGridHelper?.Grid?.UpdateColumnsVisibility(fieldsToShow, fieldsToHide);
        }

        public void Destroy()
        {
            // Unsubscribes the exact delegate that SetupAsync attached, then forgets it so a
            // second Destroy skips this step.
            if (_jsGridHelper is not null && _columnFromFieldCreatedCallback is not null)
            {
                _jsGridHelper.GridBaseHelper.ColumnFromFieldCreated -= _columnFromFieldCreatedCallback;
                _columnFromFieldCreatedCallback = null;
            }

            // Tears down the JS grid. The helper reference is kept, so later calls still go
            // through it.
            _jsGridHelper?.DestroyGridIstance();
            JsGridCreated = false;
        }

        public void Dispose()
        {
            // Disposal and Destroy share one path, so removing the component cleans up the JS grid
            // as well.
            Destroy();
        }


        public void DeleteSelectedRows()
        {
            // Acts on the JS grid's own selection; SelectedIds updates only if the grid raises its
            // selection event.
            _jsGridHelper?.Grid?.DeleteSelectedRows();
        }
    }
}
