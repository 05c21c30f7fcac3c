/*
 * A modal editor for one company asset, with fields for code, name, assigned employee and remarks.
 * Show swaps in the entity passed to it, loads the employee choices, stores an optional close
 * callback and makes the component visible; while hidden, BuildRenderTree renders nothing. OK runs
 * the validator captured from the form, saves through the shared asset state and closes with
 * Saved. Cancel closes at once, or asks for confirmation first if the form was modified. The
 * FluentValidation rules here reject a code or name already held by another cached asset.
 */
using System.Linq.Expressions;
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Zenrinia.Spa.Views.Components.HR.CompanyAssets;

/// <summary>
/// Holds the entity by reference, so the form's ValueChanged handlers write straight into the
/// object given to Show.
/// </summary>
public class CompanyAssetEditDialogModel
{
    private readonly Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2 _companyAsset;

    public CompanyAssetEditDialogModel(Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2 companyAsset)
    {
        _companyAsset = companyAsset;
    }

    public Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2 CompanyAsset
    {
        get { return _companyAsset; }
    }

    public bool IsNewEntity
    {
        // An Id of 0 marks an entity that has not been saved yet, which selects the "new" title.
        get { return _companyAsset.Id == 0; }
    }
}

/// <summary>
/// With CascadeMode.Stop, the async duplicate lookup for a property runs only after that property's
/// AddValidateString checks have passed, so the cache is not queried for a value that is already
/// invalid.
/// </summary>
public class CompanyAssetEditDialogModelValidator : AbstractValidator<CompanyAssetEditDialogModel>
{
    private readonly CompanyAssetsSharedStateService _companyAssetsState;

