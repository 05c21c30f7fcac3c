// Stand-in for TelerikDropDownList, TelerikComboBox, TelerikMultiSelect and TelerikRadioGroup of Telerik UI for
// Blazor: a button or text input opening a plain list of the Data items (TextField/ValueField name the item fields),
// closed by picking an item or by clicking outside it.
using System.Collections;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components.Common;
using Telerik.Blazor.Extensions;
using Telerik.Blazor.Services;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;

namespace Telerik.Blazor.Components;

/// <summary>Shared rendering of the pop-up lists: a transparent layer that closes the list, and the list itself.</summary>
internal static class PopupList
{
    public static void RenderCloser(RenderTreeBuilder builder, object receiver, Action close)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "k-popup-closer");
        builder.AddAttribute(2, "style", "position:fixed;inset:0;z-index:10000;");
        builder.AddAttribute(3, "onclick", EventCallback.Factory.Create(receiver, close));
        builder.CloseElement();
    }

    public const string PopupStyle = "position:absolute;left:0;top:100%;min-width:100%;max-height:300px;overflow:auto;z-index:10001;background:#fff;border:1px solid #ccc;box-shadow:0 2px 6px rgba(0,0,0,.2);";

    public static IEnumerable<TItem> Filter<TItem>(IEnumerable<TItem>? data, string textField, string? text, StringFilterOperator filterOperator)
    {
        var items = data ?? Enumerable.Empty<TItem>();
        if (string.IsNullOrEmpty(text)) return items;
        var request = new DataSourceRequest();
        request.Filters.Add(new FilterDescriptor(textField, ToFilterOperator(filterOperator), text));
        return items.ToDataSourceResult(request).Data.Cast<TItem>();
    }

    public static FilterOperator ToFilterOperator(StringFilterOperator filterOperator) => filterOperator switch
    {
        StringFilterOperator.Contains => FilterOperator.Contains,
        StringFilterOperator.EndsWith => FilterOperator.EndsWith,
        StringFilterOperator.IsEqualTo => FilterOperator.IsEqualTo,
        _ => FilterOperator.StartsWith
    };

    public static string NoData(IServiceProvider services)
        => (services.GetService(typeof(ITelerikStringLocalizer)) as ITelerikStringLocalizer).Text("List_NoData");
}

public abstract class TelerikListBase<TItem, TValue> : TelerikInputBase<TValue>
{
    [Inject] protected IServiceProvider Services { get; set; } = default!;

    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string TextField { get; set; } = "Text";
    [Parameter] public string ValueField { get; set; } = "Value";
    [Parameter] public RenderFragment<TItem>? ItemTemplate { get; set; }
    [Parameter] public bool Filterable { get; set; }
    [Parameter] public StringFilterOperator FilterOperator { get; set; } = StringFilterOperator.StartsWith;

    protected bool Open { get; set; }
    protected string FilterText { get; set; } = string.Empty;

    protected TValue ValueOf(TItem item) => item is TValue plain && !FieldAccess.HasField(item, ValueField)
        ? plain
        : FieldAccess.GetValue<TValue>(item, ValueField)!;

    protected string TextOf(TItem item) => FieldAccess.HasField(item, TextField) ? FieldAccess.GetText(item, TextField) : item?.ToString() ?? string.Empty;

    protected virtual IEnumerable<TItem> Items => Data ?? Enumerable.Empty<TItem>();

    protected TItem? SelectedItem => Items.FirstOrDefault(item => EqualityComparer<TValue>.Default.Equals(ValueOf(item), Value));

    protected void Close()
    {
        Open = false;
        FilterText = string.Empty;
    }

    protected async Task PickAsync(TValue value)
    {
        Close();
        await SetValueAsync(value);
        await RaiseChangeAsync();
    }

