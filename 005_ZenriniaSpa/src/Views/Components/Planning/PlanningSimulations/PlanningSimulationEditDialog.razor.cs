/*
 * Shows a modal window for creating or editing a planning simulation and reports the outcome to a
 * callback supplied by the caller. Nothing renders until Show is called. Show resets the focus and
 * id state, fills a default date range on unsaved entities, wraps the entity in a fresh model and
 * makes the window visible. The render tree nests a title, an edit form with a validator and three
 * inputs bound directly to the entity, and OK/Cancel buttons. OK validates, saves through the
 * shared state service inside the application's wait-and-catch wrapper, then closes. Cancel asks
 * for confirmation only when the validator's context reports modifications.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningSimulations;

public class PlanningSimulationEditDialog : ComponentBase
{
    [Inject]
    private IAppCommonsService AppCommons { get; init; }

    [Inject]
    private IdProviderService IdProvider { get; init; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; init; }

    [Inject]
    private PlanningSimulationsSharedStateService PlanningSimulationsState { get; init; }

    /// <summary>
    /// Starts with an empty entity so that Model.PlanningSimulation is never null before the first
    /// Show; Show replaces the whole model each time.
    /// </summary>
    private PlanningSimulationsEditDialogModel Model { get; set; } = new PlanningSimulationsEditDialogModel();

    private bool IsVisible { get; set; }

    /// <summary>
    /// Set by the reference capture in BuildFormContent, so it exists only once the form has
    /// rendered; the OK and Cancel handlers use it, and their buttons exist only while the form is
    /// rendered.
    /// </summary>
    private AsFluentValidator Validator { get; set; }

    /// <summary>
    /// Makes the focus call in OnAfterRender run once per Show instead of after every re-render,
    /// such as the one each ValueChanged edit triggers.
    /// </summary>
    private bool _defaultFocusSet;

    /// <summary>
    /// Replaced on every Show, so only the latest caller is notified when the window closes.
    /// </summary>
    private Action<DialogClosedResult, PlanningSimulation2> _closedCallback;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden, the form, validator and inputs are dropped from the tree, so each Show
        // rebuilds them with fresh validation state.
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "350px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-planning-simulations-edit-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
        builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    private void BuildTitle(RenderTreeBuilder builder)
    {
        // IsNewEntity means Id == 0; a saved entity with Id 42 gets a title built from the
        // PlanningSimulation string followed by " - [ID 42]".
        if (Model.IsNewEntity)
        {
            builder.AddContent(6, MainStrings.PlannedSimulationEditDialog_TitleNew);
            return;
        }

        builder.AddContent(7, HtmlHelper.ToHtml(new[]
        {
            DataStrings.PlanningSimulation, " - [ID ", Model.PlanningSimulation.Id.ToString(), "]"
        }));
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(9);
        builder.AddAttribute(10, "Model", Model);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildFormContent);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(42);
        builder.AddAttribute(43, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
        builder.AddAttribute(44, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
        builder.CloseComponent();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(12);
        // Stores the validator instance; ConfirmDialog validates through it and CancelDialog reads
        // its Context to detect edits.
        builder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(15, "fieldset");
        builder.AddAttribute(16, "class", "as-planning-simulations-edit-dialog__form grid-form");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "as-planning-simulations-edit-dialog__name");
        builder.OpenComponent<AsTextBox>(19);
        // OnAfterRender builds its "#" selector with the same GetId("name") call, so the two must
        // stay in sync for the default focus to find this box.
        builder.AddAttribute(20, "Id", IdProvider.GetId("name"));
        builder.AddAttribute(21, "Label", DataStrings.PlanningSimulations_Name);
        // Validate names the property that validation messages attach to, while the ValueChanged
        // lambda writes edits directly into the entity object that Show received, not into a copy
        // held by the dialog.
        builder.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.PlanningSimulation.Name));
        builder.AddAttribute(23, "Value", Model.PlanningSimulation.Name);
        builder.AddAttribute(24, "ValueChanged",
            EventCallback.Factory.Create<string>(this, new Action<string>(value => Model.PlanningSimulation.Name = value)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "as-planning-simulations-edit-dialog__from-date");
        builder.OpenComponent<AsDatePicker<DateTime>>(28);
        builder.AddAttribute(29, "Label", DataStrings.PlanningSimulations_FromDate);
        builder.AddAttribute(30, "Validate", (Expression<Func<DateTime>>)(() => Model.PlanningSimulation.FromDate));
        builder.AddAttribute(31, "Value", Model.PlanningSimulation.FromDate);
        builder.AddAttribute(32, "ValueChanged",
            EventCallback.Factory.Create<DateTime>(this, new Action<DateTime>(value => Model.PlanningSimulation.FromDate = value)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "as-planning-simulations-edit-dialog__to-date");
        builder.OpenComponent<AsDatePicker<DateTime>>(36);
        builder.AddAttribute(37, "Label", DataStrings.PlanningSimulations_ToDate);
        builder.AddAttribute(38, "Validate", (Expression<Func<DateTime>>)(() => Model.PlanningSimulation.ToDate));
        builder.AddAttribute(39, "Value", Model.PlanningSimulation.ToDate);
        builder.AddAttribute(40, "ValueChanged",
            EventCallback.Factory.Create<DateTime>(this, new Action<DateTime>(value => Model.PlanningSimulation.ToDate = value)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Show clears _defaultFocusSet, so the first render after Show, the one that contains the name
    /// box, moves focus there; later renders return early.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_defaultFocusSet)
        {
            return;
        }

        _defaultFocusSet = true;

        CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
    }

    private async void ConfirmDialog()
    {
        // Failed validation leaves the window open with its messages shown.
        if (!await Validator.ValidateAsync())
        {
            return;
        }

        var entity = Model.PlanningSimulation;

        // A non-null result means the save failed inside the wrapper; the dialog then stays open
        // so the user can correct the data and retry.
        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            async () =>
            {
                entity = await PlanningSimulationsState.SaveEntityAsync(entity);
            });

        if (error != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An untouched form closes at once with the default Cancel result, without any prompt.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify();
            return;
        }

        // The window closes only if the user confirms discarding the changes; otherwise it stays
        // open with the edits intact.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => { CloseAndNotify(); });
    }

    /// <summary>
    /// Hide runs before the callback so that a callback which calls Show again is not undone by a
    /// later Hide; the callback receives the entity held by the model.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result = DialogClosedResult.Cancel)
    {
        Hide();

        _closedCallback?.Invoke(result, Model.PlanningSimulation);
    }

    private void Hide()
    {
        IsVisible = false;
        // The re-render makes BuildRenderTree return early, which removes the window from the
        // page.
        StateHasChanged();
    }

    /// <summary>
    /// Only entities whose Id is not positive get defaults, so saved ones keep their dates.
    /// FromDate comes from today plus one month, and ToDate from that FromDate. A negative Id
    /// receives defaults here even though IsNewEntity, which tests for zero, is false.
    /// </summary>
    private static void SetDefaultDataRange(PlanningSimulation2 simulation)
    {
        if (simulation.Id > 0)
        {
            return;
        }

        simulation.FromDate = UtilDateTime.GetStartOfMonth(UtilDateTime.Today.AddMonths(1));
        simulation.ToDate = UtilDateTime.GetEndOfMonth(simulation.FromDate);
    }

    /// <summary>
    /// Order matters. The defaults must be applied before the model wraps the entity, and the focus
    /// flag and id provider are reset before StateHasChanged triggers the render that uses them.
    /// </summary>
    public void Show(PlanningSimulation2 simulation, Action<DialogClosedResult, PlanningSimulation2> closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();
        SetDefaultDataRange(simulation);
        Model = new PlanningSimulationsEditDialogModel(simulation);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}
