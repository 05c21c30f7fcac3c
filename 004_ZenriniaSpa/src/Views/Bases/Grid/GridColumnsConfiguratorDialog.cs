/*
 * Shows a modal list of the grid columns that allow showing and hiding, with a checkbox per
 * column, and applies the choices back to the column definitions. ShowDialog must be called first:
 * it stores the completion callback, keeps only columns with CanShowHide, wraps each in a
 * GridColumnRowData sorted by title and makes the dialog visible. Checkbox changes only touch
 * those rows. OK writes them to the definitions and renumbers the visible ones, while Cancel
 * leaves the definitions as they were. Either button hides the dialog and then passes the result
 * to the callback once.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Dialog;

namespace Zenrinia.Spa.Views.Bases.Grid;

/// <summary>
///     Grid columns configurator dialog for ordering, showing or hidding columns.
/// </summary>
public class GridColumnsConfiguratorDialog : ComponentBase
{
    /// <summary>
    ///     Administrate visibility of the dialog.
    /// </summary>
    public bool IsVisible { get; set; }

    /// <summary>
    ///     Internal field for storing the original set of column definitions.
    /// </summary>
    private readonly List<GridColumnDefinition> _sourceColumnDefinitions = new();

    /// <summary>
    ///     Data source containing every column row configuration data.
    /// </summary>
    public IEnumerable<GridColumnRowData> DataItems { get; set; } = Array.Empty<GridColumnRowData>();

    /// <summary>
    ///     Confirmation callback (in the form of a method) for the dialog.
    /// </summary>
    private Func<bool, Task> _confirmationAsyncCallback;

    /// <summary>
    ///     User selected OK button clicked.
    /// </summary>
    private Task HandleOkButtonClicked()
    {
        // Applying the rows first updates Visible and ColumnOrder on the source definitions, so
        // the renumbering below sees the new state, with newly hidden columns at int.MaxValue.
        foreach (var dataItem in DataItems)
        {
            dataItem.ApplyChangesToSourceGridColumnDefinition();
        }

        // Recalculate columns display order and let only show-able columns map the new order.
        var sortedColumns = _sourceColumnDefinitions.Where(o => o.Visible)
                                                    .OrderBy(o => o.ColumnOrder)
                                                    .ThenBy(o => o.Title)
                                                    .ToArray();

        // Visible columns get consecutive orders from 0. For example, orders 5 "Z", 2 "B" and 2
        // "A" sort as A, B, Z and become 0, 1, 2. A column just shown whose order is still
        // int.MaxValue lands at the end.
        for (var i = 0; i < sortedColumns.Length; i++)
        {
            sortedColumns[i].ColumnOrder = i;
        }

        return CloseAndNotifyResult(true);
    }

    /// <summary>
    ///     User selected Cancel button clicked.
    /// </summary>
    private Task HandleCancelButtonClicked()
    {
        // Row edits are dropped without touching the definitions. The next ShowDialog builds fresh
        // rows from them.
        return CloseAndNotifyResult(false);
    }

    /// <summary>
    ///     User selected Select all button clicked.
    /// </summary>
    private void HandleSelectAllaButtonClicked()
    {
        // Acts as a toggle: if any row is unchecked, all are checked, and if all are checked, all
        // are unchecked. With no rows, nothing changes.
        var selectAllValue = DataItems.Any(o => o.IsVisible is false);

        foreach (var dataItem in DataItems)
        {
            dataItem.IsVisible = selectAllValue;
        }
    }

    /// <summary>
    ///     Hide the dialog.
    /// </summary>
    private void Hide()
    {
        IsVisible = false;
        // Requests a render so BuildRenderTree returns before drawing the dialog.
        StateHasChanged();
    }

    /// <summary>
    ///     Closes the dialog and notifies the result.
    /// </summary>
    /// <param name="result"></param>
    /// <returns></returns>
    private Task CloseAndNotifyResult(bool result)
    {
        Hide();

        if (_confirmationAsyncCallback != null)
        {
            // The callback is cleared before it runs, so a result is delivered at most once per
            // ShowDialog. Its task is returned for the event handler to await.
            var callback = _confirmationAsyncCallback;
            _confirmationAsyncCallback = null;
            return callback(result);
        }

        return Task.CompletedTask;
    }
    /// <summary>
    ///     Builds and shows the dialog.
    /// </summary>
    /// <param name="columnDefinitions"></param>
    /// <param name="callback"></param>
    public void ShowDialog(IEnumerable<GridColumnDefinition> columnDefinitions, Func<bool, Task> callback)
    {
        // Replaces any callback still pending from an earlier call, which will then never be
        // invoked.
        _confirmationAsyncCallback = callback;

        // Both the source list and the rows are built from this one array, so each row wraps the
        // same instance that OK later renumbers.
        var showableColumns = columnDefinitions.Where(o => o.CanShowHide).ToArray();

        _sourceColumnDefinitions.Clear();
        _sourceColumnDefinitions.AddRange(showableColumns);

        DataItems = showableColumns.Select(o => new GridColumnRowData(o)).OrderBy(o => o.FieldTitle).ToArray();

        IsVisible = true;

        // ShowDialog is a plain method rather than an event callback, so it requests the render
        // itself.
        StateHasChanged();
    }

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsDialogBase>(0);
        builder.AddAttribute(1, nameof(AsDialogBase.CssClass), "as-grid-columns-configurator-dialog");
        // Always true at this point because of the early return above.
        builder.AddAttribute(2, nameof(AsDialogBase.IsVisible), IsVisible);
        builder.AddAttribute(3, nameof(AsDialogBase.DialogTitle), (RenderFragment) (titleBuilder => { titleBuilder.AddContent(4, AppStrings.AsGridBase_ColumnsConfiguration); }));
        builder.AddAttribute(5, nameof(AsDialogBase.DialogContent), (RenderFragment) BuildDialogContent);
        builder.CloseComponent();
    }

    /// <summary>
    ///     Renders the columns table and the dialog buttons.
    /// </summary>
    /// <param name="builder"></param>
    private void BuildDialogContent(RenderTreeBuilder builder)
    {
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "as-grid-columns-configurator-dialog__grid");

        builder.OpenElement(8, "table");
        builder.AddAttribute(9, "class", "table as-fixed-header table-striped table-hover timesheet__table");
        builder.AddMarkupContent(10, "<colgroup><col class=\"as-grid-columns-configurator-dialog__col-field-name\"><col></colgroup>");

        builder.OpenElement(11, "thead");
        builder.OpenElement(12, "tr");
        builder.OpenElement(13, "th");
        builder.AddContent(14, AppStrings.AsGridBase_ColumnName);
        builder.CloseElement();
        builder.OpenElement(16, "th");
        builder.AddAttribute(17, "class", "as-grid-columns-configurator-dialog__col-is-visible");
        builder.AddContent(18, AppStrings.AsGridBase_Visible);
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(20, "tbody");

        // One table row per item, in the title order set by ShowDialog.
        foreach (var item in DataItems)
        {
            builder.OpenElement(21, "tr");
            builder.AddAttribute(22, "class", "as-grid-columns-configurator-dialog__grid-row");

            builder.OpenElement(23, "td");
            builder.OpenElement(24, "label");
            builder.AddContent(25, item.FieldTitle);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(27, "td");
            builder.AddAttribute(28, "class", "as-grid-columns-configurator-dialog__col-is-visible");
            builder.OpenComponent<AsCheckBox>(29);
            builder.AddAttribute(30, nameof(AsCheckBox.Value), item.IsVisible);
            // The checkbox writes only to the row; the source column changes on OK.
            builder.AddAttribute(31, nameof(AsCheckBox.ValueChanged), EventCallback.Factory.Create<bool>(this, value => { item.IsVisible = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<DefaultWindowButtons>(33);
        builder.AddAttribute(34, nameof(DefaultWindowButtons.OnClickOk), EventCallback.Factory.Create(this, HandleOkButtonClicked));
        builder.AddAttribute(35, nameof(DefaultWindowButtons.OnClickCancel), EventCallback.Factory.Create(this, HandleCancelButtonClicked));
        builder.AddAttribute(36, nameof(DefaultWindowButtons.ChildContent), (RenderFragment) (buttonsBuilder =>
        {
            buttonsBuilder.OpenComponent<AsButton>(37);
            // The select all button is added next to the default OK and Cancel buttons through
            // their child content.
            buttonsBuilder.AddAttribute(38, nameof(AsButton.OnClick), EventCallback.Factory.Create<MouseEventArgs>(this, HandleSelectAllaButtonClicked));
            buttonsBuilder.AddAttribute(39, nameof(AsButton.ChildContent), (RenderFragment) (textBuilder => { textBuilder.AddContent(40, AppStrings.Commons_SelectDeselectAll); }));
            buttonsBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