    protected void RenderItems(RenderTreeBuilder builder, IEnumerable<TItem> items)
    {
        builder.OpenElement(0, "ul");
        builder.AddAttribute(1, "class", "k-list-ul");
        builder.AddAttribute(2, "role", "listbox");
        var any = false;
        foreach (var item in items)
        {
            any = true;
            var value = ValueOf(item);
            builder.OpenElement(3, "li");
            builder.AddAttribute(4, "class", EqualityComparer<TValue>.Default.Equals(value, Value) ? "k-list-item k-selected" : "k-list-item");
            builder.AddAttribute(5, "role", "option");
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create(this, () => PickAsync(value)));
            if (ItemTemplate != null) builder.AddContent(7, ItemTemplate(item));
            else builder.AddContent(8, TextOf(item));
            builder.CloseElement();
        }
        if (!any)
        {
            builder.OpenElement(9, "li");
            builder.AddAttribute(10, "class", "k-no-data");
            builder.AddContent(11, PopupList.NoData(Services));
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

public class TelerikDropDownList<TItem, TValue> : TelerikListBase<TItem, TValue>
{
    /// <summary>Text of the empty choice, which gives the default value.</summary>
    [Parameter] public string? DefaultText { get; set; }
    [Parameter] public RenderFragment<TItem>? ValueTemplate { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var selected = SelectedItem;
        var hasSelected = selected != null && Items.Any(item => EqualityComparer<TValue>.Default.Equals(ValueOf(item), Value));
        builder.OpenElement(0, "span");
        builder.AddAttribute(2, "class", CssClass("k-dropdownlist k-picker"));
        builder.AddAttribute(3, "style", $"position:relative;display:inline-block;{WidthStyle}");
        builder.OpenElement(4, "button");
        builder.AddAttribute(5, "type", "button");
        builder.AddAttribute(6, "id", Id);
        builder.AddAttribute(7, "class", "k-input-inner");
        builder.AddAttribute(8, "style", "width:100%;text-align:left;");
        builder.AddAttribute(9, "disabled", !Enabled);
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => Open = !Open));
        if (hasSelected && ValueTemplate != null) builder.AddContent(11, ValueTemplate(selected!));
        else builder.AddContent(12, hasSelected ? TextOf(selected!) : DefaultText);
        builder.AddMarkupContent(13, "<span class=\"k-input-button\" aria-hidden=\"true\"> &#9662;</span>");
        builder.CloseElement();
        if (Open && Enabled)
        {
            PopupList.RenderCloser(builder, this, Close);
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "k-popup k-list-container");
            builder.AddAttribute(22, "style", PopupList.PopupStyle);
            if (Filterable)
            {
                builder.OpenElement(23, "input");
                builder.AddAttribute(24, "class", "k-textbox k-list-filter");
                builder.AddAttribute(25, "value", FilterText);
                builder.AddAttribute(26, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => FilterText = e.Value?.ToString() ?? string.Empty));
                builder.CloseElement();
            }
            if (DefaultText != null)
            {
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "k-list-optionlabel");
                builder.AddAttribute(29, "onclick", EventCallback.Factory.Create(this, () => PickAsync(default!)));
                builder.AddContent(30, DefaultText);
                builder.CloseElement();
            }
            builder.OpenRegion(31);
            RenderItems(builder, PopupList.Filter(Items, TextField, FilterText, FilterOperator));
            builder.CloseRegion();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

public class TelerikComboBox<TItem, TValue> : TelerikListBase<TItem, TValue>
{
    /// <summary>When set, the combo box asks it for its items, passing the typed filter in the request.</summary>
    [Parameter] public EventCallback<ComboBoxReadEventArgs> OnRead { get; set; }
    [Parameter] public string? Placeholder { get; set; }
    [Parameter] public bool ClearButton { get; set; } = true;
    /// <summary>Accepted and ignored: only sets the rendered size.</summary>
    [Parameter] public string? Size { get; set; }

    private List<TItem> _readItems = new();
    private bool _readOnce;

    protected override IEnumerable<TItem> Items => OnRead.HasDelegate ? _readItems : base.Items;

    protected override async Task OnParametersSetAsync()
    {
        if (OnRead.HasDelegate && !_readOnce)
        {
            _readOnce = true;
            await ReadAsync();
        }
    }

    /// <summary>Reads the items again (through OnRead) with the current filter.</summary>
    public void Rebind()
    {
        _ = InvokeAsync(async () =>
        {
            await ReadAsync();
            StateHasChanged();
        });
    }

    private async Task ReadAsync()
    {
        if (!OnRead.HasDelegate) return;
        var request = new DataSourceRequest();
        if (!string.IsNullOrEmpty(FilterText))
        {
            request.Filters.Add(new FilterDescriptor(TextField, PopupList.ToFilterOperator(FilterOperator), FilterText));
        }
        var args = new ComboBoxReadEventArgs(request);
        await OnRead.InvokeAsync(args);
        _readItems = FieldAccess.AsObjects(args.Data).OfType<TItem>().ToList();
    }

