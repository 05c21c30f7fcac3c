/*
 * Shows a modal dialog for creating or editing one WorkRisk2, where the only editable field is its
 * name. A caller opens it with Show, which wraps the given entity in a fresh
 * WorkRiskEditDialogModel, stores the close callback and makes the window visible. The name text
 * box writes straight into that entity. OK runs the validator captured from the form and saves
 * through the shared work-risk state. OK and Cancel both end in CloseAndNotify, which hides the
 * window and passes the result and the same entity back to the caller.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.HR.WorkRisks;

public class WorkRiskEditDialog : ComponentBase
{
    #region Fields

    /// <summary>
    /// Set by each Show call and invoked once per close. It may be null, in which case closing only
    /// hides the window.
    /// </summary>
    private Action<DialogClosedResult, WorkRisk2>? _closedCallback;
    /// <summary>
    /// Ensures the name box is focused once per opening; Show clears it again.
    /// </summary>
    private bool _defaultFocusSet;

    #endregion
    #region Private properties

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;
    [Inject]
    private IdProviderService IdProvider { get; set; } = default!;
    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = default!;
    [Inject]
    private WorkRisksSharedStateService WorkRisksState { get; set; } = default!;
    [Inject]
    private GlobalDialogsStateService GlobalDialogsState { get; set; } = default!;
    /// <summary>
    /// Starts as an empty model so that rendering code has an instance before the first Show call
    /// replaces it.
    /// </summary>
    private WorkRiskEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; } = false;

    /// <summary>
    /// Filled by the component reference capture in BuildForm, so it is only non-null after the
    /// form has rendered while the dialog is visible.
    /// </summary>
    private AsFluentValidator? Validator { get; set; }

    #endregion
    #region Lifecycle

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // The flag is set before the JS call, so later re-renders, such as those after each
        // keystroke, leave focus where the user put it.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }

    #endregion
    #region Rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Rendering nothing while hidden also removes the window and its form, so every Show
        // builds them again from the new Model.
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "450px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-work-risk-edit-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
        builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }
    private void BuildTitle(RenderTreeBuilder title)
    {
        // An entity counts as new when its Id is 0. Otherwise the title shows the entity label
        // followed by its Id, for example "[ID 12]".
        if (Model.IsNewEntity)
        {
            title.AddContent(7, MainStrings.WorkRiskEditDialog_TitleNew);
        }
        else
        {
            title.AddContent(8, HtmlHelper.ToHtml(new[] { DataStrings.WorkRisk, " - [ID ", Model.WorkRisk.Id.ToString(), "]" }));
        }
    }
    private void BuildContent(RenderTreeBuilder content)
    {
        content.OpenComponent<AsEditForm>(9);
        content.AddAttribute(10, "Model", Model);
        content.AddAttribute(11, "ChildContent", (RenderFragment)BuildForm);
        content.CloseComponent();

        content.OpenComponent<DefaultWindowButtons>(12);
        content.AddAttribute(13, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        content.AddAttribute(14, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        content.CloseComponent();
    }
    private void BuildForm(RenderTreeBuilder form)
    {
        form.OpenComponent<AsFluentValidator>(15);
        // Stores the rendered validator instance so that ConfirmDialog and CancelDialog can call
        // it.
        form.AddComponentReferenceCapture(16, value => Validator = (AsFluentValidator)value);
        form.CloseComponent();

        form.OpenElement(17, "fieldset");
        form.AddAttribute(18, "class", "as-work-risk-edit-dialog__form grid-form");

        // Name.
        form.OpenElement(19, "div");
        form.AddAttribute(20, "class", "as-work-risk-edit-dialog__name");
        form.OpenComponent<AsTextBox>(21);
        form.AddAttribute(22, "Id", IdProvider.GetId("name"));
        form.AddAttribute(23, "Label", DataStrings.WorkRisks_Name);
        // The Validate expression points the text box at the Name property checked by
        // WorkRiskEditDialogModelValidator.
        form.AddAttribute(24, "Validate", (Expression<Func<string>>)(() => Model.WorkRisk.Name));
        form.AddAttribute(25, "Value", Model.WorkRisk.Name);
        // Edits are written directly into the WorkRisk2 object given to Show, not into a copy.
        form.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.WorkRisk.Name = value));
        form.CloseComponent();
        form.CloseElement();

        form.CloseElement();
    }

    #endregion
    #region Event callback functions

    private async void ConfirmDialog()
    {
        // Nothing is saved, and the dialog stays open, while validation fails, including the async
        // duplicate-name check.
        if (await Validator!.ValidateAsync())
        {
            var proceed = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Update the entity and save to the server.
                await WorkRisksState.SaveEntityAsync(Model.WorkRisk);
            });
            
            // The dialog closes with Saved only when the wrapped save call yields null; any other
            // result leaves it open.
            if (proceed == null)
            {
                CloseAndNotify(DialogClosedResult.Saved);
            }
        }
    }
    private void CancelDialog()
    {
        // With no modified fields the dialog closes at once. Otherwise the user must confirm
        // discarding the changes, and a denial leaves the dialog open.
        if (!Validator!.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }
        else
        {
            GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            }, denied: null);
        }
    }

    #endregion
    #region Helper functions

    /// <summary>
    /// Hides first, then hands the result and the edited entity to the caller. Because edits go
    /// straight into the entity, a Cancel still returns any typed changes.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        _closedCallback?.Invoke(result, Model.WorkRisk);
        StateHasChanged();
    }
    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    #endregion

    #region Public methods

    public void Show(WorkRisk2 workRisk, Action<DialogClosedResult, WorkRisk2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        // Resetting the id provider gives the newly built controls fresh ids, which the focus call
        // in OnAfterRender looks up by the "name" key.
        IdProvider.Reset();

        Model = new WorkRiskEditDialogModel(workRisk);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    #endregion
}

public class WorkRiskEditDialogModel
{
    private readonly WorkRisk2 _workRisk;
    public WorkRiskEditDialogModel()
    {
        _workRisk = new WorkRisk2();
    }
    public WorkRiskEditDialogModel(WorkRisk2 workRisk)
    {
        _workRisk = workRisk;
    }

    public WorkRisk2 WorkRisk => _workRisk;
    /// <summary>
    /// An Id of 0 marks an entity that has not been saved yet; the title and the duplicate check
    /// both depend on this.
    /// </summary>
    public bool IsNewEntity => _workRisk.Id == 0;
}
