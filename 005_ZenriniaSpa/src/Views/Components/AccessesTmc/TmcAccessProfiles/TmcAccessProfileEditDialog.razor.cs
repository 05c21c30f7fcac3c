/*
 * Shows a modal window for editing or creating an access profile. Show clears the focus flag and
 * the id provider, then loads the model: it clears item ids on copies and fetches the auth groups
 * as value/label options. After that it stores the close callback and makes the window visible.
 * The form has a name text box and one drop-down per item slot in the model. OK validates, keeps
 * only the slots with a chosen group, saves through the shared state inside the facade wrapper,
 * then hides the window and calls the callback. Cancel closes at once when nothing changed, or
 * only after the user confirms leaving unsaved changes.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessProfiles;

public class TmcAccessProfileEditDialog : ComponentBase
{
    /// <summary>
    /// Replaced on every Show, and may be null. It is called with the close result and the same
    /// profile object the form edited.
    /// </summary>
    private Action<DialogClosedResult, TmcAccessProfile>? _closedCallback;
    /// <summary>
    /// Show clears this flag, so the first render after each opening moves focus to the name box
    /// once. Later renders leave focus alone.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
    [Inject] private TmcAccessProfilesSharedStateService TmcAccessProfilesState { get; set; } = null!;
    [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;
    [Inject] private TmcAccessAuthGroupsSharedStateService TmcAccessAuthGroupsSharedState { get; set; } = null!;

    /// <summary>
    /// Starts as an empty model, so Model is never null before the first Show.
    /// </summary>
    private TmcAccessProfileEditDialogModel Model { get; set; } = new();
    private bool IsVisible { get; set; }
    /// <summary>
    /// Assigned by the component reference capture while the window renders. The OK and Cancel
    /// buttons exist only while the window is visible, so they always find it set.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;

    #region ComponentBase methods

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // OnAfterRender runs after every render, so the flag keeps focusing to one call per
        // opening.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // Uses the same IdProvider key as the text box's Id attribute. The "#" prefix turns
            // the id into a CSS id selector.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"));
        }
    }

    #endregion

    #region Control Events

    private async void ConfirmDialog()
    {
        // Runs the model's rules, including the async duplicate-name check. If they fail, the
        // dialog stays open with its edits.
        if (!await Validator.ValidateAsync())
        {
            return;
        }

        // Model.Items always has one entry per slot. Slots with a group id of 0 or less are
        // dropped. For example, slots with ids 5, 0, 9 and then zeros save a profile with two
        // items, 5 and 9, in slot order. This replaces the Items list on the profile object
        // itself.
        Model.TmcAccessProfile.Items = Model.Items.Where(o => o.IdTmcAccessAuthGroup > 0).ToList(); // Excluimos los items con valores 0
        // A non-null result means the save threw. Returning here keeps the window open and does
        // not call the callback, so the user can retry.
        Exception? exception = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            await TmcAccessProfilesState.SaveEntityAsync(Model.TmcAccessProfile);
        });
        if (exception != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // With no modified fields in the edit context, the dialog closes at once as Cancel.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // The close is passed as the confirm action, so the window stays open unless the user
        // confirms discarding the changes.
        GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    #endregion

    #region Public methods

    /// <summary>
    /// The window is hidden before the callback runs. After a save, the profile handed over already
    /// holds the filtered Items.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        _closedCallback?.Invoke(result, Model.TmcAccessProfile);
    }

    private void Hide()
    {
        // BuildRenderTree renders nothing while IsVisible is false, so this re-render removes the
        // whole window, including the validator and inputs.
        IsVisible = false;
        StateHasChanged();
    }

    private async Task LoadModelDataAsync(TmcAccessProfile tmcAccessProfile, long? idCopyFromTmcAccessProfile)
    {
        // A new profile (Id 0) with a copy source gets every item's own id and parent id set to 0,
        // so no item keeps the source profile's ids. Items is assumed non-null in this case.
        if (tmcAccessProfile.Id == 0 && idCopyFromTmcAccessProfile != null)
        {
            foreach (TmcAccessProfileItem item in tmcAccessProfile.Items!)
            {
                item.Id = 0;
                item.IdTmcAccessProfile = 0;
            }
        }

        // Auth groups are fetched again on every opening, and become the option list for each
        // drop-down.
        IReadOnlyList<TmcAccessAuthGroup> tmcAccessAuthGroups = await TmcAccessAuthGroupsSharedState.GetEntitiesAsync();

        // The model wraps the caller's profile object, not a copy. Name and item edits write
        // straight into it, even if the dialog is later cancelled.
        Model = new TmcAccessProfileEditDialogModel(tmcAccessProfile)
        {
            TmcAccessAuthGroups = tmcAccessAuthGroups.ToValueLabels()
        };
    }

    public async void Show(TmcAccessProfile tmcAccessProfile, long? idCopyFromTmcAccessProfile, Action<DialogClosedResult, TmcAccessProfile>? closedCallback = null)
    {
        // Both are reset before the model loads, so the next render requests fresh ids and focuses
        // the name box.
        _defaultFocusSet = false;
        IdProvider.Reset();

        await LoadModelDataAsync(tmcAccessProfile, idCopyFromTmcAccessProfile);
        // The callback is stored only after loading finishes. An earlier Show's callback is
        // replaced.
        _closedCallback = closedCallback;
        IsVisible = true;

        // Show is called from the parent rather than from this component's own events, so a
        // re-render is requested explicitly.
        StateHasChanged();
    }

    #endregion

    #region RenderTree

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Nothing is emitted while hidden, so each opening builds a new form and a new validator
        // instance.
        if (IsVisible)
        {
            __builder.OpenComponent<AsWindowBase>(0);
            __builder.AddAttribute(1, "Width", "450px");
            __builder.AddAttribute(2, "IsModal", true);
            __builder.AddAttribute(3, "CssClass", "as-tmc-access-profile-edit-dialog");
            __builder.AddAttribute(4, "IsVisible", IsVisible);
            __builder.AddAttribute(5, "Title", (RenderFragment)(__builder2 =>
            {
                // A new profile shows the "new" title. An existing one shows the profile label
                // with its id, e.g. "[ID 12]".
                if (Model.IsNewEntity)
                {
                    __builder2.AddContent(6, MainStrings.TmcAccessProfileEditDialog_TitleNew);
                }
                else
                {
                    __builder2.AddContent(7, HtmlHelper.ToHtml(DataStrings.TmcAccessProfile, " - [ID ", Model.TmcAccessProfile.Id.ToString(), "]"));
                }
            }));
            __builder.AddAttribute(8, "Content", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenElement(9, "div");
                __builder2.AddAttribute(10, "class", "as-tmc-access-profile-edit-dialog__form-container");
                __builder2.OpenComponent<AsEditForm>(11);
                __builder2.AddAttribute(12, "Model", Model);
                __builder2.AddAttribute(13, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.OpenComponent<AsFluentValidator>(14);
                    // Stores the rendered validator, which ConfirmDialog and CancelDialog use.
                    __builder3.AddComponentReferenceCapture(15, __value =>
                    {
                        Validator = (AsFluentValidator)__value;
                    });
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(16, "\r\n\r\n                ");
                    __builder3.OpenElement(17, "fieldset");
                    __builder3.AddAttribute(18, "class", "as-tmc-access-profile-edit-dialog__form grid-form");
                    __builder3.OpenElement(19, "div");
                    __builder3.AddAttribute(20, "class", "as-tmc-access-profile-edit-dialog__name");
                    __builder3.OpenComponent<AsTextBox>(21);
                    __builder3.AddAttribute(22, "Id", IdProvider.GetId("name"));
                    __builder3.AddAttribute(23, "Label", DataStrings.TmcAccessProfiles_Name);
                    __builder3.AddAttribute(24, "Validate", (Expression<Func<string?>>)(() => Model.TmcAccessProfile.Name));
                    __builder3.AddAttribute(25, "Value", Model.TmcAccessProfile.Name);
                    // Two-way binding: each change writes the text straight into the wrapped
                    // profile's Name.
                    __builder3.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Model.TmcAccessProfile.Name = __value, Model.TmcAccessProfile.Name)));
                    __builder3.CloseComponent();
                    __builder3.CloseElement();
                    __builder3.CloseElement();
                }));
                __builder2.CloseComponent();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(27, "\r\n\r\n            ");
                __builder2.OpenElement(28, "div");
                __builder2.AddAttribute(29, "class", "as-tmc-access-profile-edit-dialog__list-title as-form-labels");
                __builder2.OpenElement(30, "label");
                __builder2.AddContent(31, MainStrings.TmcAccessProfileEditDialog_AssignedAuthGroups);
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(32, "\r\n\r\n            ");
                __builder2.OpenElement(33, "div");
                __builder2.AddAttribute(34, "class", "as-tmc-access-profile-edit-dialog__list-container");
                // Renders one drop-down per slot, whether the slot is filled or empty.
                // ShowEmptyItem lets the user leave a slot with no group.
                foreach (TmcAccessProfileItem item in Model.Items)
                {
                    __builder2.OpenElement(35, "div");
                    __builder2.AddAttribute(36, "class", "as-tmc-access-profile-edit-dialog__list-item");
                    __builder2.OpenComponent<AsDropDownList<ValueLabelItem, long>>(37);
                    __builder2.AddAttribute(38, "Data", Model.TmcAccessAuthGroups);
                    __builder2.AddAttribute(39, "ShowEmptyItem", true);
                    __builder2.AddAttribute(40, "Value", item.IdTmcAccessAuthGroup);
                    // The foreach variable is new on each pass, so each drop-down's callback
                    // writes the chosen id into its own slot's item.
                    __builder2.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<long>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => item.IdTmcAccessAuthGroup = __value, item.IdTmcAccessAuthGroup)));
                    __builder2.CloseComponent();
                    __builder2.CloseElement();
                }
                __builder2.CloseElement();
                __builder2.AddMarkupContent(42, "\r\n\r\n            ");
                __builder2.OpenComponent<DefaultWindowButtons>(43);
                // OK and Cancel are routed to ConfirmDialog and CancelDialog.
                __builder2.AddAttribute(44, "OnClickOk", EventCallback.Factory.Create(this, new Action(() => ConfirmDialog())));
                __builder2.AddAttribute(45, "OnClickCancel", EventCallback.Factory.Create(this, new Action(() => CancelDialog())));
                __builder2.CloseComponent();
            }));
            __builder.CloseComponent();
        }
    }

    #endregion
}
