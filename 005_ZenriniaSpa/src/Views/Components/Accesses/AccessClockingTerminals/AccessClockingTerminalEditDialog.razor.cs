/*
 * Shows a modal form for editing one clocking terminal's code, name and terminal id, and saves it
 * through the shared clocking terminals state. Nothing renders until Show swaps in a new model,
 * resets the element ids and the focus flag, and makes the component visible. OK validates through
 * the validator captured from the render tree, saves through the application facade, and closes
 * with Saved only when the facade returns null. Cancel closes at once if the edit context is
 * unmodified and otherwise asks for confirmation first, and both paths hide the dialog before
 * calling the caller's callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessClockingTerminals;

public class AccessClockingTerminalEditDialog : ComponentBase
{
    /// <summary>
    /// Starts with an empty entity so bindings and the title never meet a null model before the
    /// first Show replaces it.
    /// </summary>
    private AccessClockingTerminalEditDialogModel Model { get; set; } = new AccessClockingTerminalEditDialogModel(new ClockingTerminal2());
    /// <summary>
    /// Set by each Show; it may be null, so it is invoked with a null-conditional call.
    /// </summary>
    private Action<DialogClosedResult, ClockingTerminal2> _closedCallback;
    /// <summary>
    /// False means the code box still needs focus; Show clears it so each opening focuses once
    /// after rendering.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    [Inject]
    private ClockingTerminalsSharedStateService AccessClockingTerminalsState { get; set; }

    [Inject]
    private GlobalDialogsStateService GlobalDialogsState { get; set; }

    private bool IsVisible { get; set; }

    /// <summary>
    /// Assigned by the reference capture inside the EditForm, so it only exists once the visible
    /// form has rendered, which is when the OK and Cancel buttons that use it exist.
    /// </summary>
    private AsFluentValidator Validator { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // Poner el foco en el primer control de la captura
        if (_defaultFocusSet == false)
        {
            _defaultFocusSet = true;

            // The selector must use the same "code" key that BuildRenderTree passes to the code
            // text box, or focus lands on nothing.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", true);
        }
    }

    /// <summary>
    /// Invalid input stops here, so nothing is saved and the dialog stays open to show the
    /// messages.
    /// </summary>
    private async void ConfirmDialog()
    {
        if (await Validator.ValidateAsync() == false)
        {
            return;
        }

        var success = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // Guardar en la base de datos
            await AccessClockingTerminalsState.SaveEntityAsync(Model.ClockingTerminal);
        });

        // A non-null result from the facade means the save did not complete normally, so the
        // dialog stays open with the user's edits intact.
        if (success is not null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An untouched form needs no confirmation.
        if (Validator.Context.IsModified() == false)
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    /// <summary>
    /// Hides first, then passes back the same entity instance given to Show; the bindings edit it
    /// in place, so after a Cancel the caller still receives whatever the user typed.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();

        _closedCallback?.Invoke(result, Model.ClockingTerminal);
    }

    private void Hide()
    {
        IsVisible = false;

        StateHasChanged();
    }

    /// <summary>
    /// IdProvider is reset before the render that calls GetId, so the ids rendered and the one
    /// focused come from the same reset state.
    /// </summary>
    public void Show(ClockingTerminal2 clockingTerminal, Action<DialogClosedResult, ClockingTerminal2> closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();

        Model = new AccessClockingTerminalEditDialogModel(clockingTerminal);
        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // A hidden dialog emits no markup at all, so the form, its validator and its edit context
        // are rebuilt on every Show.
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "350px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-access-clocking-terminal-edit-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
        {
            // New means Id is zero, as defined by the model.
            if (Model.IsNewEntity)
            {
                titleBuilder.AddContent(6, MainStrings.AccessClockingTerminalEditDialog_TitleNew);
                return;
            }

            // For an existing terminal with Id 42 the title is the terminal label followed by " -
            // [ID 42]", assembled by HtmlHelper.ToHtml.
            titleBuilder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.AccessClockingTerminal, " - [ID ", Model.ClockingTerminal.Id.ToString(), "]" }));
        }));
        builder.AddAttribute(8, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<EditForm>(9);
            contentBuilder.AddAttribute(10, "Model", Model);
            contentBuilder.AddAttribute(11, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
            {
                formBuilder.OpenComponent<AsFluentValidator>(12);
                // Keeps the validator reference so ConfirmDialog and CancelDialog can validate and
                // read IsModified on this form's context.
                formBuilder.AddComponentReferenceCapture(13, component => Validator = (AsFluentValidator)component);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(14, "fieldset");
                formBuilder.AddAttribute(15, "class", "as-access-clocking-terminal-edit-dialog__form grid-form");

                formBuilder.OpenElement(16, "div");
                formBuilder.AddAttribute(17, "class", "as-access-clocking-terminal-edit-dialog__code");
                formBuilder.OpenComponent<AsTextBox>(18);
                formBuilder.AddAttribute(19, "Id", IdProvider.GetId("code"));
                formBuilder.AddAttribute(20, "Label", DataStrings.ClockingTerminals_Code);
                // Validate names the bound field for validation messages, while Value and
                // ValueChanged write typed text straight into the entity.
                formBuilder.AddAttribute(21, "Validate", (Expression<Func<string>>)(() => Model.ClockingTerminal.Code));
                formBuilder.AddAttribute(22, "Value", Model.ClockingTerminal.Code);
                formBuilder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ClockingTerminal.Code = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(24, "div");
                formBuilder.AddAttribute(25, "class", "as-access-clocking-terminal-edit-dialog__name");
                formBuilder.OpenComponent<AsTextBox>(26);
                formBuilder.AddAttribute(27, "Id", IdProvider.GetId("name"));
                formBuilder.AddAttribute(28, "Label", DataStrings.ClockingTerminals_Name);
                formBuilder.AddAttribute(29, "Validate", (Expression<Func<string>>)(() => Model.ClockingTerminal.Name));
                formBuilder.AddAttribute(30, "Value", Model.ClockingTerminal.Name);
                formBuilder.AddAttribute(31, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ClockingTerminal.Name = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(32, "div");
                formBuilder.AddAttribute(33, "class", "as-access-clocking-terminal-edit-dialog__terminalId");
                formBuilder.OpenComponent<AsTextBox>(34);
                formBuilder.AddAttribute(35, "Id", IdProvider.GetId("terminal-id"));
                formBuilder.AddAttribute(36, "Label", DataStrings.ClockingTerminals_TerminalId);
                formBuilder.AddAttribute(37, "Validate", (Expression<Func<string>>)(() => Model.ClockingTerminal.TerminalId));
                formBuilder.AddAttribute(38, "Value", Model.ClockingTerminal.TerminalId);
                formBuilder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ClockingTerminal.TerminalId = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }));
            contentBuilder.CloseComponent();

            contentBuilder.OpenComponent<DefaultWindowButtons>(40);
            // OK and Cancel are wired to the two closing paths above.
            contentBuilder.AddAttribute(41, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            contentBuilder.AddAttribute(42, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
