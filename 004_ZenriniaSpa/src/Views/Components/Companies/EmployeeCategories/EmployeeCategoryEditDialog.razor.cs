/*
 * Shows a modal window for creating or editing an employee category, with a name box and a pay
 * code box that write straight into the entity passed to Show. A caller opens it with Show, which
 * clears the focus flag and ids, wraps the entity in a new model and makes the window visible;
 * nothing renders while it is hidden. OK validates through the captured validator, saves through
 * the shared category state inside the application's wait-and-catch wrapper, copies the saved
 * fields back and closes. Cancel closes at once if nothing changed, or after confirmation
 * otherwise. Both paths hand the result and the entity to the caller's callback.
 */
using System;
using System.Linq.Expressions;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.EmployeeCategories
{

    public class EmployeeCategoryEditDialog : ComponentBase
    {
        #region Nested elements
        #endregion

        #region Private attributes

        #region General declaration

        /// <summary>
        /// Callback de cierre del diálogo.
        /// </summary>
        private Action<DialogClosedResult, EmployeeCategory2> _closedCallback;

        /// <summary>
        /// Cleared by Show and set by the next render, so the name box gets focus once per opening
        /// and not on every later re-render.
        /// </summary>
        private bool _defaultFocusSet = default;

        #endregion

        #endregion

        #region Private services

        [Inject] private IAppCommonsService AppCommons { get; set; }

        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private EmployeeCategoriesSharedStateService EmployeeCategoriesState { get; set; }

        #endregion

        #region Properties

        private bool IsVisible { get; set; } = default;

        // Controlador de la validación de la entrada de datos en UI.
        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Show replaces this model each time. The empty entity only keeps Model non-null before
        /// the first Show.
        /// </summary>
        private EmployeeCategoryEditDialogModel Model { get; set; } = new(new EmployeeCategory2());

        #endregion

        #region Lifecycle

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet == false)
            {
                _defaultFocusSet = true;

                // Uses the same generated id that the name text box receives, so focus lands on
                // that input.
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The window, the form and the Validator reference exist only while visible.
            // ConfirmDialog and CancelDialog rely on Validator, which is captured when the form
            // first renders.
            if (IsVisible)
            {
                builder.OpenComponent<AsWindowBase>(0);
                builder.AddAttribute(1, "Width", "350px");
                builder.AddAttribute(2, "IsModal", true);
                builder.AddAttribute(3, "CssClass", "as-employee-category-edit-dialog");
                builder.AddAttribute(4, "IsVisible", IsVisible);
                builder.AddAttribute(5, "Title", new RenderFragment(titleBuilder =>
                {
                    // A new entity is one whose Id equals its default value. It gets the "new"
                    // title; any other entity gets the category label followed by " - [ID ", its
                    // id and "]".
                    if (Model.IsNewEntity)
                    {
                        titleBuilder.AddContent(6, AppStrings.EmployeeCategoryEditDialog_TitleNew);
                        return;
                    }

                    titleBuilder.AddContent(7, Util.HtmlHelper.ToHtml(DataStrings.EmployeeCategory, " - [ID ", Model.EmployeeCategory.Id.ToString(), "]"));
                }));
                builder.AddAttribute(8, "Content", new RenderFragment(contentBuilder =>
                {
                    contentBuilder.OpenComponent<EditForm>(9);
                    contentBuilder.AddAttribute(10, "Model", Model);
                    // The EditForm model is the wrapper, not the entity. This is why the validator
                    // rules and the field expressions go through Model.EmployeeCategory.
                    contentBuilder.AddAttribute(11, "ChildContent", new RenderFragment<EditContext>(context => formBuilder =>
                    {
                        formBuilder.OpenComponent<AsFluentValidator>(12);
                        formBuilder.AddComponentReferenceCapture(13, component => Validator = (AsFluentValidator)component);
                        formBuilder.CloseComponent();

                        formBuilder.OpenElement(15, "fieldset");
                        formBuilder.AddAttribute(16, "class", "as-employee-category-edit-dialog__form grid-form");

                        // Ties the text box to the Name field so validation messages for that rule
                        // attach to this input.
                        Expression<Func<string>> nameExpression = () => Model.EmployeeCategory.Name;

                        formBuilder.OpenElement(17, "div");
                        formBuilder.AddAttribute(18, "class", "as-employee-category-edit-dialog__name");
                        formBuilder.OpenComponent<AsTextBox>(19);
                        formBuilder.AddAttribute(20, "Id", IdProvider.GetId("name"));
                        formBuilder.AddAttribute(21, "Label", DataStrings.EmployeeCategories_Name);
                        formBuilder.AddAttribute(22, "Validate", nameExpression);
                        formBuilder.AddAttribute(23, "Value", Model.EmployeeCategory.Name);
                        // Each change is written into the caller's own object, since the model
                        // does not copy the entity.
                        formBuilder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) =>
                        {
                            Model.EmployeeCategory.Name = value;
                        }));
                        formBuilder.CloseComponent();
                        formBuilder.CloseElement();

                        Expression<Func<string>> payCodeExpression = () => Model.EmployeeCategory.PayCode;

                        formBuilder.OpenElement(26, "div");
                        formBuilder.AddAttribute(27, "class", "as-employee-category-edit-dialog__pay-code");
                        formBuilder.OpenComponent<AsTextBox>(28);
                        formBuilder.AddAttribute(29, "Id", IdProvider.GetId("pay-code"));
                        formBuilder.AddAttribute(30, "Label", DataStrings.EmployeeCategories_PayCode);
                        formBuilder.AddAttribute(31, "Validate", payCodeExpression);
                        formBuilder.AddAttribute(32, "Value", Model.EmployeeCategory.PayCode);
                        formBuilder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<string>(this, (string value) =>
                        {
                            Model.EmployeeCategory.PayCode = value;
                        }));
                        formBuilder.CloseComponent();
                        formBuilder.CloseElement();

                        formBuilder.CloseElement();
                    }));
                    contentBuilder.CloseComponent();

                    contentBuilder.OpenComponent<DefaultWindowButtons>(35);
                    // OK and Cancel are the only ways this dialog closes itself and notifies the
                    // caller.
                    contentBuilder.AddAttribute(36, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                    contentBuilder.AddAttribute(37, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                    contentBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// This method is async void, so nothing awaits the save. The caller learns the outcome
        /// only through the callback passed to Show.
        /// </summary>
        private async void ConfirmDialog()
        {
            // Validamos antes de solicitar el grabado.
            if (Validator.Context.Validate() == false)
            {
                // Disparará los validadores para mostrar decoración de errores:
                return;
            }

            // Starts as the bound object. Inside the wrapper it is replaced by whatever instance
            // the state service returns from the save.
            var entity = Model.EmployeeCategory;

            // A non-null result from the wrapper returns here and leaves the dialog open with the
            // edits in place. Only a null result reaches the Saved close.
            if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                entity = await EmployeeCategoriesState.SaveEntityAsync(entity);

                // Trasladamos los posibles campos recalculados en el Backend (IDs, códigos, etc...)
                // de vuelta a la entidad vinculada con el componente.
                UtilReflection.ShallowCopy(entity, Model.EmployeeCategory);
            })
                is not null) return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Unchanged data closes straight away with Cancel. Otherwise closing waits on the user's
        /// answer to the unsaved-changes confirmation.
        /// </summary>
        private void CancelDialog()
        {
            // Controlamos si ha habido cambios y pedimos confirmación de descarte.
            if (Validator.Context.IsModified() == false)
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // The dialog closes only inside this callback, so a declined confirmation keeps it
            // open. Either way, typed values already sit in the caller's entity.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                // Cancelamos los datos y los liberamos del contexto local.
                CloseAndNotify(DialogClosedResult.Cancel);
            });

        }

        /// <summary>
        /// Hides first, then notifies, so the window is already gone when the callback runs. A null
        /// callback just closes silently.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hacemos desaparecer el componente
            Hide();

            // Notificamos al responsable el resultado de la edición:
            _closedCallback?.Invoke(result, Model.EmployeeCategory);
        }

        private void Hide()
        {
            IsVisible = false;
            // Asks for a re-render so BuildRenderTree drops the window now that IsVisible is
            // false.
            StateHasChanged();
        }

        /// <summary>
        /// Resets the focus flag and the ids before swapping the model and rendering. The next
        /// render and its OnAfterRender then work from the fresh state and focus the name box. The
        /// callback passed here replaces any earlier one.
        /// </summary>
        public void Show(EmployeeCategory2 employeeCategory, Action<DialogClosedResult, EmployeeCategory2> closedCallback = default)
        {
            _defaultFocusSet = false;

            IdProvider.Reset();

            Model = new EmployeeCategoryEditDialogModel(employeeCategory);

            _closedCallback = closedCallback;

            IsVisible = true;

            StateHasChanged();
        }

        #endregion
    }
}
namespace Zenrinia.Spa.Views.Components.Companies.EmployeeCategories
{

