/*
 * Edit dialog for an access profile. It renders nothing until Show loads the profile's assigned
 * week models over RPC and the selectable access week models from shared state, then draws a modal
 * window with a description box, a grid of assigned week models, and controls that generate
 * numbered rows. All edits go into an AccessProfileEditDialogModel that is replaced on each Show.
 * OK validates through the AsFluentValidator captured during rendering, saves the profile and its
 * assigned week models through AccessProfilesState, then hides the dialog and calls the stored
 * callback. Cancel closes at once unless the form was modified, in which case it asks first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.LocalStorage;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Accesses;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Accesses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.JsGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Accesses.AccessWeekModels;
using Zenrinia.Spa.Views.Components.Accesses.AssignedWeekModels;
using Zenrinia.Spa.Views.Components.Dialogs;
namespace Zenrinia.Spa.Views.Components.Accesses.AccessProfiles;

public class AccessProfileEditDialog : ComponentBase
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }

    [Inject]
    private AccessProfilesSharedStateService AccessProfilesState { get; set; }

    [Inject]
    private AccessWeekModelsSharedStateService AccessWeekModels { get; set; }

    [Inject]
    private Rpc.Accesses.AccessProfile.IAccessProfileRpc AccessProfileRpc { get; set; }

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    /// <summary>
    /// Created once per dialog instance and never reset by Show, so temporary ids given to
    /// generated rows keep advancing across openings of the dialog.
    /// </summary>
    private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider();

    /// <summary>
    /// Assigned in Show only after loading succeeded; CloseAndNotify invokes it with the close
    /// result and the edited profile.
    /// </summary>
    private Action<DialogClosedResult, AccessProfile2> _closedCallback;

    /// <summary>
    /// Reset by Show so the description box is focused once after each opening rather than on every
    /// re-render.
    /// </summary>
    private bool _defaultFocusSet;

    private AccessProfileEditDialogModel Model { get; set; } = new();

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector is built from the same "description" key that BuildFormContent passes
            // as the text box Id, so the two must keep using the same key.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("description")}", true);
        }
    }

    /// <summary>
    /// Validator exists only once BuildFormContent has rendered, which is the case whenever the OK
    /// button is on screen. When validation fails or the save throws, the dialog stays open with
    /// its edits so the user can correct and retry; only a successful save closes it with Saved.
    /// </summary>
    private async void ConfirmDialog()
    {
        var isValid = await Validator.ValidateAsync();
        if (!isValid)
        {
            return;
        }

        // The save runs under the Processing wait state, and RunWaitAndCatchAsync hands back the
        // caught exception instead of throwing it, so a non-null result means the save failed.
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () => await AccessProfilesState.SaveEntityAsync(Model.AccessProfile, Model.AssignedWeekModels));

        if (exception != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // IsModified on the edit context decides whether unsaved changes need confirming; when
        // they do, the dialog only closes if the user confirms.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    /// <summary>
    /// Hides before notifying, so the callback already sees the dialog closed. The profile passed
    /// back is the instance given to Show, since the model keeps that reference and description
    /// edits are written to it directly.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        _closedCallback?.Invoke(result, Model.AccessProfile);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Appends one new assigned week model per number that UtilNumber.GenerateSequence yields for
    /// the From and To values, each pointing at the chosen access week model. Nothing happens
    /// without a chosen week model or when the sequence is empty. For example, a sequence of three
    /// numbers adds three rows after the existing ones, each with a fresh temporary id.
    /// </summary>
    private void HandleGenerateButtonClick()
    {
        if (!Model.IdWeekModelToGenerate.HasValue)
        {
            return;
        }

        var idAccessWeekModel = Model.IdWeekModelToGenerate.Value;

        var startNumber = Model.StartNumberToGenerate;
        var endNumber = Model.EndNumberToGenerate;
        var sequence = UtilNumber.GenerateSequence(startNumber, endNumber);

        if (!sequence.Any())
        {
            return;
        }

        // Copies the current rows into a new list, so the model ends up with a new collection
        // instead of one changed in place.
        var assignedWeekModels = new List<AssignedWeekModel2>(Model.AssignedWeekModels);

        foreach (var number in sequence)
        {
            var assignedWeekModel = new AssignedWeekModel2()
            {
                Id = _temporaryIdProvider.GetNextId(),
                Number = number,
                IdAccessWeekModel = idAccessWeekModel
            };
            
            assignedWeekModels.Add(assignedWeekModel);
        }

        Model.AssignedWeekModels = assignedWeekModels.ToArray();
        StateHasChanged();
    }

    /// <summary>
    /// Replaces the whole model first, so From, To and the chosen week model go back to 0, 0 and
    /// none on every opening. It then fills the rows assigned to this profile id and turns the
    /// access week models into value/label pairs for the combo box.
    /// </summary>
    private async Task LoadModelDataAsync(AccessProfile2 accessProfile)
    {
        Model = new AccessProfileEditDialogModel(accessProfile);

        var assignedWeekModels = await AccessProfileRpc.GetAssignedWeekModelsAsync(accessProfile.Id);
        Model.AssignedWeekModels = assignedWeekModels;

        var accessWeekModels = await AccessWeekModels.GetEntitiesAsync();
        Model.AccessWeekModels = accessWeekModels.ToValueLabels();
    }

    /// <summary>
    /// Entry point for the parent component. It clears the focus flag and id state, then loads data
    /// under the LoadingData wait state. The dialog becomes visible only when loading succeeded; on
    /// a caught exception it returns without showing anything. The callback is optional.
    /// </summary>
    public async void Show(AccessProfile2 accessProfile, Action<DialogClosedResult, AccessProfile2> closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();
        
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.LoadingData,
            async () => await LoadModelDataAsync(accessProfile));

        if (exception != null)
        {
            return;
        }

        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// Renders nothing while hidden, so the window and its form are taken out of the render tree
    /// rather than merely hidden.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-access-profile-edit-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        // The title uses the "new" text when the profile Id is 0; otherwise it shows the profile
        // label followed by its id.
        builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
        {
            if (Model.IsNewEntity)
            {
                titleBuilder.AddContent(0, MainStrings.AccessProfileEditDialog_TitleNew);
                return;
            }

            titleBuilder.AddContent(1, HtmlHelper.ToHtml(new string[] { DataStrings.AccessProfile, " - [ID ", Model.AccessProfile.Id.ToString(), "]" }));
        }));
        builder.AddAttribute(5, "Content", (RenderFragment)(contentBuilder =>
        {
            contentBuilder.OpenComponent<AsEditForm>(0);
            contentBuilder.AddAttribute(1, "Model", Model);
            contentBuilder.AddAttribute(2, "ChildContent", (RenderFragment)BuildFormContent);
            contentBuilder.CloseComponent();

            contentBuilder.OpenComponent<DefaultWindowButtons>(3);
            // Creating the callbacks with this as receiver lets Blazor re-render this dialog after
            // OK or Cancel is handled.
            contentBuilder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
            contentBuilder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
            contentBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the form body placed inside AsEditForm. Each input writes its value straight back to
    /// the model through its ValueChanged callback.
    /// </summary>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(0);
        // This reference capture is the only place Validator is set, so ConfirmDialog and
        // CancelDialog depend on this form having rendered at least once.
        builder.AddComponentReferenceCapture(1, component => Validator = (AsFluentValidator)component);
        builder.CloseComponent();

        builder.OpenElement(2, "fieldset");
        builder.AddAttribute(3, "class", "as-access-profile-edit-dialog__form grid-form");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "as-access-profile-edit-dialog__description");
        builder.OpenComponent<AsTextBox>(6);
        builder.AddAttribute(7, "Id", IdProvider.GetId("description"));
        builder.AddAttribute(8, "Label", DataStrings.AccessProfiles_Description);
        builder.AddAttribute(9, "Validate", (Expression<Func<string>>)(() => Model.AccessProfile.Description));
        builder.AddAttribute(10, "Value", Model.AccessProfile.Description);
        builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => { Model.AccessProfile.Description = value; }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "as-access-profile-edit-dialog__assigned-week-models");
        builder.OpenComponent<AssignedWeekModelsSimpleGrid>(14);
        builder.AddAttribute(15, "Entities", Model.AssignedWeekModels);
        // Edits made inside the grid replace the model's list, so they are included in the save
        // and in any later generation.
        builder.AddAttribute(16, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<AssignedWeekModel2>>(this, value => { Model.AssignedWeekModels = value; }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "as-access-profile-edit-dialog__number-generation");

        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "as-access-profile-edit-dialog__generate-button");
        builder.AddMarkupContent(21, "<label>&nbsp;</label>");
        builder.OpenComponent<AsButton>(22);
        builder.AddAttribute(23, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(HandleGenerateButtonClick)));
        builder.AddAttribute(24, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(0, AppStrings.Commons_Generate)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "as-access-profile-edit-dialog__generate-number-start");
        builder.OpenComponent<AsNumericTextBox<int>>(27);
        builder.AddAttribute(28, "Label", MainStrings.AccessProfileEditDialog_FromNumber);
        builder.AddAttribute(29, "Value", Model.StartNumberToGenerate);
        builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.StartNumberToGenerate = value; }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "as-access-profile-edit-dialog__generate-number-end");
        builder.OpenComponent<AsNumericTextBox<int>>(33);
        builder.AddAttribute(34, "Label", MainStrings.AccessProfileEditDialog_ToNumber);
        builder.AddAttribute(35, "Value", Model.EndNumberToGenerate);
        builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { Model.EndNumberToGenerate = value; }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(37, "div");
        builder.AddAttribute(38, "class", "as-access-profile-edit-dialog__generate-week-model");
        // Values are nullable ids; null means no week model is chosen, and then the generate
        // button does nothing.
        builder.OpenComponent<AsComboBox<Zenrinia.Commons.Collections.LongValueLabel, long?>>(39);
        builder.AddAttribute(40, "Data", Model.AccessWeekModels);
        builder.AddAttribute(41, "Label", DataStrings.AccessWeekModel);
        builder.AddAttribute(42, "Value", Model.IdWeekModelToGenerate);
        builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => { Model.IdWeekModelToGenerate = value; }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }
}

/// <summary>
/// Holds the profile being edited, the rows and choices the dialog lists, and the inputs for number
/// generation. Both collections start empty, so generation can copy AssignedWeekModels even before
/// any load.
/// </summary>
public class AccessProfileEditDialogModel
{
    public IEnumerable<AssignedWeekModel2> AssignedWeekModels { get; set; } = Enumerable.Empty<AssignedWeekModel2>();

    public IEnumerable<Zenrinia.Commons.Collections.LongValueLabel> AccessWeekModels { get; set; } = Enumerable.Empty<Zenrinia.Commons.Collections.LongValueLabel>();

    /// <summary>
    /// Used for the dialog's initial model, so Model.AccessProfile is not null before the first
    /// Show.
    /// </summary>
    public AccessProfileEditDialogModel()
    {
        _accessProfile = new AccessProfile2();
    }

    public AccessProfileEditDialogModel(AccessProfile2 accessProfile)
    {
        _accessProfile = accessProfile;
    }

    private readonly AccessProfile2 _accessProfile;

    public AccessProfile2 AccessProfile => _accessProfile;

    /// <summary>
    /// An Id of 0 marks a profile that has not been saved yet; it selects the "new" title.
    /// </summary>
    public bool IsNewEntity => _accessProfile.Id == 0;

    public int StartNumberToGenerate { get; set; }
    
    public int EndNumberToGenerate { get; set; }
    
    public long? IdWeekModelToGenerate { get; set; }
}