    public CompanyAssetEditDialogModelValidator(CompanyAssetsSharedStateService companyAssetsState)
    {
        _companyAssetsState = companyAssetsState;

        // Validate Code
        RuleFor(data => data.CompanyAsset.Code)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(false, 50)
            .MustAsync((model, code, cancellationToken) => HasNoDuplicatedCodeAsync(model, code, cancellationToken))
            .WithMessage(Resources.AppStrings.Validation_CodeAlreadyInUse);

        // Validate Name
        RuleFor(data => data.CompanyAsset.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync((model, name, cancellationToken) => HasNoDuplicatedNameAsync(model, name, cancellationToken))
            .WithMessage(Resources.AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// Compares against every cached asset except the one being edited, so saving an unchanged
    /// existing asset does not flag its own code. The check reads the model's current Code rather
    /// than the code argument. A blank code is optional and never in use, so several assets may
    /// have none.
    /// </summary>
    private async Task<bool> HasNoDuplicatedCodeAsync(CompanyAssetEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        var entities = await _companyAssetsState.GetEntitiesAsync();
        return string.IsNullOrWhiteSpace(model.CompanyAsset.Code) || !entities.Any(o =>
                o.Id != model.CompanyAsset.Id && Zenrinia.Commons.Util.Validation.UtilValidation.SameName(o.Code, model.CompanyAsset.Code));
    }

    /// <summary>
    /// Unlike the code check, there is no exemption for a blank value. The entity's own Id is
    /// skipped, so an unchanged name passes on save. For example, when editing asset 5, a match on
    /// asset 7 returns false, but a match on asset 5 itself does not. It reads the model's current
    /// Name rather than the name argument.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(CompanyAssetEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        var entities = await _companyAssetsState.GetEntitiesAsync();
        return !entities.Any(o =>
                o.Id != model.CompanyAsset.Id && Zenrinia.Commons.Util.Validation.UtilValidation.SameName(o.Name, model.CompanyAsset.Name));
    }
}

public class CompanyAssetEditDialog : ComponentBase
{
    /// <summary>
    /// Replaced on every Show and may be null, in which case closing notifies nobody.
    /// </summary>
    private Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2>? _closedCallback;
    /// <summary>
    /// Placeholder so that Model is never null before the first Show.
    /// </summary>
    private CompanyAssetEditDialogModel Model { get; set; } = new CompanyAssetEditDialogModel(new Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2());
    /// <summary>
    /// Cleared by Show so that focus moves to the name box once after the dialog appears, and not
    /// on every later re-render while the user types.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject]
    private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = default!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = default!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = default!;

    [Inject]
    private CompanyAssetsSharedStateService CompanyAssetsState { get; set; } = default!;

    [Inject]
    private GlobalDialogsStateService GlobalDialogsState { get; set; } = default!;

    [Inject]
    private EmployeesSharedStateService EmployeesSharedState { get; set; } = default!;

    private bool IsVisible { get; set; }

    /// <summary>
    /// Captured during rendering, so it is null until the form has been rendered visible. The
    /// button handlers can only fire once the form exists, which is why they dereference it with !.
    /// </summary>
    private AsFluentValidator? Validator { get; set; }

    /// <summary>
    /// Reloaded on each Show, so the combo box reflects the current employee list.
    /// </summary>
    private IEnumerable<Zenrinia.Commons.Collections.LongValueLabel> EmployeesItems { get; set; } = Enumerable.Empty<Zenrinia.Commons.Collections.LongValueLabel>();

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // Uses the same "name" key that BuildRenderTree gives the name text box, so the
            // selector targets that input.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }

    /// <summary>
    /// If validation fails, the dialog stays open with its messages shown. A non-null message from
    /// RunWaitAndCatchAsync means the save failed; the dialog then stays open with the user's input
    /// intact so it can be retried.
    /// </summary>
    private async void ConfirmDialog()
    {
        if (!await Validator!.ValidateAsync())
        {
            return;
        }

        var exceptionMessage = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
                await CompanyAssetsState.SaveEntityAsync(Model.CompanyAsset)
                );
        if (exceptionMessage is not null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// When the form is unmodified, Cancel closes immediately. Otherwise closing happens only from
    /// the confirmation's accept action, and declining leaves the dialog open.
    /// </summary>
    private void CancelDialog()
    {
        if (!Validator!.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogClosedResult.Cancel)
                );
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hides before invoking the callback. The callback receives the same entity object the
        // form edited, whatever the result.
        Hide();
        _closedCallback?.Invoke(result, Model.CompanyAsset);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    public async void Show(Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2 companyAsset, Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.HR.CompanyAsset2>? closedCallback = null)
    {
        _defaultFocusSet = false;

        // Reset before the next render, which assigns ids again and after which OnAfterRender
        // looks up the "name" id.
        IdProvider.Reset();
        Model = new CompanyAssetEditDialogModel(companyAsset);
        // The await comes before IsVisible is set, so the dialog appears only once the employee
        // list has loaded.
        EmployeesItems = (await EmployeesSharedState.GetEntitiesAsync()).ToValueLabels(false);
        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden, the window, form and validator are absent from the tree, so each Show
        // renders them anew and captures a new Validator reference.
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "450px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-company-asset-edit-dialog");
        // This is always true here, because a hidden dialog returned earlier.
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
        {
            // A new entity gets the fixed "new" title. Otherwise the title is the asset label plus
            // its Id; for Id 42 the pieces are the label, " - [ID ", "42" and "]", joined by
            // HtmlHelper.ToHtml.
            if (Model.IsNewEntity)
            {
                titleBuilder.AddContent(6, Resources.MainStrings.CompanyAssetEditDialog_TitleNew);
                return;
            }

            titleBuilder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.CompanyAsset, " - [ID ", Model.CompanyAsset.Id.ToString(), "]" }));
        }));
        builder.AddAttribute(8, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<AsEditForm>(9);
            contentBuilder.AddAttribute(10, "Model", Model);
            contentBuilder.AddAttribute(11, "ChildContent", (RenderFragment)(formBuilder =>
            {
                formBuilder.OpenComponent<AsFluentValidator>(12);
                // Stores the rendered validator so that ConfirmDialog and CancelDialog can
                // validate and query modification state.
                formBuilder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(15, "fieldset");
                formBuilder.AddAttribute(16, "class", "as-company-asset-edit-dialog__form grid-form");

                formBuilder.OpenElement(17, "div");
                formBuilder.AddAttribute(18, "class", "as-company-asset-edit-dialog__code");
                formBuilder.OpenComponent<AsTextBox>(19);
                formBuilder.AddAttribute(20, "Id", IdProvider.GetId("code"));
                formBuilder.AddAttribute(21, "Label", DataStrings.CompanyAssets_Code);
                formBuilder.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.CompanyAsset.Code));
                formBuilder.AddAttribute(23, "Value", Model.CompanyAsset.Code);
                formBuilder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.CompanyAsset.Code = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(26, "div");
                formBuilder.AddAttribute(27, "class", "as-company-asset-edit-dialog__name");
                formBuilder.OpenComponent<AsTextBox>(28);
                formBuilder.AddAttribute(29, "Id", IdProvider.GetId("name"));
                formBuilder.AddAttribute(30, "Label", DataStrings.CompanyAssets_Name);
                formBuilder.AddAttribute(31, "Validate", (Expression<Func<string>>)(() => Model.CompanyAsset.Name));
                formBuilder.AddAttribute(32, "Value", Model.CompanyAsset.Name);
                formBuilder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.CompanyAsset.Name = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(35, "div");
                formBuilder.AddAttribute(36, "class", "as-company-asset-edit-dialog__assigned-employee");
                // The value type is long?, so null means no employee is assigned. The choices come
                // from EmployeesItems, loaded in Show.
                formBuilder.OpenComponent<AsComboBox<Zenrinia.Commons.Collections.LongValueLabel, long?>>(37);
                formBuilder.AddAttribute(38, "Id", IdProvider.GetId("id-assigned-employee"));
                formBuilder.AddAttribute(39, "Label", DataStrings.CompanyAssets_IdAssignedEmployee);
                formBuilder.AddAttribute(40, "Data", EmployeesItems);
                formBuilder.AddAttribute(41, "Validate", (Expression<Func<long?>>)(() => Model.CompanyAsset.IdAssignedEmployee));
                formBuilder.AddAttribute(42, "Value", Model.CompanyAsset.IdAssignedEmployee);
                formBuilder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.CompanyAsset.IdAssignedEmployee = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.OpenElement(45, "div");
                formBuilder.AddAttribute(46, "class", "as-company-asset-edit-dialog__remarks");
                // Remarks takes no Id from IdProvider, unlike the other fields.
                formBuilder.OpenComponent<AsTextArea>(47);
                formBuilder.AddAttribute(48, "Label", DataStrings.CompanyAssets_Remarks);
                formBuilder.AddAttribute(49, "Validate", (Expression<Func<string>>)(() => Model.CompanyAsset.Remarks));
                formBuilder.AddAttribute(50, "Value", Model.CompanyAsset.Remarks);
                formBuilder.AddAttribute(51, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.CompanyAsset.Remarks = value));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }));
            contentBuilder.CloseComponent();

            // The buttons sit outside the edit form and reach it only through the captured
            // Validator.
            contentBuilder.OpenComponent<DefaultWindowButtons>(53);
            contentBuilder.AddAttribute(54, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            contentBuilder.AddAttribute(55, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
