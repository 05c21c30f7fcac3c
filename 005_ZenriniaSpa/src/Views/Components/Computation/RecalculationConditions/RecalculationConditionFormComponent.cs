/*
 * Form component for a recalculation condition; it is bound to a model supplied by its parent and
 * disabled when ReadOnly is set. The parent drives it through SetDefaultFocus, Validate and
 * IsModified. The last two delegate to the fluent validator's context, and the formula button only
 * forwards to the parent's OnEditFormulaClicked callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.Computation.RecalculationConditions;

public partial class RecalculationConditionFormComponent : ComponentBase
{
    [Parameter]
    public RecalculationConditionEditDialogModel Model { get; set; } = new();

    [Inject]
    private IdProviderService IdProvider { get; set; } = default!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = default!;

    [Parameter]
    public bool ReadOnly { get; set; }

    [Parameter]
    public Action? OnEditFormulaClicked { get; set; }

    private AsFluentValidator Validator { get; set; } = default!;

    private bool IsEnabled => !ReadOnly;


    /// <summary>
    /// If the parent set no callback, the click does nothing.
    /// </summary>
    private void HandleEditConditionButtonClicked(MouseEventArgs args)
    {
        OnEditFormulaClicked?.Invoke();
    }

    /// <summary>
    /// The "#" selector is built from the id IdProvider returns for the "description" key, so the
    /// markup must use the same key for that input.
    /// </summary>
    public void SetDefaultFocus()
    {
        // Focus in the description
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("description")}", true);
    }

    public bool Validate()
    {
        return Validator.Context.Validate();
    }

    public bool IsModified()
    {
        return Validator.Context.IsModified();
    }
}
