/*
 * A modal dialog component that edits one access day band. Show loads the access configurations
 * from shared state, wraps the given entity in a new dialog model, keeps the caller's callback and
 * asks for a render. While hidden the render tree is empty. When visible it builds a modal window
 * holding an edit form with begin and end time pickers, a configuration combo box, and OK and
 * Cancel buttons. OK closes only if the captured validator passes, while Cancel always closes;
 * both hide the window and pass the result and the edited entity to the callback.
 */
using System;
using System.Linq.Expressions;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Accesses.AccessDayBands;

public class AccessDayBandEditDialog : ComponentBase
{
    #region variables

    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private ICommonsJsInterop CommonsJs { get; set; }
    [Inject] private AccessConfigurationsSharedStateService AccessConfigurationsState { get; set; }

    /// <summary>
    /// Stored by Show and called by CloseAndNotify; when Show gets no callback this stays null and
    /// closing notifies nobody.
    /// </summary>
    private Action<DialogClosedResult, AccessDayBand2> _closedCallback;
    /// <summary>
    /// Cleared by Show and set by the next render, so focus moves to the first field once per
    /// opening rather than on every re-render.
    /// </summary>
    private bool _defaultFocusSet;

    private bool IsVisible { get; set; }

    /// <summary>
    /// Replaced on each Show; the default instance wraps a new empty entity, so the title and form
    /// code never read a null AccessDayBand.
    /// </summary>
    private AccessDayBandEditDialogModel Model { get; set; } = new();

    /// <summary>
    /// Filled by the reference capture in BuildFormFields, so it is only set once the form has
    /// rendered.
    /// </summary>
    private AsFluentValidator Validator { get; set; }

    #endregion

    #region lifecyle events

    /// <summary>
    /// The selector uses the same IdProvider key, "begin-interval", that BuildFormFields gives the
    /// begin picker; if either key changes, focus no longer lands on that input.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_defaultFocusSet) return;

        _defaultFocusSet = true;
        var selectorDefaultFocus = "#" + IdProvider.GetId("begin-interval");
        CommonsJs.FocusInputFromBlazor(selectorDefaultFocus, true);
    }

    #endregion

    #region rendering

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Returning early keeps the window, form and validator out of the tree until Show sets
        // IsVisible.
        if (!IsVisible) return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-access-day-band-edit-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)BuildTitle);
        builder.AddAttribute(7, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    private void BuildTitle(RenderTreeBuilder builder)
    {
        // New entities (Id zero or below) get a fixed title; existing ones show the entity caption
        // with its id, so Id 12 yields the parts "... - [ID 12]" joined by HtmlHelper.ToHtml.
        if (Model.IsNewEntity)
        {
            builder.AddContent(5, MainStrings.AccessDayBandEditDialog_TitleNew);
            return;
        }

        builder.AddContent(6, HtmlHelper.ToHtml(new[]
        {
            DataStrings.AccessDayBand, " - [ID ", Model.AccessDayBand.Id.ToString(), "]"
        }));
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(8);
        builder.AddAttribute(9, "Model", Model);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildFormFields);
        builder.CloseComponent();

        // The buttons sit outside the form, so OK does not submit it; validation runs only through
        // ConfirmDialog.
        builder.OpenComponent<DefaultWindowButtons>(44);
        builder.AddAttribute(45, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(46, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    private void BuildFormFields(RenderTreeBuilder builder)
    {
        // The validator is placed inside the form so it joins the form's edit context; its
        // captured reference is what ConfirmDialog validates.
        builder.OpenComponent<AsFluentValidator>(11);
        builder.AddComponentReferenceCapture(12, component => Validator = (AsFluentValidator)component);
        builder.CloseComponent();

        builder.OpenElement(14, "fieldset");
        builder.AddAttribute(15, "class", "as-access-day-band-edit-dialog__form grid-form");

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "as-access-day-band-edit-dialog__begin-interval");
        builder.OpenComponent<AsTimePicker<DateTime>>(18);
        builder.AddAttribute(19, "Id", IdProvider.GetId("begin-interval"));
        builder.AddAttribute(20, "Label", DataStrings.AccessDayBands_BeginInterval);
        // ValueExpression points at the entity field so validation messages attach to
        // BeginInterval, while Value and ValueChanged go through the model property that keeps
        // only the time of day.
        builder.AddAttribute(21, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.AccessDayBand.BeginInterval));
        builder.AddAttribute(22, "Value", Model.BeginIntervalValue);
        builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.BeginIntervalValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "as-access-day-band-edit-dialog__end-interval");
        builder.OpenComponent<AsTimePicker<DateTime>>(27);
        builder.AddAttribute(28, "Id", IdProvider.GetId("end-interval"));
        builder.AddAttribute(29, "Label", DataStrings.AccessDayBands_EndInterval);
        builder.AddAttribute(30, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.AccessDayBand.EndInterval));
        builder.AddAttribute(31, "Value", Model.EndIntervalValue);
        builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.EndIntervalValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "as-access-day-band-edit-dialog__id-access-configuration");
        builder.OpenComponent<AsComboBox<LongValueLabel, long>>(36);
        builder.AddAttribute(37, "Id", IdProvider.GetId("id-access-configuration"));
        // The options come from the list loaded in Show, and the selected id is written straight
        // into the entity.
        builder.AddAttribute(38, "Data", Model.AccessConfigurations);
        builder.AddAttribute(39, "Label", DataStrings.AccessDayBands_IdAccessConfiguration);
        builder.AddAttribute(40, "ValueExpression", (Expression<Func<long>>)(() => Model.AccessDayBand.IdAccessConfiguration));
        builder.AddAttribute(41, "Value", Model.AccessDayBand.IdAccessConfiguration);
        builder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.AccessDayBand.IdAccessConfiguration = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    #endregion

    #region event handlers

    private void ConfirmDialog()
    {
        // A failed validation leaves the dialog open and does not call the callback.
        if (!Validator.Context.Validate()) return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        CloseAndNotify(DialogClosedResult.Cancel);
    }

    #endregion

    #region public methods

    /// <summary>
    /// As async void, it returns to the caller at the first await, so the dialog appears only after
    /// the configurations have loaded and the caller cannot await that.
    /// </summary>
    public async void Show(AccessDayBand2 accessDayBand, Action<DialogClosedResult, AccessDayBand2> closedCallback = null)
    {
        // Both resets happen before the new model renders, so the next OnAfterRender focuses the
        // first field again.
        _defaultFocusSet = false;
        IdProvider.Reset();

        var configs = await AccessConfigurationsState.GetEntitiesAsync();

        Model = new AccessDayBandEditDialogModel(accessDayBand)
        {
            AccessConfigurations = configs.ToValueLabels()
        };

        _closedCallback = closedCallback;

        IsVisible = true;
        // Needed because Show is called directly by other code rather than through a parameter
        // change or UI event, so no render would otherwise follow.
        StateHasChanged();
    }

    #endregion

    #region methods

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The window is hidden before the callback runs. The model wraps the caller's own entity,
        // so even on Cancel the object passed back carries any edits made in the form.
        Hide();
        _closedCallback?.Invoke(result, Model.AccessDayBand);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }
    #endregion
}
