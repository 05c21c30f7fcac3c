/*
 * Shows a modal window for creating or editing one employee level, with text boxes for its code
 * and name. Show takes the entity and an optional callback, swaps in a new model and makes the
 * window visible, and the next render focuses the code box. OK validates the form, then saves
 * through the shared employee-levels state inside the application's wait-and-catch wrapper. Cancel
 * closes at once, or asks for confirmation first if the form was modified. Every close goes
 * through CloseAndNotify, which hides the window and reports the result with the edited entity.
 */
using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeLevels
{
    public class EmployeeLevelEditDialog : ComponentBase
    {
        /// <summary>
        /// Set by Show and replaced on each call; when it is null, closing notifies nobody.
        /// </summary>
        private Action<DialogClosedResult, EmployeeLevel2> _closedCallback;
        /// <summary>
        /// Cleared by Show and set by the first render after it, so the code box gets focus once
        /// per opening and not after every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        [Inject]
        private ApplicationStateFacadeService ApplicationStateFacade { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private GlobalDialogsStateService GlobalDialogsState { get; set; }

        [Inject]
        private EmployeeLevelsSharedStateService EmployeeLevelsState { get; set; }

        #region Properties, fields, constructors

        private bool IsVisible { get; set; }
        private EmployeeLevelEditDialogModel Model { get; set; } = new EmployeeLevelEditDialogModel();
        /// <summary>
        /// Captured from the AsFluentValidator inside the form, so it is set only once the window
        /// has rendered visibly; the OK and Cancel handlers rely on it, and their buttons live in
        /// that same render.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        #endregion

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            // The focus selector uses the same "code" key that is passed as the text box Id, so
            // both places must keep using the same key.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", true);
            }
        }

        /// <summary>
        /// Stops before saving if validation fails. A non-null result from RunWaitAndCatchAsync
        /// counts as an error and leaves the dialog open with the user's input; only a null result
        /// closes it with Saved.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            bool hasErrors = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await EmployeeLevelsState.SaveEntityAsync(Model.EmployeeLevel);
            }) != null;
            if (hasErrors)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Closes at once when the validator's context reports no modifications; otherwise the
        /// close waits for the confirm callback of the unsaved-changes prompt, so declining the
        /// prompt keeps the dialog open.
        /// </summary>
        private void CancelDialog()
        {
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            }
            else
            {
                GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () => CloseAndNotify(DialogClosedResult.Cancel));
            }
        }

        /// <summary>
        /// Hides the window before invoking the callback. The model holds the caller's
        /// EmployeeLevel2 and not a copy, so the entity passed back carries whatever was typed, on
        /// Cancel as well as on Saved.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result, Model.EmployeeLevel);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        #region Public members

        /// <summary>
        /// IdProvider is reset before the new model is built, so the ids requested in the next
        /// render, including the "code" id used for focus, start from a fresh provider state. The
        /// model wraps the given entity directly.
        /// </summary>
        public void Show(EmployeeLevel2 employeeLevel, Action<DialogClosedResult, EmployeeLevel2> closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();
            Model = new EmployeeLevelEditDialogModel(employeeLevel);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        #endregion

        #region Render

        /// <summary>
        /// Emits the window only while IsVisible is true. Each builder call carries a fixed
        /// sequence number that Blazor uses to match output between renders, so every source
        /// position keeps its own number.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (IsVisible)
            {
                __builder.OpenComponent<AsWindowBase>(0);
                __builder.AddAttribute(1, "Width", "350px");
                __builder.AddAttribute(2, "IsModal", true);
                __builder.AddAttribute(3, "CssClass", "as-employee-level-edit-dialog");
                __builder.AddAttribute(4, "IsVisible", IsVisible);
                __builder.AddAttribute(5, "Title", (RenderFragment)(__builder2 =>
                {
                    // A level with Id 0 gets the fixed "new" title. For an existing level with Id
                    // 42, the pieces handed to HtmlHelper.ToHtml are the level resource string, "
                    // - [ID ", "42" and "]".
                    if (Model.IsNewEntity)
                    {
                        __builder2.AddContent(6, MainStrings.EmployeeLevelEditDialog_TitleNew);
                    }
                    else
                    {
                        __builder2.AddContent(7, HtmlHelper.ToHtml(new string[]
                        {
                            DataStrings.EmployeeLevel,
                            " - [ID ",
                            Model.EmployeeLevel.Id.ToString(),
                            "]"
                        }));
                    }
                }));
                __builder.AddAttribute(8, "Content", (RenderFragment)(__builder2 =>
                {
                    __builder2.OpenComponent<EditForm>(9);
                    __builder2.AddAttribute(10, "Model", Model);
                    __builder2.AddAttribute(11, "ChildContent", (RenderFragment<EditContext>)(context => __builder3 =>
                    {
                        __builder3.OpenComponent<AsFluentValidator>(12);
                        __builder3.AddComponentReferenceCapture(13, __value =>
                        {
                            Validator = (AsFluentValidator)__value;
                        });
                        __builder3.CloseComponent();
                        __builder3.AddMarkupContent(14, "\r\n\r\n                ");
                        __builder3.OpenElement(15, "fieldset");
                        __builder3.AddAttribute(16, "class", "as-employee-level-edit-dialog__form grid-form");

                        __builder3.OpenElement(17, "div");
                        __builder3.AddAttribute(18, "class", "as-employee-level-edit-dialog__code");
                        __builder3.OpenComponent<AsTextBox>(19);
                        __builder3.AddAttribute(20, "Id", IdProvider.GetId("code"));
                        __builder3.AddAttribute(21, "Label", DataStrings.EmployeeLevels_Code);
                        __builder3.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.EmployeeLevel.Code));
                        __builder3.AddAttribute(23, "Value", Model.EmployeeLevel.Code);
                        // The factory ties the callback to this component, so Blazor re-renders
                        // the dialog after each change; the value is written straight into the
                        // entity.
                        __builder3.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, __value =>
                        {
                            Model.EmployeeLevel.Code = __value;
                        }));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();
                        __builder3.AddMarkupContent(25, "\r\n\r\n                    ");

                        __builder3.OpenElement(26, "div");
                        __builder3.AddAttribute(27, "class", "as-employee-level-edit-dialog__name");
                        __builder3.OpenComponent<AsTextBox>(28);
                        __builder3.AddAttribute(29, "Id", IdProvider.GetId("name"));
                        __builder3.AddAttribute(30, "Label", DataStrings.EmployeeLevels_Name);
                        __builder3.AddAttribute(31, "Validate", (Expression<Func<string>>)(() => Model.EmployeeLevel.Name));
                        __builder3.AddAttribute(32, "Value", Model.EmployeeLevel.Name);
                        __builder3.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<string>(this, __value =>
                        {
                            Model.EmployeeLevel.Name = __value;
                        }));
                        __builder3.CloseComponent();
                        __builder3.CloseElement();

                        __builder3.CloseElement();
                    }));
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(34, "\r\n\r\n            ");
                    __builder2.OpenComponent<DefaultWindowButtons>(35);
                    __builder2.AddAttribute(36, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                    __builder2.AddAttribute(37, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                    __builder2.CloseComponent();
                }));
                __builder.CloseComponent();
            }
        }

        #endregion
    }
}
