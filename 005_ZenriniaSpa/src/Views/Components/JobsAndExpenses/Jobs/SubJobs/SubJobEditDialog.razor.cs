/*
 * Shows a modal dialog, with its own model, for editing a sub-job's code, name and Value1. Show
 * builds a fresh model from the given job and the existing sub-jobs, stores the callback, resets
 * the id provider and focus flag, then makes the dialog visible. While hidden the render tree is
 * empty. OK validates through the captured fluent validator and closes only when the form is
 * valid. Cancel closes at once if nothing changed and otherwise asks the user to confirm
 * discarding changes; every close hides the dialog and passes the result and job to the callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs.SubJobs;

/// <summary>
/// Pairs the sub-job being edited with the current sub-jobs. The parameterless constructor gives a
/// new Job2 and an empty list, and the two-argument constructor overwrites that empty default with
/// the caller's sequence.
/// </summary>
public class SubJobEditDialogModel
{
    public SubJobEditDialogModel()
    {
        Job = new();
    }

    public SubJobEditDialogModel(Gallerio.Zenrinia.DomainModel.Jobs.Job2 job, IEnumerable<Gallerio.Zenrinia.DomainModel.Jobs.Job2> currentSubJobs)
    {
        Job = job;
        CurrentSubJobs = currentSubJobs;
    }

    public Gallerio.Zenrinia.DomainModel.Jobs.Job2 Job { get; init; }
    /// <summary>
    /// Any Id of 0 or below counts as new, so the title shows the "new" text instead of the ID.
    /// </summary>
    public bool IsNewEntity => this.Job.Id <= 0;

    public IEnumerable<Gallerio.Zenrinia.DomainModel.Jobs.Job2> CurrentSubJobs { get; set; } = Enumerable.Empty<Gallerio.Zenrinia.DomainModel.Jobs.Job2>();
}
public class SubJobEditDialog : ComponentBase
{
    /// <summary>
    /// Show replaces it on every opening.
    /// </summary>
    private SubJobEditDialogModel Model { get; set; } = new();

    /// <summary>
    /// Set by Show and may be null; in that case closing only hides the dialog.
    /// </summary>
    private System.Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Jobs.Job2> _closedCallback;

    /// <summary>
    /// Show clears it, so the first render after opening moves focus into the code textbox once.
    /// </summary>
    private bool _defaultFocusSet;

    #region Injected dependencies
    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
    #endregion

    #region UI elements
    private bool IsVisible { get; set; }
    private AsFluentValidator Validator { get; set; } = null!;
    #endregion

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // OnAfterRender runs after every render; the flag limits this to one focus attempt.
            // The selector uses the same IdProvider key, "code", as the code textbox.
            this.CommonsJs.FocusInputFromBlazor("#" + this.IdProvider.GetId("code"), true);
        }
    }

    private void ConfirmDialog()
    {
        // Validator is captured during render, so this relies on the dialog having been rendered
        // while visible.
        var isValid = Validator.Context.Validate();
        if (!isValid)
        {
            return;
        }
        this.CloseAndNotify(DialogClosedResult.Saved);
    }
    private void CancelDialog()
    {
        // An unmodified form closes without a prompt. Otherwise closing happens only in the
        // confirm callback, so declining leaves the dialog open.
        var isModified = Validator.Context.IsModified();
        if (!isModified)
        {
            this.CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            this.CloseAndNotify(DialogClosedResult.Cancel);
        }, null);
    }
    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hides before invoking the callback. On Cancel the job still carries any edits, because
        // the inputs write straight into Model.Job.
        this.Hide();
        this._closedCallback?.Invoke(result, Model.Job);
    }
    private void Hide()
    {
        this.IsVisible = false;
        this.StateHasChanged();
    }

    public void Show(Gallerio.Zenrinia.DomainModel.Jobs.Job2 job, IEnumerable<Gallerio.Zenrinia.DomainModel.Jobs.Job2> currentSubJobs, System.Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Jobs.Job2> closedCallback = null)
    {
        _defaultFocusSet = false;
        // Resets the id provider before the model changes and before the render that asks it for
        // ids.
        IdProvider.Reset();
        Model = new SubJobEditDialogModel(job, currentSubJobs);
        _closedCallback = closedCallback;
        this.IsVisible = true;
        this.StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden nothing renders, so neither the validator nor the inputs exist.
        if (!this.IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-subjob-edit-dialog");
        builder.AddAttribute(3, "IsVisible", this.IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
        {
            if (this.Model.IsNewEntity)
            {
                titleBuilder.AddContent(5, MainStrings.JobEditDialog_TitleNew);
                return;
            }
            // For Id 42 the parts are DataStrings.Job, " - [ID ", "42" and "]", joined by
            // HtmlHelper.ToHtml.
            titleBuilder.AddContent(6, HtmlHelper.ToHtml(new[] { DataStrings.Job, " - [ID ", this.Model.Job.Id.ToString(), "]" }));
        }));
        builder.AddAttribute(7, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<AsEditForm>(8);
            contentBuilder.AddAttribute(9, "Model", this.Model);
            contentBuilder.AddAttribute(10, "ChildContent", (RenderFragment)(formBuilder =>
            {
                formBuilder.OpenComponent<AsFluentValidator>(11);
                formBuilder.AddComponentReferenceCapture(12, value => this.Validator = (AsFluentValidator)value);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(14, "fieldset");
                formBuilder.AddAttribute(15, "class", "as-subjob-edit-dialog__form grid-form");

                formBuilder.OpenElement(16, "div");
                formBuilder.AddAttribute(17, "class", "as-subjob-edit-dialog__code");
                formBuilder.OpenComponent<AsTextBox>(18);
                formBuilder.AddAttribute(19, "Id", this.IdProvider.GetId("code"));
                formBuilder.AddAttribute(20, "Label", DataStrings.Jobs_Code);
                formBuilder.AddAttribute(21, "Validate", (Expression<Func<string>>)(() => this.Model.Job.Code));
                formBuilder.AddAttribute(22, "Value", this.Model.Job.Code);
                // Each keystroke's value is assigned to Model.Job.Code, so the job object passed
                // to Show is changed in place, not on a copy.
                formBuilder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => this.Model.Job.Code = value)));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(25, "div");
                formBuilder.AddAttribute(26, "class", "as-subjob-edit-dialog__name");
                formBuilder.OpenComponent<AsTextBox>(27);
                formBuilder.AddAttribute(28, "Id", this.IdProvider.GetId("name"));
                formBuilder.AddAttribute(29, "Label", DataStrings.Jobs_Name);
                formBuilder.AddAttribute(30, "Validate", (Expression<Func<string>>)(() => this.Model.Job.Name));
                formBuilder.AddAttribute(31, "Value", this.Model.Job.Name);
                formBuilder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<string>(this, new Action<string>(value => this.Model.Job.Name = value)));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(34, "div");
                formBuilder.AddAttribute(35, "class", "as-subjob-edit-dialog__value1");
                formBuilder.OpenComponent<AsNumericTextBox<decimal>>(36);
                // Value1 is edited with two decimal places.
                formBuilder.AddAttribute(37, "Decimals", 2);
                formBuilder.AddAttribute(38, "Label", DataStrings.Jobs_Value1);
                formBuilder.AddAttribute(39, "Validate", (Expression<Func<decimal>>)(() => this.Model.Job.Value1));
                formBuilder.AddAttribute(40, "Value", this.Model.Job.Value1);
                formBuilder.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<decimal>(this, new Action<decimal>(value => this.Model.Job.Value1 = value)));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }));
            contentBuilder.CloseComponent();

            contentBuilder.OpenComponent<DefaultWindowButtons>(43);
            // OK and Cancel go to ConfirmDialog and CancelDialog, which own all the close logic.
            contentBuilder.AddAttribute(44, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            contentBuilder.AddAttribute(45, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