    private async Task TypeAsync(string text)
    {
        FilterText = text;
        Open = true;
        if (OnRead.HasDelegate) await ReadAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var selected = SelectedItem;
        var hasSelected = selected != null && Items.Any(item => EqualityComparer<TValue>.Default.Equals(ValueOf(item), Value));
        builder.OpenElement(0, "span");
        builder.AddAttribute(2, "class", CssClass("k-combobox k-input"));
        builder.AddAttribute(3, "style", $"position:relative;display:inline-flex;{WidthStyle}");
        builder.OpenElement(4, "input");
        builder.AddAttribute(5, "type", "text");
        builder.AddAttribute(6, "id", Id);
        builder.AddAttribute(7, "class", "k-input-inner");
        builder.AddAttribute(8, "style", "flex:1;min-width:0;");
        builder.AddAttribute(9, "placeholder", Placeholder);
        builder.AddAttribute(10, "disabled", !Enabled);
        builder.AddAttribute(11, "value", Open ? FilterText : hasSelected ? TextOf(selected!) : string.Empty);
        builder.AddAttribute(12, "onfocus", EventCallback.Factory.Create(this, () => Open = true));
        // Without Filterable the typed text is replaced by an empty filter, so the input shows
        // nothing while the list is open. Telerik's combo box keeps the typed text in its input.
        builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => TypeAsync(Filterable ? e.Value?.ToString() ?? string.Empty : string.Empty)));
        builder.CloseElement();
        if (ClearButton && hasSelected && Enabled)
        {
            builder.OpenElement(14, "button");
            builder.AddAttribute(15, "type", "button");
            builder.AddAttribute(16, "class", "k-clear-value");
            builder.AddAttribute(17, "onclick", EventCallback.Factory.Create(this, () => PickAsync(default!)));
            builder.AddContent(18, "\u00d7");
            builder.CloseElement();
        }
        builder.OpenElement(19, "button");
        builder.AddAttribute(20, "type", "button");
        builder.AddAttribute(21, "class", "k-input-button");
        builder.AddAttribute(22, "disabled", !Enabled);
        builder.AddAttribute(23, "onclick", EventCallback.Factory.Create(this, () => Open = !Open));
        builder.AddContent(24, "\u25be");
        builder.CloseElement();
        if (Open && Enabled)
        {
            PopupList.RenderCloser(builder, this, Close);
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "k-popup k-list-container");
            builder.AddAttribute(32, "style", PopupList.PopupStyle);
            builder.OpenRegion(33);
            RenderItems(builder, OnRead.HasDelegate ? Items : PopupList.Filter(Items, TextField, FilterText, FilterOperator));
            builder.CloseRegion();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/// <summary>Several values picked from a list; the picked items show as chips that can be removed.</summary>
public class TelerikMultiSelect<TItem, TValue> : TelerikInputBase<List<TValue>>
{
    [Inject] private IServiceProvider Services { get; set; } = default!;

    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string TextField { get; set; } = "Text";
    [Parameter] public string ValueField { get; set; } = "Value";
    [Parameter] public string? Placeholder { get; set; }
    /// <summary>Closes the list after each pick.</summary>
    [Parameter] public bool AutoClose { get; set; } = true;
    [Parameter] public RenderFragment? HeaderTemplate { get; set; }
    [Parameter] public RenderFragment<TItem>? ItemTemplate { get; set; }

    private bool _open;

    private TValue ValueOf(TItem item) => FieldAccess.GetValue<TValue>(item, ValueField)!;

    private bool IsPicked(TValue value) => Value != null && Value.Contains(value);

