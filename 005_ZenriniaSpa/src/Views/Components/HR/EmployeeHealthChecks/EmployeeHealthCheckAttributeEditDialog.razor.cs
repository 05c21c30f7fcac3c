/*
 * Shows a modal window for editing one health-check attribute, either a prescription or a
 * limitation, and builds its markup by hand in BuildRenderTree. A caller invokes Show with the
 * attribute, its type and an optional callback. Show loads the shared sanitary attributes, keeps
 * only those of the requested type, builds a new Model and makes the window visible. The combo box
 * and the two text fields write straight into Model.EmployeeHealthCheckAttribute. OK validates
 * through the captured validator, while Cancel asks for confirmation when the form is modified.
 * Both close paths hide the window and then pass the result and that attribute to the callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.HR;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Model.HR.EmployeeHealthChecks;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks;
public class EmployeeHealthCheckAttributeEditDialog : ComponentBase
{
    /// <summary>
    /// Show replaces this on each opening, so the default instance is never rendered: nothing
    /// renders until Show sets IsVisible.
    /// </summary>
    private EmployeeHealthCheckAttributeEditDialogModel Model { get; set; } = new();
    /// <summary>
    /// Set by Show and invoked by CloseAndNotify; when it is null, closing notifies nobody.
    /// </summary>
    private Action<DialogClosedResult, EmployeeHealthCheckAttribute2>? _closedCallback;
    /// <summary>
    /// Show clears this, so the combo box gets focus after the first render of each opening rather
    /// than on every rerender.
    /// </summary>
    private bool _defaultFocusSet;

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject]
    private SanitaryAttributesSharedStateService SanitaryAttributesState { get; set; } = null!;

    /// <summary>
    /// While this is false BuildRenderTree emits nothing, so the window, the form and the validator
    /// exist only between Show and Hide.
    /// </summary>
    private bool IsVisible { get; set; }

    /// <summary>
    /// Assigned by the reference capture inside the form, so it stays null until the form has
    /// rendered. ConfirmDialog and CancelDialog rely on being reached from the rendered buttons.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;
    /// <summary>
    /// Utilizzato nel metodo chiamante per inizializzare la view con la corretta tipologia di attributo sanitario.
    /// </summary>
    private SanitaryAttributeType AttributeType { get; set; }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector is "#" plus the id generated for "id-sanitary-attribute", which is the
            // same name the combo box uses, so the two must change together.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-sanitary-attribute")}", true);
        }
    }

    private void ConfirmDialog()
    {   
        // A failed validation leaves the dialog open so its messages can show; only a valid form
        // closes with Saved.
        if (!Validator.Context.Validate())
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An untouched form closes at once. A modified one closes only if the user confirms
        // discarding, and a denial leaves the dialog open with its edits.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }
        else
        {
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                confirmed: () => CloseAndNotify(DialogClosedResult.Cancel),
                denied: null);
        }
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The window is hidden before the callback runs. The attribute is passed even on Cancel
        // and may hold typed edits, so callers must decide by the result.
        Hide();
        _closedCallback?.Invoke(result, Model.EmployeeHealthCheckAttribute);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    } 

    /// <summary>
    /// Being async void, this returns to the caller at the first await, and the dialog appears only
    /// after the shared attributes have been fetched.
    /// </summary>
    public async void Show( 
        EmployeeHealthCheckAttribute2 employeeHealthCheckAttribute, 
        SanitaryAttributeType sanitaryAttributeType, 
        Action<DialogClosedResult, EmployeeHealthCheckAttribute2>? closedCallback = null)
    { 
        _defaultFocusSet = false;
        AttributeType = sanitaryAttributeType;
        // Resetting here makes the ids generated during rendering and the focus selector in
        // OnAfterRender start again from the same state for this opening.
        IdProvider.Reset();
        // Only attributes with a matching AttributeType fill the combo box, so a limitation dialog
        // never offers prescriptions.
        var sanitaryAttributes = (await SanitaryAttributesState.GetEntitiesAsync()).Where(o => o.AttributeType == sanitaryAttributeType).ToArray();
        Model = new(sanitaryAttributes, employeeHealthCheckAttribute);

        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    /// <summary>
    /// Each sequence number is a fixed constant per position in the tree, which Blazor diffing
    /// needs; new elements need their own unused numbers.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsVisible)
        {
            return;
        }

        // Every type other than Prescription is labelled as a limitation.
        var objectTypeName = AttributeType == SanitaryAttributeType.Prescription
            ? AppStrings.Commons_Prescription
            : AppStrings.Commons_Limitation;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-employee-health-check-attribute-edit-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)(title =>
        {
            // A new entity gets a fixed title for its type. An existing one shows the type label
            // followed by its id, for example the limitation label then " - [ID 42]".
            if (Model.IsNewEntity)
            {
                if (AttributeType == SanitaryAttributeType.Prescription)
                {
                    title.AddContent(5, MainStrings.EmployeeHealthCheckPrescriptionEditDialog_TitleNew);
                }
                else
                {
                    title.AddContent(6, MainStrings.EmployeeHealthCheckLimitationEditDialog_TitleNew);
                }
            }
            else
            {
                title.AddContent(7, HtmlHelper.ToHtml(new[] { objectTypeName, " - [ID ", Model.EmployeeHealthCheckAttribute.Id.ToString(), "]" }));
            }
        }));
        builder.AddAttribute(8, "Content", (RenderFragment)(content =>
        {
            content.OpenComponent<AsEditForm>(9);
            content.AddAttribute(10, "Model", Model);
            content.AddAttribute(11, "ChildContent", (RenderFragment)(form =>
            {
                form.OpenComponent<AsFluentValidator>(12);
                // Capture fills Validator, which ConfirmDialog uses for Validate and CancelDialog
                // uses for IsModified.
                form.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
                form.CloseComponent();

                form.OpenElement(15, "fieldset");
                form.AddAttribute(16, "class", "as-employee-health-check-attribute-edit-dialog__form grid-form");

                form.OpenElement(17, "div");
                form.AddAttribute(18, "class", "as-employee-health-check-attribute-edit-dialog__id-sanitary-attribute");
                form.OpenComponent<AsComboBox<LongValueLabel, long>>(19);
                form.AddAttribute(20, "Id", IdProvider.GetId("id-sanitary-attribute"));
                form.AddAttribute(21, "Data", Model.FilteredSanitaryAttributes);
                form.AddAttribute(22, "Label", objectTypeName);
                form.AddAttribute(23, "Validate", (Expression<Func<long>>)(() => Model.EmployeeHealthCheckAttribute.IdSanitaryAttribute));
                form.AddAttribute(24, "Value", Model.EmployeeHealthCheckAttribute.IdSanitaryAttribute);
                // Each change is written straight onto the model's attribute, so no copy-back is
                // needed when the dialog closes.
                form.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.EmployeeHealthCheckAttribute.IdSanitaryAttribute = value));
                form.CloseComponent();
                form.CloseElement();

                form.OpenElement(27, "div");
                form.AddAttribute(28, "class", "as-employee-health-check-attribute-edit-dialog__description");
                form.OpenComponent<AsTextBox>(29);
                form.AddAttribute(30, "Id", IdProvider.GetId("description"));
                form.AddAttribute(31, "Label", DataStrings.EmployeeHealthCheckAttributes_Description);
                // Description is capped at 100 characters, while remarks get no limit here.
                form.AddAttribute(32, "MaxLength", (int?)100);
                form.AddAttribute(33, "Validate", (Expression<Func<string>>)(() => Model.EmployeeHealthCheckAttribute.Description));
                form.AddAttribute(34, "Value", Model.EmployeeHealthCheckAttribute.Description);
                form.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.EmployeeHealthCheckAttribute.Description = value));
                form.CloseComponent();
                form.CloseElement();

                form.OpenElement(37, "div");
                form.AddAttribute(38, "class", "as-employee-health-check-attribute-edit-dialog__remarks");
                form.OpenComponent<AsTextArea>(39);
                form.AddAttribute(40, "Id", IdProvider.GetId("remarks"));
                form.AddAttribute(41, "Label", DataStrings.EmployeeHealthCheckAttributes_Remarks);
                form.AddAttribute(42, "Validate", (Expression<Func<string>>)(() => Model.EmployeeHealthCheckAttribute.Remarks));
                form.AddAttribute(43, "Value", Model.EmployeeHealthCheckAttribute.Remarks);
                form.AddAttribute(44, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.EmployeeHealthCheckAttribute.Remarks = value));
                form.CloseComponent();
                form.CloseElement();

                form.CloseElement();
            }));
            content.CloseComponent();

            content.OpenComponent<DefaultWindowButtons>(46);
            // OK and Cancel go to ConfirmDialog and CancelDialog, which are the only paths that
            // call CloseAndNotify.
            content.AddAttribute(47, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            content.AddAttribute(48, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }
}