    /// <summary>
    /// Wraps the edited entity by reference. Changes made through the form are visible to whoever
    /// holds the same object.
    /// </summary>
    public class EmployeeCategoryEditDialogModel
    {
        private readonly EmployeeCategory2 _employeeCategory;

        public EmployeeCategory2 EmployeeCategory => _employeeCategory;

        /// <summary>
        /// Example: an Id still at its default means the entity was never saved, so the dialog
        /// shows the "new" title.
        /// </summary>
        public bool IsNewEntity => EmployeeCategory.Id == default;

        /// <summary>
        /// Constructor obligatorio. 
        /// </summary>
        public EmployeeCategoryEditDialogModel(EmployeeCategory2 employeeCategory)
        {
            _employeeCategory = employeeCategory;
        }
    }
}
namespace Zenrinia.Spa.Views.Components.Companies.EmployeeCategories
{

    /// <summary>
    /// Only Name has a rule, applied through the AddValidateString extension. Pay code is not
    /// checked here.
    /// </summary>
    public class EmployeeCategoryEditDialogModelValidator : AbstractValidator<EmployeeCategoryEditDialogModel>
    {
        public EmployeeCategoryEditDialogModelValidator()
        {
            RuleFor(data => data.EmployeeCategory.Name).AddValidateString();
        }
    }
}
