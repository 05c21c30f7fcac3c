using System.Linq.Expressions;
using Gallerio.Zenrinia.DomainModel.Companies;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Companies;

/// <summary>
/// Drop-down of the company's employee categories, indented by level (labels rendered as markup), with an empty item for no
/// category. With <see cref="OnlyWithEmployees"/> it offers only the categories that hold an
/// employee, themselves or in a sub-category.
/// </summary>
public sealed class EmployeeCategoriesDropDownList : ComponentBase
{
    private IEnumerable<LongValueLabel> _items = Array.Empty<LongValueLabel>();

    [Inject] private EmployeeCategoriesSharedStateService EmployeeCategoriesState { get; set; } = null!;

    [Inject] private EmployeesSharedStateService EmployeesState { get; set; } = null!;

    [Parameter] public string Label { get; set; } = string.Empty;

    [Parameter] public string? Placeholder { get; set; }

    [Parameter] public Expression<Func<long?>>? Validate { get; set; }

    [Parameter] public bool OnlyWithEmployees { get; set; }

    [Parameter] public long? IdSelectedEmployeeCategory { get; set; }

    [Parameter] public EventCallback<long?> IdSelectedEmployeeCategoryChanged { get; set; }

    protected override async Task OnInitializedAsync()
    {
        var items = await EmployeeCategoriesState.GetEmployeeCategoriesSpacedItemsAsync();

        if (OnlyWithEmployees)
        {
            var categories = await EmployeeCategoriesState.GetEntitiesAsync();
            var idCategoriesWithEmployees = (await EmployeesState.GetEntitiesAsync()).Select(o => o.IdEmployeeCategory).ToHashSet();

            items = items.Where(item =>
            {
                var idCategory = item.Value.GetValueOrDefault();
                return idCategoriesWithEmployees.Contains(idCategory)
                       || EmployeeCategory2.GetIdsChildCategories(categories, idCategory).Any(idCategoriesWithEmployees.Contains);
            });
        }

        _items = items.ToArray();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsDropDownList<LongValueLabel, long?>>(0);
        builder.AddAttribute(1, "Label", Label);
        builder.AddAttribute(2, "Placeholder", Placeholder);
        builder.AddAttribute(3, "ShowDefaultItem", true);
        builder.AddAttribute(4, "Items", _items);
        builder.AddAttribute(5, "Validate", Validate);
        builder.AddAttribute(6, "Value", IdSelectedEmployeeCategory);
        // The pick is kept, so this list's own re-render after it shows it, whether or not the parent passes it back.
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => IdSelectedEmployeeCategoryChanged.InvokeAsync(IdSelectedEmployeeCategory = value)));
        // The spaced labels are markup (an indented span per level).
        builder.AddAttribute(8, "IsHtmlText", true);
        builder.CloseComponent();
    }
}
