/*
 * Shows a modal for picking a planning rule type, optionally preselected, and returns the choice
 * through a callback. Show stores the callback, builds a model around the given value and makes
 * the dialog visible, without loading anything. Confirm validates first, then passes an Ok result
 * and the selected value. Cancel passes a Cancel result and always null, and it never prompts
 * about changes. In both cases the callback runs before Hide.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
#pragma warning disable CS8618
// ReSharper disable UnusedAutoPropertyAccessor.Global

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningRuleTypeSelection;

public sealed partial class PlanningRuleTypeSelectionDialog : ComponentBase
{
    private Action<DialogClosedEventArgs, object?>? _callback;
    /// <summary>
    /// Show never resets this flag, so focus moves to the input only on the component's first
    /// render.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject] private IdProviderService IdProvider { get; set; } = null!;

    [Inject] private Services.ICommonsJsInterop CommonsJs { get; set; } = null!;
    private bool IsVisible { get; set; }
    
    private AsFluentValidator Validator { get; set; } = null!;
    private PlanningRuleTypeSelectionDialogModel Model { get; set; } = new();

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_defaultFocusSet) return;
        
        _defaultFocusSet = true;
        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("planning-rule-type")}");
    }

    private void ConfirmDialog()
    {
        if (!Validator.Context.Validate())
            return;

        // The value is passed as object, boxed from the nullable enum. The caller receives it
        // while the dialog is still visible.
        _callback?.Invoke(new(DialogResult.Ok), Model.SelectedValue);
        Hide();
    }

    private void CancelDialog()
    {
        _callback?.Invoke(new(DialogResult.Cancel), null);
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }


    /// <summary>
    /// Mostra el diàleg i permet seleccionar un <see cref="PlanningRuleType"/>.
    /// </summary>
    /// <param name="selectedValue">Valor seleccionat</param>
    /// <param name="callback">Retorna el tancament del diàleg i el <see cref="PlanningRuleType"/> seleccionat</param>
    public void Show(PlanningRuleType? selectedValue, Action<DialogClosedEventArgs, object?> callback)
    {
        _callback = callback;

        // Replacing the model also rebuilds the translated item list.
        Model = new(selectedValue);

        IsVisible = true;
        StateHasChanged();
    }
}
