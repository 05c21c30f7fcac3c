namespace Zenrinia.Spa.Views.Bases.Grid {
    using System;
    using System.Threading.Tasks;
    using Microsoft.Extensions.Logging;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using System.Collections.ObjectModel;
    using Zenrinia.Spa.State;
    using Blazored.FluentValidation;
    using Telerik.Blazor.Components;
    using Zenrinia.Spa.State.Application;
    using Zenrinia.Spa.Model.Commons;
    using Gallerio.Zenrinia.DomainModel.Application;
    using Zenrinia.Spa.Resources;
    using Telerik.Blazor;
    using Zenrinia.Spa.Views.Components.Dialogs;
    using System.Collections.Generic;
    using System.Linq;
    using Gallerio.Zenrinia.Metadata;
    using Telerik.DataSource;
    using Telerik.DataSource.Extensions;
    using Microsoft.AspNetCore.Components.Web;
    using Gallerio.Zenrinia.Data.Application.DataGridExport;
    using Zenrinia.Spa.Services.Application;
    using Zenrinia.Spa.Helpers;
    using Zenrinia.Spa.Model.Application.DataGrid;
    using Zenrinia.Commons.Util;
    using DomainModelScope = Gallerio.Zenrinia.DomainModel;

    /// <summary>
    /// Base class per le griglie che mostrano dati che provengono da entità.
    /// </summary>
    public class AsGridBase<T> : ComponentBase {

        /// <summary>
        /// Drives BuildGridColumns, which emits one GridColumn per entry in list order after the
        /// checkbox column. ApplyDefaultConfigurationAsync and ApplyConfigurationAsync replace the
        /// list, and the configurator dialog and the exporter receive it directly.
        /// </summary>
        private List<GridColumnDefinition> ColumnDefinitions { get; set; } = new List<GridColumnDefinition>();

        /// <summary>
        /// Identificativo della griglia.
        /// </summary>
        [Parameter] public string GridId { get; set; } = string.Empty;

        /// <summary>
        /// Titolo della griglia
        /// </summary>
        [Parameter] public string GridTitle { get; set; } = string.Empty;

        /// <summary>
        /// Invoked by HandleSelectionChanged only after SelectedItems has been updated, so the
        /// owner sees the same sequence the toolbar uses for its enabled states.
        /// </summary>
        [Parameter] public Action<IEnumerable<T>>? SelectedItemsChanged { get; set; }

        [Parameter] public Action<CustomTotalComputationArgs>? CustomTotalComputation { get; set; }

        /// <summary>
        /// Awaited once, on the first render only. By then the Grid, menu and dialog references
        /// have been captured, so the owner can safely call InitGridAsync or other state methods
        /// from it.
        /// </summary>
        [Parameter] public Func<Task>? FirstRendered { get; set; }

        /// <summary>
        /// Raised only after a stored configuration chosen from the settings menu has been loaded;
        /// it is not raised when loading falls back to the default layout because the entity was
        /// not found.
        /// </summary>
        [Parameter] public Action? ConfigurationLoaded { get; set; }

        /// <summary>
        /// Bound as the grid's Data; ExportGridData reads it again and applies the grid's current
        /// filters and sorts to it.
        /// </summary>
        [Parameter] public ObservableCollection<T> DataItems { get; set; } = new ObservableCollection<T>();

        /// <summary>
        /// Written by HandleSelectionChanged; the toolbar enables Delete when it has any item, and
        /// Copy and Edit only when it has exactly one.
        /// </summary>
        [Parameter] public IEnumerable<T> SelectedItems { get; set; } = Array.Empty<T>();

        /// <summary>
        /// Mostra/nasconye il comando per la creazione di un nuovo elemento.
        /// </summary>
        [Parameter] public bool ShowNewRowCommand { get; set; } = true;

        /// <summary>
        /// Title of the Add toolbar button, which is always enabled when shown.
        /// </summary>
        [Parameter] public string NewRowCommandLabel { get; set; } = AppStrings.Commons_NewRow;

        /// <summary>
        /// Mostra/nasconde il comando per l'eliminazione di un elemento.
        /// </summary>
        [Parameter] public bool ShowDeleteCommand { get; set; } = true;

        /// <summary>
        /// Mostra/nasconde il comando per la modifica di un elemento.
        /// </summary>
        [Parameter] public bool ShowEditRowCommand { get; set; } = true;

        /// <summary>
        /// Hides the Add, Delete, Copy and Edit buttons as a group, overriding their individual
        /// Show flags; the custom actions container is still rendered.
        /// </summary>
        [Parameter] public bool HideEditingToolBar { get; set; } = false;

        /// <summary>
        /// Mostra/nasconde il comando per attivare i filtri.
        /// </summary>
        [Parameter] public bool ShowFilterCommand { get; set; } = true;

        /// <summary>
        /// Mostra/nasconde il bottone di per la gestione della configurazione.
        /// </summary>
        [Parameter] public bool ShowSettingsCommand { get; set; } = true;

        /// <summary>
        /// Mostra/nasconde il bottone per il raggruppamenbto
        /// </summary>
        [Parameter] public bool ShowGroupCommand { get; set; } = true;

        /// <summary>
        /// Mostra/nasconde il bottone per l'export
        /// </summary>
        [Parameter] public bool ShowExportCommand { get; set; } = true;

        /// <summary>
        /// Mostra/nasconde il bottone di copia.
        /// </summary>
        [Parameter] public bool ShowDuplicateRowCommand { get; set; } = true;

        /// <summary>
        /// Receives the toolbar command type with a null second argument; the component does
        /// nothing else with the click, so the owner must read SelectedItems itself.
        /// </summary>
        [Parameter] public Action<GridBaseCommandArgs>? CommandButtonClicked { get; set; }

        /// <summary>
        /// Controls the checkbox column's visibility and also the one-position shift that
        /// ApplyConfigurationAsync and
        /// UpdateAndApplyConfigurationAfterEditingColumnsConfigurationAsync apply to column
        /// indexes.
        /// </summary>
        [Parameter] public bool ShowSelectColumn { get; set; } = true;

        /// <summary>
        /// When false, Save is refused while the default (unnamed) configuration is selected; Save
        /// As stays available.
        /// </summary>
        [Parameter] public bool CanEditDefaultConfiguration { get; set; } = true;

        /// <summary>
        /// When true, GetToolbarTemplate returns null and the grid gets no toolbar at all.
        /// </summary>
        [Parameter] public bool HideToolbar { get; set; }

        /// <summary>
        /// Rendered inside the left toolbar area, after the editing buttons.
        /// </summary>
        [Parameter] public RenderFragment? CustomToolBarActions { get; set; }

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so it is null before the first render
        /// and any GetState or SetState call made earlier fails.
        /// </summary>
        private TelerikGrid<T> Grid { get; set; } = default(TelerikGrid<T>)!;

        /// <summary>
        /// Derived from ShowFilterCommand on every render; the same flag is what gets saved as
        /// FilterActive.
        /// </summary>
        private GridFilterMode FilterMode {
            get {
                if(this.ShowFilterCommand) {
                    return GridFilterMode.FilterMenu;
                }
                return GridFilterMode.None;
            }
        }

        /// <summary>
        /// Toggled by the group toolbar button and restored from GroupActive when a configuration
        /// is applied; it feeds the grid's Groupable attribute.
        /// </summary>
        private bool AllowGroup { get; set; }

        /// <summary>
        /// Shown programmatically at the settings button's position by HandleSettingsButtonClicked.
        /// </summary>
        private TelerikContextMenu<ContextMenuItemModel> SettingsContextMenu { get; set; } = default(TelerikContextMenu<ContextMenuItemModel>)!;

        /// <summary>
        /// Shown programmatically at the export button's position by HandleExportButtonClicked.
        /// </summary>
        private TelerikContextMenu<ContextMenuItemModel> ExportContextMenu { get; set; } = default(TelerikContextMenu<ContextMenuItemModel>)!;

        /// <summary>
        /// Rebuilt by UpdateSettingsMenuItemsAsync whenever the selected configuration or the set
        /// of stored configurations changes.
        /// </summary>
        private IEnumerable<ContextMenuItemModel> SettingsMenuItems { get; set; } = default(IEnumerable<ContextMenuItemModel>)!;

        /// <summary>
        /// Fixed CSV and Excel entries, assigned once in OnInitialized.
        /// </summary>
        private IEnumerable<ContextMenuItemModel> ExportMenuItems { get; set; } = default(IEnumerable<ContextMenuItemModel>)!;

        /// <summary>
        /// Used by SaveToNewConfiguration to ask for the name of a new configuration.
        /// </summary>
        private NameEditDialog NameEditDialog { get; set; } = default(NameEditDialog)!;

        /// <summary>
        /// Configuratore delle colonne della griglia.
        /// </summary>
        private GridColumnsConfiguratorDialog GridColumnsConfiguratorDialog { get; set; } = default(GridColumnsConfiguratorDialog)!;

        /// <summary>
        /// Null means the default, unnamed configuration is active; otherwise it holds the Id of
        /// the named configuration picked from the settings menu or created with Save As.
        /// </summary>
        public long? IdSelectedConfiguration {
            get {
                return this._idSelectedConfiguration;
            }
        }

        /// <summary>
        /// Builds column definitions from table metadata when no stored layout is available.
        /// </summary>
        public GridBaseHelper GridHelper { get; } = new GridBaseHelper();

        [Inject] private ILogger<AsGridBase<T>> Logger { get; set; } = default!;

        [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;

        /// <summary>
        /// Holds the CustomConfiguration2 entities that GetGridCustomConfigurationsAsync filters by
        /// type and by GridId.
        /// </summary>
        [Inject] private CustomConfigurationsSharedStateService CustomConfigurationState { get; set; } = default!;

        [Inject] private IApplicationContextProvider ApplicationContextProvider { get; set; } = default!;

        [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; } = default!;

        [Inject] private IDataGridExportService DataGridExportService { get; set; } = default!;

        /// <summary>
        /// Backing field for IdSelectedConfiguration; it decides the check marks in the settings
        /// menu, whether Delete is refused, and which entity Save overwrites.
        /// </summary>
        private long? _idSelectedConfiguration;

        /// <summary>
        /// Set by InitGridAsync; while it is null, ApplyDefaultConfigurationAsync cannot build
        /// columns from metadata and only uses the definitions it already has.
        /// </summary>
        private ITableDescriptor? _tableDescriptor;

        /// <summary>
        /// Produces a group header such as "City: Rome" from a column titled City and a group value
        /// of Rome.
        /// </summary>
        public string GetCurrentGroupHeader(GridColumnDefinition colDef, GridGroupHeaderTemplateContext context) {
            return $"{colDef.Title}: {context.Value}";
        }

        /// <summary>
        /// Export entries are fixed and set synchronously so they exist before the first render.
        /// </summary>
        protected override void OnInitialized() {
            this.SetupExportMenuItems();
        }

        /// <summary>
        /// The settings menu depends on the stored configurations, which are read asynchronously.
        /// </summary>
        protected override async Task OnInitializedAsync() {
            await this.UpdateSettingsMenuItemsAsync();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender) {
            if(firstRender) {
                // Both a missing callback and a callback that returns null are skipped without
                // awaiting.
                Task? firstRenderedTask = this.FirstRendered?.Invoke();
                if(firstRenderedTask != null) {
                    await firstRenderedTask;
                }
            }
        }

        #region Layout

        /// <summary>
        /// Sequence numbers passed to the builder are constants that Blazor uses to match frames
        /// between renders, so each must stay unique and unchanged across renders. The grid pages
        /// at 50 rows, allows multiple selection and multi-column sorting, and is followed by the
        /// two context menus and the two dialogs as siblings.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenComponent<TelerikGrid<T>>(0);
            builder.AddAttribute(1, "Data", (IEnumerable<T>) this.DataItems);
            builder.AddAttribute(2, "FilterMode", this.FilterMode);
            // The toolbar template is rebuilt on each render, which is how the Delete, Copy and
            // Edit enabled states follow the current SelectedItems.
            builder.AddAttribute(3, "GridToolBar", this.GetToolbarTemplate());
            builder.AddAttribute(4, "Groupable", this.AllowGroup);
            builder.AddAttribute(5, "Pageable", true);
            builder.AddAttribute(6, "PageSize", 50);
            builder.AddAttribute(7, "Reorderable", true);
            builder.AddAttribute(8, "Resizable", true);
            // Selection changes from the grid are routed to HandleSelectionChanged, which stores
            // them and forwards them to the owner.
            builder.AddAttribute(9, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<T>>(this, EventHelper.AsNonRendering<IEnumerable<T>>(new Action<IEnumerable<T>>(this.HandleSelectionChanged))));
            builder.AddAttribute(10, "SelectionMode", GridSelectionMode.Multiple);
            builder.AddAttribute(11, "Sortable", true);
            builder.AddAttribute(12, "SortMode", SortMode.Multiple);
            builder.AddAttribute(13, "Width", "100%");
            // The column fragment is regenerated from ColumnDefinitions every time the grid
            // renders.
            builder.AddAttribute(14, "GridColumns", new RenderFragment(this.BuildGridColumns));
            // Captures the grid instance that every GetState and SetState call in this class
            // relies on.
            builder.AddComponentReferenceCapture(62, value => this.Grid = (TelerikGrid<T>) value);
            builder.CloseComponent();

            // The context menus are not attached to any target; they only appear when ShowAsync is
            // called from the toolbar button handlers.
            builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(64);
            builder.AddAttribute(65, "Data", this.SettingsMenuItems);
            builder.AddAttribute(66, "ImageUrlField", "IconImage");
            builder.AddAttribute(67, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(new Func<ContextMenuItemModel, Task>(this.HandleSettingsContextMenuClicked))));
            builder.AddComponentReferenceCapture(68, value => this.SettingsContextMenu = (TelerikContextMenu<ContextMenuItemModel>) value);
            builder.CloseComponent();

            builder.OpenComponent<TelerikContextMenu<ContextMenuItemModel>>(70);
            builder.AddAttribute(71, "Data", this.ExportMenuItems);
            builder.AddAttribute(72, "ImageUrlField", "IconImage");
            builder.AddAttribute(73, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(new Func<ContextMenuItemModel, Task>(this.HandleExportContextMenuClicked))));
            builder.AddComponentReferenceCapture(74, value => this.ExportContextMenu = (TelerikContextMenu<ContextMenuItemModel>) value);
            builder.CloseComponent();

            // Single name dialog reused by Save As; its title and placeholder are fixed here.
            builder.OpenComponent<NameEditDialog>(76);
            builder.AddAttribute(77, "PlaceHolder", AppStrings.Placholder_TypeHereTheName);
            builder.AddAttribute(78, "Title", AppStrings.Commons_ConfigurationName);
            builder.AddComponentReferenceCapture(79, value => this.NameEditDialog = (NameEditDialog) value);
            builder.CloseComponent();

            // Receives the live ColumnDefinitions list when ShowConfigureColumnsDialog opens it.
            builder.OpenComponent<GridColumnsConfiguratorDialog>(81);
            builder.AddComponentReferenceCapture(82, value => this.GridColumnsConfiguratorDialog = (GridColumnsConfiguratorDialog) value);
            builder.CloseComponent();
        }

        /// <summary>
        /// Restituisce il template della toolbar della griglia.
        /// </summary>
        /// <returns></returns>
        public RenderFragment? GetToolbarTemplate() {
            // Returning null removes the toolbar entirely, including the custom actions and the
            // settings and export buttons.
            if(this.HideToolbar) {
                return null;
            }
            // Layout is an outer div holding a left div with the editing buttons and the custom
            // actions, and a right div with the group toggle, settings and export buttons.
            return builder => {
                builder.OpenElement(83, "div");
                builder.AddAttribute(84, "class", "as-grid-base__grid-toolbar");

                builder.OpenElement(85, "div");
                builder.AddAttribute(86, "class", "as-grid-base__grid-toolbar-left");
                if(!this.HideEditingToolBar) {
                    if(this.ShowNewRowCommand) {
                        builder.OpenComponent<GridCommandButton>(87);
                        builder.AddAttribute(88, "Command", "Add");
                        builder.AddAttribute(89, "Icon", "add");
                        builder.AddAttribute(90, "Title", this.NewRowCommandLabel);
                        builder.AddAttribute(91, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, new Action<GridCommandEventArgs>(this.HandleAddButtonClicked)));
                        builder.CloseComponent();
                    }
                    if(this.ShowDeleteCommand) {
                        builder.OpenComponent<GridCommandButton>(92);
                        builder.AddAttribute(93, "Class", "as-color-danger-hover");
                        builder.AddAttribute(94, "Command", "Delete");
                        // Delete is enabled as soon as at least one row is selected.
                        builder.AddAttribute(95, "Enabled", this.SelectedItems.Any());
                        builder.AddAttribute(96, "Icon", "delete");
                        builder.AddAttribute(97, "Title", AppStrings.Commons_Delete);
                        builder.AddAttribute(98, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, new Action<GridCommandEventArgs>(this.HandleDeleteButtonClicked)));
                        builder.CloseComponent();
                    }
                    if(this.ShowDuplicateRowCommand) {
                        builder.OpenComponent<GridCommandButton>(99);
                        builder.AddAttribute(100, "Command", "Copy");
                        // Copy and Edit both need exactly one selected row; Count enumerates
                        // SelectedItems on each render.
                        builder.AddAttribute(101, "Enabled", this.SelectedItems.Count() == 1);
                        builder.AddAttribute(102, "Icon", "copy");
                        builder.AddAttribute(103, "Title", AppStrings.Commons_Duplicate);
                        builder.AddAttribute(104, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, new Action<GridCommandEventArgs>(this.HandleCopyButtonClicked)));
                        builder.CloseComponent();
                    }
                    if(this.ShowEditRowCommand) {
                        builder.OpenComponent<GridCommandButton>(105);
                        builder.AddAttribute(106, "Command", "Edit");
                        builder.AddAttribute(107, "Enabled", this.SelectedItems.Count() == 1);
                        builder.AddAttribute(108, "Icon", "edit");
                        builder.AddAttribute(109, "Title", AppStrings.Commons_Edit);
                        builder.AddAttribute(110, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, new Action<GridCommandEventArgs>(this.HandleEditButtonClicked)));
                        builder.CloseComponent();
                    }
                }
                // The custom actions container is nested inside the left div; the first of the two
                // closing calls below closes it and the second closes the left div.
                builder.OpenElement(111, "div");
                builder.AddAttribute(112, "class", "as-grid-base__custom-toolbar-actions-left");
                if(this.CustomToolBarActions != null) {
                    builder.AddContent(113, this.CustomToolBarActions);
                }
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(115, "div");
                builder.AddAttribute(116, "class", "as-grid-base__grid-toolbar-right");
                if(this.ShowGroupCommand) {
                    builder.OpenComponent<TelerikToggleButton>(117);
                    builder.AddAttribute(118, "Icon", "group");
                    builder.AddAttribute(119, "Class", "as-icon-button");
                    builder.AddAttribute(120, "Title", AppStrings.Commons_Grouping);
                    builder.AddAttribute(121, "Selected", this.AllowGroup);
                    // Updating AllowGroup through the EventCallback triggers a re-render, which
                    // passes the new value to the grid's Groupable attribute.
                    builder.AddAttribute(122, "SelectedChanged", EventCallback.Factory.Create<bool>(this, (bool value) => this.AllowGroup = value));
                    builder.CloseComponent();
                }
                if(this.ShowSettingsCommand) {
                    builder.OpenComponent<TelerikButton>(123);
                    builder.AddAttribute(124, "Icon", "settings");
                    builder.AddAttribute(125, "Class", "as-icon-button");
                    // The button title is a fixed literal rather than a resource string.
                    builder.AddAttribute(126, "Title", "Configurazione");
                    // The click event carries the pointer position that
                    // HandleSettingsButtonClicked uses to place the menu.
                    builder.AddAttribute(127, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, EventHelper.AsNonRendering<MouseEventArgs>(new Func<MouseEventArgs, Task>(this.HandleSettingsButtonClicked))));
                    builder.CloseComponent();
                }
                if(this.ShowExportCommand) {
                    builder.OpenComponent<TelerikButton>(128);
                    builder.AddAttribute(129, "Icon", "export");
                    builder.AddAttribute(130, "Class", "as-icon-button");
                    builder.AddAttribute(131, "Title", AppStrings.Commons_Export);
                    builder.AddAttribute(132, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, EventHelper.AsNonRendering<MouseEventArgs>(new Func<MouseEventArgs, Task>(this.HandleExportButtonClicked))));
                    builder.CloseComponent();
                }
                builder.CloseElement();

                builder.CloseElement();
            };
        }

        /// <summary>
        /// Costruisce le colonne della griglia a partire dalle definizioni delle colonne.
        /// </summary>
        /// <param name="builder"></param>
        private void BuildGridColumns(RenderTreeBuilder builder) {
            // The checkbox column is always emitted first with key 0, and ShowSelectColumn only
            // changes its visibility, so when it is shown it is the column that
            // ApplyConfigurationAsync treats as position 0.
            builder.OpenComponent<GridCheckboxColumn>(15);
            builder.AddAttribute(16, "Reorderable", false);
            builder.AddAttribute(17, "Resizable", false);
            builder.AddAttribute(18, "SelectAll", true);
            builder.AddAttribute(19, "SelectAllMode", GridSelectAllMode.All);
            builder.AddAttribute(20, "Visible", (bool?) this.ShowSelectColumn);
            builder.AddAttribute(21, "Width", "50px");
            builder.SetKey(0);
            builder.CloseComponent();

            // Keys for data columns start at 1 for the first definition, so they never collide
            // with the checkbox column's key 0; a key follows a definition's position in the list,
            // not its field.
            int columnKey = 0;
            foreach(GridColumnDefinition colDef in this.ColumnDefinitions) {
                columnKey++;
                string width = colDef.Width;
                // Any alignment other than center, left or right becomes null, which leaves the
                // grid's default alignment.
                ColumnTextAlign? textAlign = colDef.ColumnAlign switch {
                    GridColumnAlign.Center => ColumnTextAlign.Center,
                    GridColumnAlign.Left => ColumnTextAlign.Left,
                    GridColumnAlign.Right => ColumnTextAlign.Right,
                    _ => null
                };
                // Boolean columns get a text template showing the yes or no label, and unlike the
                // other branches they set no FieldType, Filterable or filter menu attributes.
                if(colDef.FieldDataType == FieldDataType.Boolean) {
                    // Each template captures its own loop variable, so every boolean column reads
                    // its own field from the row passed as context.
                    RenderFragment<object> booleanTemplate = context => contentBuilder => {
                        contentBuilder.AddContent(33, GetBooleanValueLabel(context, colDef.Field));
                    };
                    builder.OpenComponent<GridColumn>(22);
                    builder.AddAttribute(23, "DisplayFormat", colDef.DisplayFormat);
                    builder.AddAttribute(24, "Field", colDef.Field);
                    builder.AddAttribute(25, "Groupable", colDef.CanGroup);
                    builder.AddAttribute(26, "Resizable", colDef.CanResize);
                    builder.AddAttribute(27, "Sortable", colDef.CanSort);
                    builder.AddAttribute(28, "TextAlign", textAlign);
                    builder.AddAttribute(29, "Title", colDef.Title);
                    builder.AddAttribute(30, "Visible", (bool?) colDef.Visible);
                    builder.AddAttribute(31, "Width", width);
                    builder.AddAttribute(32, "Template", booleanTemplate);
                    builder.SetKey(columnKey);
                    builder.CloseComponent();
                } else {
                    // Enum and String columns get a checkbox-list filter menu; every other type
                    // keeps the grid's default filter menu.
                    FilterMenuType? filterMenuType = null;
                    if(colDef.FieldDataType == FieldDataType.Enum || colDef.FieldDataType == FieldDataType.String) {
                        filterMenuType = FilterMenuType.CheckBoxList;
                    }
                    GridFilterEditorType? filterEditorType = null;
                    // DateTime and DateTimeOffset columns use a date-time picker as filter editor.
                    if(colDef.FieldDataType == FieldDataType.DateTime || colDef.FieldDataType == FieldDataType.DateTimeOffset) {
                        filterEditorType = GridFilterEditorType.DateTimePicker;
                    }
                    // Without a ContentGenerator the column is bound directly to its field and
                    // formatted with DisplayFormat.
                    if(colDef.ContentGenerator == null) {
                        builder.OpenComponent<GridColumn>(34);
                        builder.AddAttribute(35, "DisplayFormat", colDef.DisplayFormat);
                        builder.AddAttribute(36, "Field", colDef.Field);
                        builder.AddAttribute(37, "FieldType", colDef.GetFieldType());
                        builder.AddAttribute(38, "Filterable", colDef.CanFilter);
                        builder.AddAttribute(39, "FilterMenuType", filterMenuType);
                        builder.AddAttribute(40, "FilterEditorType", filterEditorType);
                        builder.AddAttribute(41, "Groupable", colDef.CanGroup);
                        builder.AddAttribute(42, "Resizable", colDef.CanResize);
                        builder.AddAttribute(43, "Sortable", colDef.CanSort);
                        builder.AddAttribute(44, "TextAlign", textAlign);
                        builder.AddAttribute(45, "Title", colDef.Title);
                        builder.AddAttribute(46, "Visible", (bool?) colDef.Visible);
                        builder.AddAttribute(47, "Width", width);
                        builder.SetKey(columnKey);
                        builder.CloseComponent();
                    } else {
                        // ContentGenerator receives the row item and returns the text to show.
                        // This branch passes no FilterMenuType or FilterEditorType, so such
                        // columns always get the default filter UI.
                        RenderFragment<object> generatedTemplate = context => contentBuilder => {
                            Func<object, string> contentGenerator = colDef.ContentGenerator;
                            contentBuilder.AddContent(61, contentGenerator(context));
                        };
                        builder.OpenComponent<GridColumn>(48);
                        builder.AddAttribute(49, "DisplayFormat", colDef.DisplayFormat);
                        builder.AddAttribute(50, "Field", colDef.Field);
                        builder.AddAttribute(51, "FieldType", colDef.GetFieldType());
                        builder.AddAttribute(52, "Filterable", colDef.CanFilter);
                        builder.AddAttribute(53, "Groupable", colDef.CanGroup);
                        builder.AddAttribute(54, "Resizable", colDef.CanResize);
                        builder.AddAttribute(55, "Sortable", colDef.CanSort);
                        builder.AddAttribute(56, "TextAlign", textAlign);
                        builder.AddAttribute(57, "Title", colDef.Title);
                        builder.AddAttribute(58, "Visible", (bool?) colDef.Visible);
                        builder.AddAttribute(59, "Width", width);
                        builder.AddAttribute(60, "Template", generatedTemplate);
                        builder.SetKey(columnKey);
                        builder.CloseComponent();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Stores the selection first, so the toolbar enabled states and the owner's callback use
        /// the same items.
        /// </summary>
        private void HandleSelectionChanged(IEnumerable<T> selectedItems) {
            this.SelectedItems = selectedItems;
            if(this.SelectedItemsChanged != null) {
                this.SelectedItemsChanged(this.SelectedItems);
            }
        }

        /// <summary>
        /// Each editing button handler ignores the grid event args and raises CommandButtonClicked
        /// with its own command type, or does nothing if no callback is set.
        /// </summary>
        private void HandleAddButtonClicked(GridCommandEventArgs a) {
            if(this.CommandButtonClicked != null) {
                this.CommandButtonClicked(new GridBaseCommandArgs(GridCommandType.Add, null));
            }
        }

        private void HandleEditButtonClicked(GridCommandEventArgs a) {
            if(this.CommandButtonClicked != null) {
                this.CommandButtonClicked(new GridBaseCommandArgs(GridCommandType.Edit, null));
            }
        }

        private void HandleCopyButtonClicked(GridCommandEventArgs a) {
            if(this.CommandButtonClicked != null) {
                this.CommandButtonClicked(new GridBaseCommandArgs(GridCommandType.Copy, null));
            }
        }

        private void HandleDeleteButtonClicked(GridCommandEventArgs a) {
            if(this.CommandButtonClicked != null) {
                this.CommandButtonClicked(new GridBaseCommandArgs(GridCommandType.Delete, null));
            }
        }

        private async Task HandleSettingsButtonClicked(MouseEventArgs e) {
            // ClientX minus OffsetX and ClientY minus OffsetY give the top-left corner of the
            // clicked element, and 24 moves the menu below it; a click at ClientX 300, OffsetX 10,
            // ClientY 100, OffsetY 8 opens the menu at 290, 116.
            await this.SettingsContextMenu.ShowAsync(e.ClientX - e.OffsetX, e.ClientY - e.OffsetY + 24);
        }

        private async Task HandleExportButtonClicked(MouseEventArgs e) {
            // Positions the export menu with the same calculation as the settings menu.
            await this.ExportContextMenu.ShowAsync(e.ClientX - e.OffsetX, e.ClientY - e.OffsetY + 24);
        }

        private async Task HandleSettingsContextMenuClicked(ContextMenuItemModel item) {
            // CommandType is stored as an int by UpdateSettingsMenuItemsAsync and cast back here;
            // values that match no case, such as separators, do nothing.
            switch((GridBaseSettingsMenuItemType) item.CommandType) {
                case GridBaseSettingsMenuItemType.ConfigureColumns:
                    this.ShowConfigureColumnsDialog();
                    break;
                case GridBaseSettingsMenuItemType.ConfigurationDelete:
                    await this.DeleteCurrentConfiguration();
                    break;
                case GridBaseSettingsMenuItemType.ConfigurationSave:
                    this.SaveToCurrentConfigurationAsync();
                    break;
                case GridBaseSettingsMenuItemType.ConfigurationSaveAs:
                    this.SaveToNewConfiguration();
                    break;
                // The default entry and the named entries share one path; LoadConfigurationAsync
                // tells them apart by whether item.Data is null.
                case GridBaseSettingsMenuItemType.DefaultConfiguration:
                case GridBaseSettingsMenuItemType.CustomConfiguration:
                    await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {
                        await this.LoadConfigurationAsync(item);
                    });
                    break;
            }
        }

        private async Task HandleExportContextMenuClicked(ContextMenuItemModel item) {
            DataGridExportFormat exportFormat;
            // Only the CSV and Excel entries map to a format; any other command type returns
            // without exporting.
            switch((GridBaseExportMenuItemType) item.CommandType) {
                case GridBaseExportMenuItemType.Csv:
                    exportFormat = DataGridExportFormat.Csv;
                    break;
                case GridBaseExportMenuItemType.ExcelXlsx:
                    exportFormat = DataGridExportFormat.ExcelXlsx;
                    break;
                default:
                    return;
            }
            this.ExportGridData(exportFormat);
            await Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing when DataItems is null or empty. Only the filter and sort descriptors are
        /// copied from the grid state into the request, so the exported rows follow the visible
        /// filtering and ordering but are not grouped.
        /// </summary>
        public async void ExportGridData(DataGridExportFormat format) {
            if(this.DataItems != null && this.DataItems.Any()) {
                DataSourceRequest request = new DataSourceRequest();
                GridState<T> gridState = this.Grid.GetState();
                request.Filters = new List<IFilterDescriptor>();
                request.Filters.AddRange(gridState.FilterDescriptors);
                request.Sorts = new List<SortDescriptor>();
                request.Sorts.AddRange(gridState.SortDescriptors);
                // ToDataSourceResult applies the request to the in-memory collection, and its Data
                // is copied into a plain object list for the export service.
                DataSourceResult dataSourceResult = this.DataItems.ToDataSourceResult(request);
                List<object> exportableItems = new List<object>();
                foreach(object item in dataSourceResult.Data) {
                    exportableItems.Add(item);
                }
                GridConfigurationData configuration = new GridConfigurationData();
                this.SaveGridSettingsToConfigurationModel(configuration);
                // The file name comes from the trimmed grid title; a blank title falls back to the
                // generic exported-data resource string.
                string exportedFileName = this.GridTitle.Trim();
                if(string.IsNullOrWhiteSpace(exportedFileName)) {
                    exportedFileName = AppStrings.AsGridBase_ExportedData;
                }
                ExportFileArgs exportFileArgs = new ExportFileArgs() {
                    FileNameBase = exportedFileName,
                    ExportFormat = format,
                    DataItems = exportableItems,
                    GridColumns = this.ColumnDefinitions
                };
                // Export failures are shown as a generic error toast and logged; they are not
                // rethrown.
                try {
                    await this.DataGridExportService.ExportFileAsync(exportFileArgs);
                } catch(Exception ex) {
                    this.ApplicationStateFacade.ShowToastError(AppStrings.Error);
                    this.Logger.LogError(ex, "Error exporting grid data.");
                }
            }
        }

        /// <summary>
        /// A null item.Data means the default entry was chosen; otherwise Data holds the Id of a
        /// named configuration, which also becomes the selected one before the entity is fetched.
        /// </summary>
        private async Task LoadConfigurationAsync(ContextMenuItemModel item) {
            CustomConfiguration2? model;
            if(item.Data == null) {
                this._idSelectedConfiguration = null;
                model = await this.GetDefaultCustomConfigurationAsync();

            } else {
                this._idSelectedConfiguration = (long) item.Data;
                model = await this.CustomConfigurationState.GetEntityAsync(this._idSelectedConfiguration.Value, false);
            }
            // When the entity is missing, the default layout is applied and the menu refreshed,
            // and ConfigurationLoaded is not raised.
            if(model == null) {
                await this.ApplyDefaultConfigurationAsync();
                await this.UpdateSettingsMenuItemsAsync();
            } else {
                // If Details cannot be parsed, the columns stay as they are, but the menu is still
                // refreshed and ConfigurationLoaded is still raised.
                GridConfigurationData? configurationData = GridConfigurationData.TryParse(model.Details);
                if(configurationData != null) {
                    await this.ApplyConfigurationAsync(this.ColumnDefinitions, configurationData);
                }
                await this.UpdateSettingsMenuItemsAsync();
                if(this.ConfigurationLoaded != null) {
                    this.ConfigurationLoaded();
                }
            }
        }

        /// <summary>
        /// Recupera la lista delle configurazioni di griglia.
        /// </summary>
        /// <returns></returns>
        private async Task<IEnumerable<CustomConfiguration2>> GetGridCustomConfigurationsAsync() {
            // Without a GridId no configuration can match, so the menu lists no named entries and
            // no default configuration is found.
            if(string.IsNullOrWhiteSpace(this.GridId)) {
                return Enumerable.Empty<CustomConfiguration2>();
            }
            return
                (await this.CustomConfigurationState.GetEntitiesAsync()).Where(o => {
                    return
                        o.ConfigurationType == CustomConfigurationType.UserGridConfiguration &&
                        o.Tag == this.GridId;
                }).ToArray();
        }

        /// <summary>
        /// The default configuration is the first one whose Name is null or empty. A name made only
        /// of spaces is neither treated as default here nor listed in the menu, because the menu
        /// skips whitespace names.
        /// </summary>
        private async Task<CustomConfiguration2?> GetDefaultCustomConfigurationAsync() {
            return
                (await this.GetGridCustomConfigurationsAsync()).
                Where(o => string.IsNullOrEmpty(o.Name)).FirstOrDefault();
        }

        /// <summary>
        /// Works on the currently selected named configuration and refuses to run while the default
        /// is selected.
        /// </summary>
        private async Task DeleteCurrentConfiguration() {
            // non eliminiamo la configurazione predefinita
            if(!this._idSelectedConfiguration.HasValue) {
                this.ApplicationStateFacade.ShowToastInfo(AppStrings.AsGridBase_CanNotDeleteDefaultConfiguration);
                return;
            }
            CustomConfiguration2? model = await this.CustomConfigurationState.GetEntityAsync(this._idSelectedConfiguration.Value, false);
            // If the selected entity no longer exists, the shared state is reset and the menu
            // rebuilt instead of asking for confirmation.
            if(model == null) {
                await this.CustomConfigurationState.ResetStateAsync();
                await this.UpdateSettingsMenuItemsAsync();
            } else {
                // The confirmation shows the configuration's name; the deletion runs only if the
                // user confirms.
                GlobalDialogsState.ShowConfirmDelete(new[] {
                    model.Name
                }, async (bool res) => {
                    if(!res) {
                        return;
                    }
                    await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
                        // The selection is cleared before the menu is rebuilt, so the default
                        // entry receives the check mark, and only then is the default layout
                        // applied to the grid.
                        await this.CustomConfigurationState.DeleteEntityAsync(this._idSelectedConfiguration.Value);
                        this._idSelectedConfiguration = null;
                        await this.UpdateSettingsMenuItemsAsync();
                        await this.ApplyDefaultConfigurationAsync();
                        this.ApplicationStateFacade.ShowToastSuccess(AppStrings.Alert_OperationComplete);
                    });
                });
            }
        }

        /// <summary>
        /// Restituisce il testo per i campi di tipo booleano.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        private static string GetBooleanValueLabel(object context, string fieldName) {
            // Reads the named property from the row item and casts it to bool: false gives the no
            // label, true the yes label.
            if(!(bool) context.GetPublicPropertyValue(fieldName)) {
                return AppStrings.Commons_No;
            }
            return AppStrings.Commons_Yes;
        }

        #region Configurazioni

        /// <summary>
        /// Creates the two export entries whose CommandType values HandleExportContextMenuClicked
        /// maps to export formats.
        /// </summary>
        private void SetupExportMenuItems() {
            ContextMenuItemModel csvItem = new ContextMenuItemModel() {
                CommandType = (int) GridBaseExportMenuItemType.Csv,
                Icon = "csv",
                Text = "CSV"
            };
            ContextMenuItemModel excelItem = new ContextMenuItemModel() {
                CommandType = (int) GridBaseExportMenuItemType.ExcelXlsx,
                Icon = "xls",
                Text = "Excel"
            };
            List<ContextMenuItemModel> exportMenuItems = new List<ContextMenuItemModel>() { csvItem, excelItem };
            this.ExportMenuItems = exportMenuItems;
        }

        /// <summary>
        /// Aggiorna la lista delle voci di menu legate alle configurazioni.
        /// </summary>
        /// <returns></returns>
        private async Task UpdateSettingsMenuItemsAsync() {
            // Builds the menu as column selection, a separator, save, save as and delete, another
            // separator, the default entry, and then one entry per named configuration.
            var configureColumnItem = new ContextMenuItemModel() {
                CommandType = (int) GridBaseSettingsMenuItemType.ConfigureColumns,
                Icon = "columns",
                Text = "Selezione colonne..."
            };
            ContextMenuItemModel configurationSaveMenuItem = new ContextMenuItemModel() {
                CommandType = (int) GridBaseSettingsMenuItemType.ConfigurationSave,
                Icon = "save",
                Text = "Salva configurazione"
            };
            ContextMenuItemModel configurationSaveAsMenuItem = new ContextMenuItemModel() {
                CommandType = (int) GridBaseSettingsMenuItemType.ConfigurationSaveAs,
                Icon = "save",
                Text = "Salva configurazione come..."
            };
            ContextMenuItemModel configurationDelMenuItem = new ContextMenuItemModel() {
                CommandType = (int) GridBaseSettingsMenuItemType.ConfigurationDelete,
                Icon = "trash",
                Text = "Elimina configurazione"
            };
            // The default entry is checked exactly when no named configuration is selected.
            ContextMenuItemModel defaultMenuItem = new ContextMenuItemModel() {
                CommandType = (int) GridBaseSettingsMenuItemType.DefaultConfiguration,
                Text = "Predefinita",
                Icon = (this._idSelectedConfiguration == null ? "check" : "")
            };
            List<ContextMenuItemModel> menu = new List<ContextMenuItemModel>() {
                configureColumnItem,
                ContextMenuItemModel.CreateSeparator(),
                configurationSaveMenuItem,
                configurationSaveAsMenuItem,
                configurationDelMenuItem,
                ContextMenuItemModel.CreateSeparator(),
                defaultMenuItem
            };
            // Named configurations are listed in name order; entries with a blank name are
            // skipped, since the default is already represented by the fixed default entry.
            foreach(CustomConfiguration2 configuration in (await this.GetGridCustomConfigurationsAsync()).OrderBy(o => o.Name)) {
                if(!string.IsNullOrWhiteSpace(configuration.Name)) {
                    // Data carries the configuration Id that LoadConfigurationAsync reads back
                    // when the entry is clicked.
                    ContextMenuItemModel customConfigurationMenuItem = new ContextMenuItemModel() {
                        Data = configuration.Id,
                        CommandType = (int) GridBaseSettingsMenuItemType.CustomConfiguration,
                        Text = configuration.Name,
                        Icon = ""
                    };
                    // Only the entry whose Id equals the selected configuration gets the check
                    // mark.
                    if(this._idSelectedConfiguration.HasValue && this._idSelectedConfiguration.Value == configuration.Id) {
                        customConfigurationMenuItem.Icon = "check";
                    }
                    menu.Add(customConfigurationMenuItem);
                }
            }
            // Replacing the list makes the context menu pick up the new entries on its next
            // render.
            this.SettingsMenuItems = menu;
        }

        /// <summary>
        /// When a named configuration is selected it is reloaded and overwritten. Otherwise the
        /// stored default is overwritten, or a new unnamed default tagged with GridId is created
        /// for the current user, domain and companies group.
        /// </summary>
        private async void SaveToCurrentConfigurationAsync() {
            // non modifichiamo la configurazione predefinita
            if(!this.CanEditDefaultConfiguration && !this._idSelectedConfiguration.HasValue) {
                this.ApplicationStateFacade.ShowToastInfo(AppStrings.AsGridBase_CanNotEditDefaultConfiguration);
                return;
            }
            CustomConfiguration2? configuration;
            if(this._idSelectedConfiguration.HasValue) {
                configuration = await this.CustomConfigurationState.GetEntityAsync(this._idSelectedConfiguration.Value, false);
            } else {
                configuration = await this.GetDefaultCustomConfigurationAsync();
                if(configuration == null) {
                    configuration = new CustomConfiguration2() {
                        ConfigurationType = CustomConfigurationType.UserGridConfiguration,
                        Header = string.Empty,
                        IdCompaniesGroup = this.ApplicationContextProvider.IdCompaniesGroup,
                        IdDomain = this.ApplicationContextProvider.IdDomain,
                        IdUser = this.ApplicationContextProvider.IdUser,
                        Name = string.Empty,
                        Tag = this.GridId
                    };
                }
            }
            // A selected Id whose entity no longer exists resets the shared state and refreshes
            // the menu instead of saving.
            if(configuration == null) {
                await this.CustomConfigurationState.ResetStateAsync();
                await this.UpdateSettingsMenuItemsAsync();
                return;
            }
            // The grid settings are written into the entity's Details and the entity is saved.
            await this.SaveToCustomConfigurationAsync(configuration);
        }

        /// <summary>
        /// Salva la configurazione corrente come nuova configurazione
        /// </summary>
        private void SaveToNewConfiguration() {
            // Does nothing if the dialog reference has not been captured yet.
            if(this.NameEditDialog != null) {
                this.NameEditDialog.Show(string.Empty, AppStrings.Commons_ConfigurationName, true, async (DialogResult res, string value) => {
                    // Any result other than Ok cancels the save without changes.
                    if(res != DialogResult.Ok) {
                        return;
                    }
                    // The new entity takes the typed name, so it is listed as a named
                    // configuration rather than treated as the default.
                    CustomConfiguration2 model = new CustomConfiguration2() {
                        ConfigurationType = CustomConfigurationType.UserGridConfiguration,
                        Header = string.Empty,
                        Name = value,
                        IdCompaniesGroup = this.ApplicationContextProvider.IdCompaniesGroup,
                        IdDomain = this.ApplicationContextProvider.IdDomain,
                        Tag = this.GridId
                    };
                    // The saved entity returned by the state service supplies the Id that becomes
                    // the selected configuration, and the menu is rebuilt to check it.
                    model = await this.SaveToCustomConfigurationAsync(model);
                    this._idSelectedConfiguration = model.Id;
                    await this.UpdateSettingsMenuItemsAsync();
                });
            }
        }

        /// <summary>
        /// Salva su db la configurazione indicata, riporta l'entità da salvare alla configurazione indicata.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        private async Task<CustomConfiguration2> SaveToCustomConfigurationAsync(CustomConfiguration2 configuration) {
            // Recuperiamo l'oggetto di dettaglio di configurazione dall'entità di configurazione.
            GridConfigurationData customConfigurationData;
            // Existing Details are parsed so that any data in them is kept and only the grid
            // settings are overwritten; blank or unparsable Details start from an empty model.
            if(string.IsNullOrWhiteSpace(configuration.Details)) {
                customConfigurationData = new GridConfigurationData();
            } else {
                customConfigurationData = GridConfigurationData.TryParse(configuration.Details) ?? new GridConfigurationData();
            }
            this.SaveGridSettingsToConfigurationModel(customConfigurationData);

            // Details holds the serialized settings.
            configuration.Details = customConfigurationData.Serialize();
            // Lo impostiamo anche sul tag per compatibilità con eventuali eliminazioni
            // dal DB di details che è un campo relativamente nuovo senza migrazioni dei dati.
            configuration.Tag = customConfigurationData.GridId;

            // The save and the success toast run inside RunWaitAndCatchAsync with the Processing
            // operation type; the entity returned by the save replaces the local variable.
            await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
                configuration = await this.CustomConfigurationState.SaveEntityAsync(configuration);
                this.ApplicationStateFacade.ShowToastDataSaved();
            });
            return configuration;
        }

        /// <summary>
        /// Salva sul modello di cofigurazione i settaggi attuali della griglia.
        /// </summary>
        /// <param name="model"></param>
        private void SaveGridSettingsToConfigurationModel(GridConfigurationData model) {
            // FilterActive records the ShowFilterCommand parameter, not the filters the user has
            // set; filter descriptors are not stored in the configuration.
            model.FilterActive = this.ShowFilterCommand;
            model.GridId = this.GridId;
            model.GroupActive = this.AllowGroup;
            List<GridSortingField> sortingFields = new List<GridSortingField>();
            List<string> groupedFields = new List<string>();
            List<GridVisibleField> visibleFields = new List<GridVisibleField>();
            GridState<T> gridState = this.Grid.GetState();
            // Each sort is stored as its field and an ascending flag, in the grid's sort order.
            foreach(SortDescriptor sortDescriptor in gridState.SortDescriptors) {
                sortingFields.Add(new GridSortingField(sortDescriptor.Member, sortDescriptor.SortDirection == ListSortDirection.Ascending));
            }
            model.SortingFields = sortingFields;
            // Grouping is stored as the list of grouped field names, in order.
            foreach(GroupDescriptor groupDescriptor in gridState.GroupDescriptors) {
                groupedFields.Add(groupDescriptor.Member);
            }
            model.GroupedFields = groupedFields;
            // Columns are ordered by their current display Index and only visible ones are kept,
            // each with its current width, so the saved list mirrors what the user sees from left
            // to right.
            foreach(GridColumnState colState in gridState.ColumnStates.ToArray().OrderBy(o => o.Index)) {
                if(colState.Visible.GetValueOrDefault()) {
                    visibleFields.Add(new GridVisibleField(colState.Field, colState.Width));
                }
            }
            model.VisibleFields = visibleFields;
        }

        #endregion

        #region Selezione colonne

        /// <summary>
        /// Mostra il dialogo per la configurazione delle colonne.
        /// </summary>
        private void ShowConfigureColumnsDialog() {
            // Does nothing if the dialog reference has not been captured yet; the dialog receives
            // the live ColumnDefinitions list.
            if(this.GridColumnsConfiguratorDialog != null) {
                this.GridColumnsConfiguratorDialog.ShowDialog(this.ColumnDefinitions, async (bool res) => {
                    if(res) {
                        // The spinner is shown only when the dialog is confirmed and is always
                        // hidden in the finally block; errors become an error toast and a log
                        // entry.
                        this.ApplicationStateFacade.ShowSpinner();
                        try {
                            await this.UpdateAndApplyConfigurationAfterEditingColumnsConfigurationAsync();
                        } catch(Exception ex) {
                            this.ApplicationStateFacade.ShowToastError(AppStrings.Error);
                            this.Logger.LogError(ex, "Error applying new columns configuration.");
                        } finally {
                            this.ApplicationStateFacade.HideSpinner();
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Applica la configurazione attuale, dopo parecchie modifiche alla configurazione delle colonne.
        /// </summary>
        private async Task UpdateAndApplyConfigurationAfterEditingColumnsConfigurationAsync() {
            // Starts from the grid's current visible columns, then reconciles them with the edited
            // definitions before applying the result.
            GridConfigurationData model = new GridConfigurationData();
            this.SaveGridSettingsToConfigurationModel(model);
            List<GridVisibleField> visibleFields = model.VisibleFields.ToList();
            // New visible fields are inserted at position 1 when the select column is shown and at
            // position 0 otherwise. Because each insert uses the same position, later fields end
            // up in front: with saved [Name, City] and no select column, adding Date then Price
            // gives [Price, Date, Name, City].
            int procesangeOffset = this.ShowSelectColumn ? 1 : 0;
            // qui aggiungiamo dei campi visibili in funzione di quelli già inseriti a livello di colonne
            // perchè possiamo avere delle colonne in mpiù rispetto alla configurazione salvata
            foreach(GridColumnDefinition colDef in this.ColumnDefinitions) {
                if(colDef.Visible) {
                    if(!visibleFields.Any(o => o.FieldName == colDef.Field)) {
                        visibleFields.Insert(procesangeOffset, new GridVisibleField(colDef.Field, colDef.Width));
                    }
                }
            }
            // e adesso eliminiano i campi visibili che non sono più proprietà della classe modello (probabilmente cancellate).
            foreach(GridVisibleField field in visibleFields.ToArray()) {
                // Entries with a blank field name are kept; only named fields that no longer have
                // a definition are removed.
                if(!string.IsNullOrWhiteSpace(field.FieldName)) {
                    if(!this.ColumnDefinitions.Any(o => o.Field == field.FieldName)) {
                        visibleFields.Remove(field);
                    }
                }
            }
            model.VisibleFields = visibleFields;
            // The merged list is applied as if it were a loaded configuration, followed by a
            // re-render.
            await this.ApplyConfigurationAsync(this.ColumnDefinitions, model);
            this.StateHasChanged();
        }

        #endregion

        /// <summary>
        /// Build is called on the descriptor before its Fields are used by
        /// ApplyDefaultConfigurationAsync. This needs the Grid reference whenever a stored default
        /// exists, so it must be called after the first render.
        /// </summary>
        public async Task InitGridAsync(ITableDescriptor tableDescriptor) {
            tableDescriptor.Build();
            this._tableDescriptor = tableDescriptor;
            await this.ApplyDefaultConfigurationAsync();
        }

        /// <summary>
        /// Decision order: use the given definitions or the current ones; if a stored default
        /// exists, parse its Details; else, with a table descriptor, rebuild the definitions from
        /// metadata. If the result is still empty and a descriptor exists, rebuild from metadata
        /// and store the list. With no stored default the parsed model is null, so
        /// ApplyConfigurationAsync only replaces ColumnDefinitions.
        /// </summary>
        public async Task ApplyDefaultConfigurationAsync(IEnumerable<GridColumnDefinition>? columnDefinitions = null) {
            await this.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () => {
                if(columnDefinitions == null) {
                    columnDefinitions = this.ColumnDefinitions;
                }
                CustomConfiguration2? defaultConfiguration = await this.GetDefaultCustomConfigurationAsync();
                GridConfigurationData? fallbackConfiguration = null;
                if(defaultConfiguration != null) {
                    fallbackConfiguration = GridConfigurationData.TryParse(defaultConfiguration.Details);
                } else if(this._tableDescriptor != null) {
                    columnDefinitions = this.GridHelper.BuildColumnsFromMetadata<T>(this._tableDescriptor.Fields);
                }
                // This branch covers a stored default combined with no existing definitions, such
                // as the first load; the metadata columns are stored so the parsed layout has
                // columns to apply to.
                if(!columnDefinitions.Any() && this._tableDescriptor != null) {
                    columnDefinitions = this.GridHelper.BuildColumnsFromMetadata<T>(this._tableDescriptor.Fields);
                    this.ColumnDefinitions = columnDefinitions.ToList();
                    this.StateHasChanged();
                }
                await this.ApplyConfigurationAsync(columnDefinitions, fallbackConfiguration);
            });
        }

        /// <summary>
        /// Applica la configurazione alla griglia.
        /// </summary>
        /// <param name="columnDefinitions"></param>
        /// <param name="model"></param>
        public async Task ApplyConfigurationAsync(IEnumerable<GridColumnDefinition> columnDefinitions, GridConfigurationData? model) {
            // Without a model the definitions simply replace ColumnDefinitions and the component
            // re-renders; the grid state is not touched.
            if(model == null) {
                this.ColumnDefinitions = columnDefinitions.ToList();
                this.StateHasChanged();
            } else {
                // GridId is overwritten with the id saved in the configuration.
                this.GridId = model.GridId;
                this.AllowGroup = model.GroupActive;
                // Every definition is first reset to hidden, last in order and unsorted, so only
                // the fields listed in the model become visible or sorted.
                foreach(GridColumnDefinition colDef in columnDefinitions) {
                    colDef.Visible = false;
                    colDef.ColumnOrder = Int32.MaxValue;
                    colDef.SortOrder = -1;
                }
                // caricamento campi visibili
                int visibleColumnIndex = -1;
                List<GridColumnDefinition> jsonColumnDefinitions = columnDefinitions.ToList();
                // ColumnOrder is the field's position in VisibleFields, counting entries that
                // match no definition as well; with saved [Name, City], Name gets 0 and City 1.
                foreach(GridVisibleField visibleField in model.VisibleFields) {
                    visibleColumnIndex++;
                    GridColumnDefinition? colDef = jsonColumnDefinitions.Where(o => o.Field == visibleField.FieldName).FirstOrDefault();
                    if(colDef != null) {
                        colDef.Visible = true;
                        colDef.ColumnOrder = visibleColumnIndex;
                        colDef.Width = visibleField.Width;
                        // A blank stored width falls back to 100px.
                        if(string.IsNullOrWhiteSpace(colDef.Width)) {
                            colDef.Width = "100px";
                        }
                    }
                }
                // The state object is edited in place and pushed back with SetState below.
                GridState<T> gridState = this.Grid.GetState();
                // caricamento sorting fields
                visibleColumnIndex = -1;
                gridState.SortDescriptors.Clear();
                // Null entries are skipped without using up an index. A sort descriptor is added
                // even when no definition matches its field, while SortOrder and SortAscending are
                // set only on matching definitions.
                foreach(GridSortingField? sortingField in model.SortingFields) {
                    if(sortingField != null) {
                        visibleColumnIndex++;
                        GridColumnDefinition? colDef = columnDefinitions.Where(o => o.Field == sortingField.FieldName).FirstOrDefault();
                        if(colDef != null) {
                            colDef.SortOrder = visibleColumnIndex;
                            colDef.SortAscending = sortingField.Ascending;
                        }
                        gridState.SortDescriptors.Add(new SortDescriptor() {
                            Member = sortingField.FieldName,
                            SortDirection = sortingField.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending
                        });
                    }
                }
                // caricamento grouping fields
                gridState.GroupDescriptors.Clear();
                // Grouped fields are replayed in stored order after any existing grouping is
                // cleared.
                foreach(string fieldName in model.GroupedFields) {
                    GroupDescriptor groupDescriptor = new GroupDescriptor() { Member = fieldName };
                    gridState.GroupDescriptors.Add(groupDescriptor);
                }
                // sbianchiamo la configurazione di visibilità di tutte le colonne
                // così facciamo pulizia delle colonne che sono state cancellate
                foreach(GridColumnState colState in gridState.ColumnStates) {
                    colState.Visible = false;
                }
                // facciamo una prima set del gridState per resettare il column order
                // il setting delle colonne visibili non viene applicato se la colonna era
                // già visibile
                await this.Grid.SetState(gridState);
                // applichiamo le impostazioni di visibilità prese dal JSON
                // i campi rimasti non visibili perchè cancellati nel frattempo non saranno visibili
                // applicati perchè erano stati settati in precedenza
                visibleColumnIndex = -1;
                // Data column indexes are shifted by one when the select column is shown, so that
                // column keeps index 0.
                int procesangeOffset = this.ShowSelectColumn ? 1 : 0;
                // Relies on ColumnStates following the render order, in which the checkbox column
                // comes first; visibleColumnIndex is reused here to count positions in
                // ColumnStates.
                foreach(GridColumnState colState in gridState.ColumnStates) {
                    visibleColumnIndex++;
                    if(this.ShowSelectColumn && visibleColumnIndex == 0) {
                        colState.Visible = true;
                        colState.Index = 0;
                        colState.Width = "50px";
                    } else {
                        // Field names must be unique among the definitions, since SingleOrDefault
                        // throws when two of them share a field.
                        var colDef = jsonColumnDefinitions.Where(o => o.Field == colState.Field).SingleOrDefault();
                        // Columns in the grid state with no matching definition are hidden and
                        // given index -1.
                        if(colDef == null) {
                            colState.Visible = false;
                            colState.Index = -1;
                        } else {
                            // A visible column's index is its ColumnOrder plus the offset: with
                            // the select column shown, Name at ColumnOrder 0 gets index 1 and City
                            // at 1 gets index 2; hidden columns get -1.
                            int index = (colDef.Visible ? colDef.ColumnOrder + procesangeOffset : -1);
                            colState.Index = index;
                            colState.Visible = colDef.Visible;
                            colState.Width = colDef.Width;
                        }
                    }
                }
                // applichiamo i columnSettings alla griglia settando nuovamente lo state
                await this.Grid.SetState(gridState);
            }
        }

        /// <summary>
        /// Replaces every current sort with one descriptor per given column, in the given order and
        /// using each column's SortAscending; an empty sequence clears sorting. The definitions'
        /// SortOrder values are not read or changed.
        /// </summary>
        public async Task SetGridSortAsync(IEnumerable<GridColumnDefinition> sortFiels) {
            GridState<T> state = this.Grid.GetState();
            state.SortDescriptors = sortFiels.Select(col => new SortDescriptor() {
                Member = col.Field,
                SortDirection = col.SortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending
            }).ToArray();
            await this.Grid.SetState(state);
        }

        /// <summary>
        /// Restituisce gli attributi delle colonne.
        /// </summary>
        /// <remarks>
        /// Utile per l'esportazione dei dati da griglia in excell.
        /// </remarks>
        /// <returns></returns>
        public IEnumerable<string> GetColumnFieldNames() {
            // Returns the field of every column state in state order, visible or not, skipping
            // blank fields such as the checkbox column's.
            return this
                .Grid.GetState().ColumnStates.Select(o => o.Field)
                .Where(o => { return !string.IsNullOrWhiteSpace(o); })
                .ToArray();
        }

        /// <summary>
        /// Applicala visibilità alle colonne indicate.
        /// </summary>
        /// <param name="fieldNames"></param>
        /// <param name="visible"></param>
        /// <returns></returns>
        public async Task SetColumnsVisibilityAsync(IEnumerable<string> fieldNames, bool visible) {
            // Only columns whose Field exactly equals one of the given names are changed, and all
            // changes are applied with a single SetState call; names that match no column are
            // ignored.
            GridState<T> state = this.Grid.GetState();
            foreach(GridColumnState colState in state.ColumnStates) {
                if(fieldNames.Contains(colState.Field)) {
                    colState.Visible = visible;
                }
            }
            await this.Grid.SetState(state);
        }

        public void GetFilters() {
            GridState<T> gridState = this.Grid.GetState();
            foreach(IFilterDescriptor filterDescriptor in gridState.FilterDescriptors.ToArray()) {
                if(filterDescriptor is FilterDescriptor desc) {

                }
            }
        }
    }
}
