/*
 * Renders a table of items, with an optional toolbar holding Add, Delete, Copy and Edit buttons,
 * custom actions and a title, then a header row of column names and one row per item whose cells
 * come from ItemTemplate. A row click goes through SelectItem, which sets or toggles SelectedItem
 * and then calls ItemClicked. The setters of SelectedItem and Items raise their Changed callbacks
 * so that parents can bind to them both ways. Row highlighting compares items by the value of the
 * KeyField property, read through reflection, while toggling and RemoveItem use Equals. Toolbar
 * clicks are turned into a GridCommandType and passed on to CommandButtonClicked with no item
 * attached.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;

using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Bases.SimpleGrid
{
    /// <summary>
    /// A column's header text and an optional CSS class for every body cell in that column.
    /// </summary>
    public class AsSimpleColumn
    {
        public AsSimpleColumn(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public string? CellCssClass { get; set; }
    }

    /// <summary>
    /// TItem is constrained to reference types, so a null SelectedItem means that nothing is
    /// selected.
    /// </summary>
    public class AsSimpleGrid<TItem> : ComponentBase
        where TItem : class
    {
        [Parameter]
        public ILogger<AsSimpleGrid<TItem>> Logger { get; set; } = null!;

        [Parameter]
        public bool ShowToolbar { get; set; } = true;

        [Parameter]
        public bool ShowNewRowCommand { get; set; } = true;

        [Parameter]
        public bool ShowDeleteCommand { get; set; } = true;

        [Parameter]
        public bool ShowDuplicateRowCommand { get; set; } = true;

        [Parameter]
        public bool ShowEditRowCommand { get; set; } = true;

        [Parameter]
        public RenderFragment? CustomActions { get; set; }

        /// <summary>
        /// When true, clicking the already selected row clears the selection; when false, the row
        /// stays selected.
        /// </summary>
        [Parameter]
        public bool ToggleSelectionOnClick { get; set; } = true;

        /// <summary>
        /// Turns off all four toolbar buttons; rows stay clickable because the row click handler
        /// does not check this flag.
        /// </summary>
        [Parameter]
        public bool Enabled { get; set; } = true;

        /// <summary>
        /// Names the public property whose value identifies an item for highlighting, read through
        /// UtilReflection.GetPublicPropertyValue.
        /// </summary>
        [Parameter]
        public string KeyField { get; set; } = "Id";

        [Parameter]
        public IEnumerable<TItem> Items
        {
            get { return _items; }
            // Compares by reference, so assigning the same collection instance again raises no
            // ItemsChanged.
            set
            {
                if (_items != value)
                {
                    _items = value;
                    // The returned task is not awaited, so the setter returns before the handler
                    // finishes.
                    ItemsChanged.InvokeAsync(_items);
                }
            }
        }
        private IEnumerable<TItem> _items = Enumerable.Empty<TItem>();

        [Parameter]
        public EventCallback<IEnumerable<TItem>> ItemsChanged { get; set; }

        /// <summary>
        /// Gives the number of cells in each row and the colspan of the no-data row; it is
        /// enumerated several times per render (Any, Count, ElementAt, ToArray).
        /// </summary>
        [Parameter]
        public IEnumerable<AsSimpleColumn> Columns { get; set; } = Enumerable.Empty<AsSimpleColumn>();

        [Parameter]
        public string Title { get; set; } = string.Empty;

        /// <summary>
        /// Defaults to a fresh GUID string for each instance.
        /// </summary>
        [Parameter]
        public string Name { get; set; } = Guid.NewGuid().ToString();

        /// <summary>
        /// Called after the selection has been updated on every row click, including a click that
        /// clears the selection.
        /// </summary>
        [Parameter]
        public Action<TItem>? ItemClicked { get; set; }

        [Parameter]
        public Action<GridBaseCommandArgs>? CommandButtonClicked { get; set; }

        /// <summary>Same as CommandButtonClicked.</summary>
        [Parameter]
        public Action<GridBaseCommandArgs>? OnCommandButtonClicked { get => CommandButtonClicked; set => CommandButtonClicked = value; }

        /// <summary>Same as ShowToolbar (the add/delete/duplicate/edit buttons).</summary>
        [Parameter]
        public bool ShowCommandButtons { get => ShowToolbar; set => ShowToolbar = value; }

        /// <summary>False hides the title row even when Title is set.</summary>
        [Parameter]
        public bool ShowHeader { get; set; } = true;

        /// <summary>Same as KeyField.</summary>
        [Parameter]
        public string IdField { get => KeyField; set => KeyField = value; }

        /// <summary>
        /// Invoked once for each cell with the column index, the column and the item; when null,
        /// every cell renders empty.
        /// </summary>
        [Parameter]
        public RenderFragment<SimpleGridItemContext<TItem>>? ItemTemplate { get; set; }

        [Parameter]
        public EventCallback<TItem> SelectedItemChanged { get; set; }

        [Parameter]
        public TItem? SelectedItem
        {
            get => _selectedItem;
            set
            {
                // With TItem limited to classes, == is reference equality, so SelectedItemChanged
                // fires only when a different instance (or null) is assigned.
                if (_selectedItem == value)
                    return;

                _selectedItem = value;
                SelectedItemChanged.InvokeAsync(_selectedItem);
            }
        }
        private TItem? _selectedItem;

        public bool HasSelection => SelectedItem is not null;

        /// <summary>
        /// Maps the toolbar command string to GridCommandType and passes a null item, so receivers
        /// must read SelectedItem themselves; unknown commands are ignored, and "Copy" is the
        /// command of the duplicate button.
        /// </summary>
        private void HandleCommandButtonClicked(CommandButtonEventArgs e)
        {
            switch (e.Command)
            {
                case "Add":
                {
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Add, null));
                    break;
                }
                case "Delete":
                {
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Delete, null));
                    break;
                }
                case "Copy":
                {
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Copy, null));
                    break;
                }
                case "Edit":
                {
                    CommandButtonClicked?.Invoke(new GridBaseCommandArgs(GridCommandType.Edit, null));
                    break;
                }
                default:
                    break;
            }
        }

        /// <summary>
        /// A null item gives null without any reflection call.
        /// </summary>
        private object? GetKeyFieldValue(TItem? item)
            => item is null ? null : UtilReflection.GetPublicPropertyValue(item, KeyField);

        /// <summary>
        /// Two null keys count as equal, so while nothing is selected, an item whose key property
        /// yields null is highlighted. Boxed Equals also means different key types never match: an
        /// int 5 and a long 5 compare as unequal.
        /// </summary>
        private bool HaveSameKeyValue(TItem? item1, TItem? item2)
        {
            var value1 = GetKeyFieldValue(item1);
            var value2 = GetKeyFieldValue(item2);

            if (value1 is null && value2 is null)
                return true;

            if (value1 is null || value2 is null)
                return false;

            return value1.Equals(value2);
        }

        /// <summary>
        /// Detects a click on the selected row with Equals rather than with the key. Example:
        /// clicking row A while A is selected clears it if ToggleSelectionOnClick is set, and
        /// clicking B selects B; in both cases ItemClicked then gets the clicked item.
        /// </summary>
        private void SelectItem(TItem item)
        {
            if (item is not null && item.Equals(SelectedItem))
            {
                if (ToggleSelectionOnClick)
                {
                    SelectedItem = null;
                    StateHasChanged();
                }
            }
            else
            {
                SelectedItem = item;
                StateHasChanged();
            }
            
            if (item is not null)
                ItemClicked?.Invoke(item);
        }

        /// <summary>
        /// Uses the key, so a different instance with the same key is highlighted even though
        /// SelectItem treats it as another item.
        /// </summary>
        private bool IsItemSelected(TItem item)
            => HaveSameKeyValue(item, _selectedItem);

        /// <summary>
        /// The header row appears only when at least one column has a non-blank name.
        /// </summary>
        private bool HasColumnNames()
            => Columns.Any(o => !string.IsNullOrWhiteSpace(o.Name));

        /// <summary>
        /// An index past the end gives an empty header rather than throwing.
        /// </summary>
        private string GetColumnName(int columnIndex)
        {
            if (Columns.Count() > columnIndex)
            {
                return Columns.ElementAt(columnIndex).Name;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Keeps every item that is not Equal to the given one and assigns a new array, which
        /// always raises ItemsChanged; item must not be null, because item.Equals is called on it.
        /// </summary>
        public void RemoveItem(TItem item)
        {
            Items = Items.Where(o => !o.Equals(item))
                         .ToArray();

            // Clears the selection when the removed item was the selected one, which raises
            // SelectedItemChanged with null.
            if (item.Equals(SelectedItem))
                SelectedItem = null;

            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "as-simple-grid__container");
            if (ShowToolbar)
            {
                __builder.OpenElement(2, "div");
                __builder.AddAttribute(3, "class", "as-simple-grid__toolbar");
                {
                    __builder.OpenElement(4, "div");
                    __builder.AddAttribute(5, "class", "as-simple-grid__toolbar-edit-buttons");
                    {
                        if (ShowNewRowCommand)
                        {
                            __builder.OpenComponent<AsCommandButton>(6);
                            __builder.AddAttribute(7, "Command", "Add");
                            __builder.AddAttribute(8, "CssClass", "as-icon-button");
                            __builder.AddAttribute(9, "Icon", "add");
                            // Add needs only Enabled, while Delete, Copy and Edit also need a
                            // selection.
                            __builder.AddAttribute(10, "IsEnabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Enabled));
                            __builder.AddAttribute(11, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AppStrings.Commons_AddEllipsis));
                            __builder.AddAttribute(12, "OnClick", (object)(Action<CommandButtonEventArgs>)HandleCommandButtonClicked);
                            __builder.CloseComponent();
                        }

                        if (ShowDeleteCommand)
                        {
                            __builder.OpenComponent<AsCommandButton>(13);
                            __builder.AddAttribute(14, "Command", "Delete");
                            __builder.AddAttribute(15, "CssClass", "as-color-danger-hover as-icon-button");
                            __builder.AddAttribute(16, "IsEnabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Enabled && HasSelection));
                            __builder.AddAttribute(17, "Icon", "delete");
                            __builder.AddAttribute(18, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AppStrings.Commons_Delete));
                            __builder.AddAttribute(19, "OnClick", (object)(Action<CommandButtonEventArgs>)HandleCommandButtonClicked);
                            __builder.CloseComponent();
                        }

                        if (ShowDuplicateRowCommand)
                        {
                            __builder.OpenComponent<AsCommandButton>(20);
                            __builder.AddAttribute(21, "Command", "Copy");
                            __builder.AddAttribute(22, "CssClass", "as-icon-button");
                            __builder.AddAttribute(23, "IsEnabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Enabled && HasSelection));
                            __builder.AddAttribute(24, "Icon", "copy");
                            __builder.AddAttribute(25, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AppStrings.Commons_Duplicate));
                            __builder.AddAttribute(26, "OnClick", (object)(Action<CommandButtonEventArgs>)HandleCommandButtonClicked);
                            __builder.CloseComponent();
                        }

                        if (ShowEditRowCommand)
                        {
                            __builder.OpenComponent<AsCommandButton>(27);
                            __builder.AddAttribute(28, "Command", "Edit");
                            __builder.AddAttribute(29, "CssClass", "as-icon-button");
                            __builder.AddAttribute(30, "IsEnabled", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(Enabled && HasSelection));
                            __builder.AddAttribute(31, "Icon", "edit");
                            __builder.AddAttribute(32, "Title", (object)Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(AppStrings.Commons_Edit));
                            __builder.AddAttribute(33, "OnClick", (object)(Action<CommandButtonEventArgs>)HandleCommandButtonClicked);
                            __builder.CloseComponent();
                        }

                        __builder.OpenElement(34, "div");
                        __builder.AddAttribute(35, "class", "as-simple-grid__custom-toolbar-actions");
                        {
                            if (CustomActions is not null)
                            {
                                // The separator appears only when custom actions exist and at
                                // least one built-in button is shown.
                                if (ShowNewRowCommand || ShowDeleteCommand || ShowDuplicateRowCommand || ShowEditRowCommand)
                                {
                                    __builder.OpenComponent<AsVSeparator>(36);
                                    __builder.CloseComponent();
                                }

                                __builder.AddContent(37, CustomActions);
                            }
                        }
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();

                    // The title sits inside the toolbar block, so setting ShowToolbar to false
                    // hides it too.
                    if (ShowHeader && !string.IsNullOrEmpty(Title))
                    {
                        __builder.OpenElement(38, "div");
                        __builder.AddAttribute(39, "class", "as-simple-grid__title");
                        __builder.AddContent(40, Title);
                        __builder.CloseElement();
                    }
                }
                __builder.CloseElement();
            }
            __builder.OpenElement(41, "div");
            __builder.AddAttribute(42, "class", "as-simple-grid__table");
            {
                __builder.OpenElement(43, "table");
                __builder.AddAttribute(44, "class", "as-simple-grid as-fixed-header");
                {
                    __builder.OpenElement(45, "thead");
                    if (HasColumnNames())
                    {
                        __builder.OpenElement(46, "tr");
                        __builder.AddAttribute(47, "class", "as-simple-grid__header-row");
                        {
                            // Emits one th for each column, and GetColumnName keeps each index
                            // within range.
                            for (int i = 0; i < Columns.Count(); i++)
                            {
                                __builder.OpenElement(48, "th");
                                {
                                    __builder.AddContent(49, GetColumnName(i));
                                }
                                __builder.CloseElement();
                            }
                        }
                        __builder.CloseElement();
                    }
                    __builder.CloseElement();

                    __builder.AddMarkupContent(50, "\r\n            ");
                    __builder.OpenElement(51, "tbody");
                    {
                        var cssClasses = "as-simple-grid__data-row";
                        // Takes snapshots so that the no-data check, the row loop and the colspan
                        // use one consistent set of items and columns.
                        var items = Items.ToArray();
                        var columns = Columns.ToArray();
                        if (items.Length == 0)
                        {
                            // The no-data modifier is added only when the items are empty, and the
                            // row loop below then runs zero times, so no data row inherits it.
                            cssClasses += " as-simple-grid__data-row--no-data";

                            __builder.OpenElement(52, "tr");
                            __builder.AddAttribute(53, "class", cssClasses);
                            {
                                __builder.OpenElement(54, "td");
                                // Spans all columns; with no columns the colspan is 0.
                                __builder.AddAttribute(55, "colspan", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(columns.Length));
                                __builder.AddContent(56, "Nessun dato");
                                __builder.CloseElement();
                            }
                            __builder.CloseElement();
                        }

                        for (int i = 0; i < items.Length; i++)
                        {
                            var item = items[i];

                            var itemCssClasses = cssClasses;
                            if (IsItemSelected(item))
                                itemCssClasses += " as-simple-grid__data-row--selected";

                            // Marks odd indices: index 1, the second row, gets the --even class,
                            // counting rows from one.
                            if (i % 2 > 0)
                                itemCssClasses += " as-simple-grid__data-row--even";

                            __builder.OpenElement(57, "tr");
                            __builder.AddAttribute(58, "class", itemCssClasses);
                            // item is declared inside the loop, so each row's handler selects its
                            // own item.
                            __builder.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs args) => { SelectItem(item); }));
                            {
                                for (int j = 0; j < columns.Length; j++)
                                {
                                    var column = columns[j];

                                    __builder.OpenElement(60, "td");
                                    // A null CellCssClass is passed on as is.
                                    __builder.AddAttribute(61, "class", column.CellCssClass);
                                    {
                                        __builder.AddContent(62, ItemTemplate?.Invoke(new SimpleGridItemContext<TItem>(j, column, item)));
                                    }
                                    __builder.CloseElement();
                                }
                            }
                            __builder.CloseElement();
                        }
                    }
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    /// <summary>
    /// Passed to ItemTemplate for each cell, so the template knows which column and which item it
    /// renders.
    /// </summary>
    public class SimpleGridItemContext<TItem>
    {
        public SimpleGridItemContext(int columnIndex, AsSimpleColumn column, TItem item)
        {
            ColumnIndex = columnIndex;
            Column = column;
            Item = item;
        }

        public int ColumnIndex { get; init; }

        public AsSimpleColumn Column { get; init; }

        public TItem Item { get; init; }
    }
}