    private async Task ToggleAsync(TValue value)
    {
        var values = Value == null ? new List<TValue>() : new List<TValue>(Value);
        if (!values.Remove(value)) values.Add(value);
        if (AutoClose) _open = false;
        Value = null!;
        await SetValueAsync(values);
        await RaiseChangeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var items = Data ?? Enumerable.Empty<TItem>();
        builder.OpenElement(0, "div");
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", CssClass("k-multiselect k-input"));
        builder.AddAttribute(4, "style", $"position:relative;display:inline-flex;flex-wrap:wrap;gap:2px;min-height:1.8em;{WidthStyle}");
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create(this, () => { if (Enabled) _open = true; }));
        var picked = items.Where(item => IsPicked(ValueOf(item))).ToList();
        foreach (var item in picked)
        {
            var value = ValueOf(item);
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "class", "k-chip");
            builder.AddContent(8, FieldAccess.GetText(item, TextField));
            if (Enabled)
            {
                builder.OpenElement(9, "button");
                builder.AddAttribute(10, "type", "button");
                builder.AddAttribute(11, "class", "k-chip-remove-action");
                builder.AddAttribute(12, "onclick", EventCallback.Factory.Create(this, () => ToggleAsync(value)));
                builder.AddEventStopPropagationAttribute(13, "onclick", true);
                builder.AddContent(14, "\u00d7");
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        // The placeholder is a plain span, and there is no text input to type into. Telerik's
        // multi-select has an input that shows the placeholder and takes typed text.
        if (picked.Count == 0)
        {
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "k-input-placeholder");
            builder.AddContent(17, Placeholder);
            builder.CloseElement();
        }
        if (_open && Enabled)
        {
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "k-popup-closer");
            builder.AddAttribute(20, "style", "position:fixed;inset:0;z-index:10000;");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create(this, () => _open = false));
            builder.AddEventStopPropagationAttribute(22, "onclick", true);
            builder.CloseElement();
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "k-popup k-list-container");
            builder.AddAttribute(25, "style", PopupList.PopupStyle);
            builder.AddEventStopPropagationAttribute(26, "onclick", true);
            if (HeaderTemplate != null)
            {
                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "k-list-header");
                builder.AddContent(29, HeaderTemplate);
                builder.CloseElement();
            }
            builder.OpenElement(30, "ul");
            builder.AddAttribute(31, "class", "k-list-ul");
            foreach (var item in items)
            {
                var value = ValueOf(item);
                builder.OpenElement(32, "li");
                builder.AddAttribute(33, "class", IsPicked(value) ? "k-list-item k-selected" : "k-list-item");
                builder.AddAttribute(34, "onclick", EventCallback.Factory.Create(this, () => ToggleAsync(value)));
                if (ItemTemplate != null) builder.AddContent(35, ItemTemplate(item));
                else builder.AddContent(36, FieldAccess.GetText(item, TextField));
                builder.CloseElement();
            }
            if (!items.Any())
            {
                builder.OpenElement(37, "li");
                builder.AddAttribute(38, "class", "k-no-data");
                builder.AddContent(39, PopupList.NoData(Services));
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

public class TelerikRadioGroup<TItem, TValue> : TelerikInputBase<TValue>
{
    [Parameter] public IEnumerable<TItem>? Data { get; set; }
    [Parameter] public string TextField { get; set; } = "Text";
    [Parameter] public string ValueField { get; set; } = "Value";
    [Parameter] public RadioGroupLayout Layout { get; set; } = RadioGroupLayout.Vertical;

    private readonly string _name = "k-radio-" + Guid.NewGuid().ToString("N");

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "ul");
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", CssClass(Layout == RadioGroupLayout.Horizontal ? "k-radio-list k-list-horizontal" : "k-radio-list"));
        builder.AddAttribute(4, "style", Layout == RadioGroupLayout.Horizontal ? "display:flex;gap:1em;list-style:none;padding:0;" : "list-style:none;padding:0;");
        var index = 0;
        foreach (var item in Data ?? Enumerable.Empty<TItem>())
        {
            var value = FieldAccess.GetValue<TValue>(item, ValueField)!;
            var inputId = $"{_name}-{index++}";
            builder.OpenElement(5, "li");
            builder.AddAttribute(6, "class", "k-radio-list-item");
            builder.OpenElement(7, "input");
            builder.AddAttribute(8, "type", "radio");
            builder.AddAttribute(9, "id", inputId);
            builder.AddAttribute(10, "name", _name);
            builder.AddAttribute(11, "class", "k-radio");
            builder.AddAttribute(12, "disabled", !Enabled);
            builder.AddAttribute(13, "checked", EqualityComparer<TValue>.Default.Equals(value, Value));
            builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async _ =>
            {
                await SetValueAsync(value);
                await RaiseChangeAsync();
            }));
            builder.CloseElement();
            builder.OpenElement(15, "label");
            builder.AddAttribute(16, "for", inputId);
            builder.AddAttribute(17, "class", "k-radio-label");
            builder.AddContent(18, FieldAccess.GetText(item, TextField));
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
