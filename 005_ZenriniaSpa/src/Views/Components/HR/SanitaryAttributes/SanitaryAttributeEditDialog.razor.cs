/*
 * Edit dialog for a single sanitary attribute. Show wraps the given entity in a fresh model,
 * stores the close callback and makes the dialog visible; the next render then focuses the name
 * input. Confirm runs the validator, which checks the name and then rejects a name already used by
 * another attribute of the same type, before saving through the shared state service. Cancel
 * closes at once, or asks first when the form holds edits. Both paths end in CloseAndNotify, which
 * hides the dialog and hands the result and entity to the caller.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.SanitaryAttributes
{
    public partial class SanitaryAttributeEditDialog : ComponentBase
    {
        [Inject] private ApplicationStateFacadeService ApplicationStateFacade { get; set; }
        [Inject] private IdProviderService IdProvider { get; set; }
        [Inject] private ICommonsJsInterop CommonsJs { get; set; }
        [Inject] private SanitaryAttributesSharedStateService SanitaryAttributesState { get; set; }
        [Inject] private GlobalDialogsStateService GlobalDialogsState { get; set; }

        private IEnumerable<TypedValueLabelItem<SanitaryAttributeType>> SanitaryAttributeTypes { get; } = UtilAppLocalization.GetEnumTranslationLabels<SanitaryAttributeType>();

        /// <summary>
        /// Starts with an empty entity so the model is never null before Show is first called.
        /// </summary>
        private SanitaryAttributeEditDialogModel Model { get; set; } = new (new SanitaryAttribute2());

        private Action<DialogClosedResult, SanitaryAttribute2> _closedCallback;

        private bool IsVisible { get; set; }

        private bool _defaultFocusSet;

        private AsFluentValidator Validator { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            // Show clears this flag, so focus is moved to the name input once per opening, not on
            // every render.
            if (_defaultFocusSet == false)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
            }
        }

        private async void ConfirmDialog()
        {
            var isValid = await Validator.ValidateAsync();
            if (isValid == false)
            {
                return;
            }

            // The save runs through the facade, which returns an error object instead of throwing;
            // the dialog stays open when the save fails.
            var apiError = await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                             () => SanitaryAttributesState.SaveEntityAsync(Model.SanitaryAttribute));
            if (apiError != null) // Si salta excepción mostramos un mensaje y salimos
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // Unmodified forms close straight away; otherwise the dialog closes only if the user
            // confirms discarding the changes.
            if (Validator.Context.IsModified() == false)
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides before notifying, so the callback sees the dialog already closed. The entity
            // passed on is the same instance given to Show.
            Hide();
            _closedCallback?.Invoke(result, Model.SanitaryAttribute);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        public void Show(SanitaryAttribute2 sanitaryAttribute, Action<DialogClosedResult, SanitaryAttribute2> closedCallback = null)
        {
            // Al activar visible dinámicamente hacemos que el foco no se haya asignado todavía
            _defaultFocusSet = false;
            IdProvider.Reset();

            // Recreamos el modelo para asegurarnos de que se inicializa a cero los flag de validación
            Model = new SanitaryAttributeEditDialogModel(sanitaryAttribute);

            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }

    public class SanitaryAttributeEditDialogModel
    {
        private readonly SanitaryAttribute2 _sanitaryAttribute;

        public SanitaryAttributeEditDialogModel(SanitaryAttribute2 sanitaryAttribute)
        {
            _sanitaryAttribute = sanitaryAttribute;
        }

        public SanitaryAttribute2 SanitaryAttribute => _sanitaryAttribute;

        /// <summary>
        /// An Id of zero is taken to mean the entity has not been saved yet.
        /// </summary>
        public bool IsNewEntity => _sanitaryAttribute.Id == 0;
    }

    public class SanitaryAttributeEditDialogModelValidator : AbstractValidator<SanitaryAttributeEditDialogModel>
    {
        private readonly SanitaryAttributesSharedStateService _sanitaryAttributesState;

        public SanitaryAttributeEditDialogModelValidator(SanitaryAttributesSharedStateService sanitaryAttributesState)
        {
            _sanitaryAttributesState = sanitaryAttributesState;

            RuleFor(data => data.SanitaryAttribute.Name)
               .Cascade(CascadeMode.Stop)
               .AddValidateString()
               .MustAsync(HasNoDuplicatedNameAsync)
               .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }

        private async Task<bool> HasNoDuplicatedNameAsync(SanitaryAttributeEditDialogModel model, string code, System.Threading.CancellationToken cancellationToken)
        {
            // El nombre TIENE que ser único dentro de cada attribute type
            var data = await _sanitaryAttributesState.GetEntitiesAsync();

            // Returns true when no other entity matches. Example: editing Id 5 named "A" of type
            // X, Id 5 itself is skipped, Id 7 "A" of type Y is allowed, but Id 8 "A" of type X
            // fails.
            return data.Any(o => o.Id != model.SanitaryAttribute.Id
                                 && o.AttributeType == model.SanitaryAttribute.AttributeType
                                 && UtilValidation.SameName(o.Name, model.SanitaryAttribute.Name)) == false;
        }
    }
}
