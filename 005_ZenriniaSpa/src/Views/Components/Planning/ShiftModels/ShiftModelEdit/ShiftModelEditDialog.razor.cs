using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelEdit
{
    /// <summary>
    /// Formulario de alta/edición del modelo de bandas
    /// </summary>
    public class ShiftModelEditDialog : ComponentBase
    {
        #region Properties
        // --------------
        // Services

        /// <summary>
        /// Servicio de elementos comunes de la aplicación
        /// </summary>
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        /// <summary>
        /// Proveedor de identificadores únicos
        /// </summary>
        [Inject]
        private IdProviderService IdProvider { get; set; }

        /// <summary>
        /// Servicio Js
        /// </summary>
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        /// <summary>
        /// Estado global de modelos de bandas
        /// </summary>
        [Inject]
        private ShiftModelsSharedStateService ShiftModelsState { get; set; }

        // --------------
        // Dialog

        /// <summary>
        /// Propiedad de visibilidad del diálogo
        /// </summary>
        private bool IsVisible { get; set; } = false;

        /// <summary>
        /// Callback ejecutado al cerrar el modal
        /// </summary>
        private Action<DialogClosedResult, ShiftModel2> _closedCallback;

        // --------------
        // Validations

        /// <summary>
        /// Validador
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        // --------------
        // Others

        /// <summary>
        /// Modelo asociado al formulario
        /// </summary>
        private ShiftModelEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Flag para saber si ya está seteado el id del control de foco por defecto
        /// </summary>
        private bool _defaultFocusSet;

        #endregion

        #region Lifecycle

        /// <inheritdoc />
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);
            // Focus is moved only on the first render after Show, which clears the flag; without
            // this check every re-render while typing would pull focus back to the name box.
            if (_defaultFocusSet) return;

            _defaultFocusSet = true;
            // The selector is built from the same identifier that BuildForm assigns to the text
            // box, so both must use the "name" key.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }

        #endregion

        #region Rendering

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // When hidden, nothing is rendered at all, so the form and its validator are removed
            // and are captured again on the next Show.
            if (!IsVisible)
                return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-shift-model-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(7, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Título del diálogo
        /// </summary>
        private void BuildTitle(RenderTreeBuilder builder)
        {
            if (Model.IsNewEntity)
            {
                builder.AddContent(5, MainStrings.ShiftModelEditDialog_TitleNew);
                return;
            }

            // Existing models show their identifier in the title; for Id 42 the parts are the
            // entity name, " - [ID ", "42" and "]".
            builder.AddContent(6, HtmlHelper.ToHtml(new[] { DataStrings.ShiftModel, " - [ID ", Model.ShiftModel.Id.ToString(), "]" }));
        }

        /// <summary>
        /// Contenido del diálogo: formulario y botones
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(8);
            builder.AddAttribute(9, "Model", Model);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(25);
            builder.AddAttribute(26, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
            builder.AddAttribute(27, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
            builder.CloseComponent();
        }

        /// <summary>
        /// Campos del formulario
        /// </summary>
        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(11);
            // The captured validator is used by the confirm and cancel actions, so those buttons
            // rely on the form having rendered at least once since Show.
            builder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(14, "fieldset");
            builder.AddAttribute(15, "class", "as-shift-model-edit-dialog__form grid-form");

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "as-shift-model-edit-dialog__name");

            // The expression points at the same property the validator rule checks, so error
            // messages are shown beside this box.
            Expression<Func<string>> nameExpression = () => Model.ShiftModel.Name;
            builder.OpenComponent<AsTextBox>(18);
            builder.AddAttribute(19, "Id", IdProvider.GetId("name"));
            builder.AddAttribute(20, "Label", DataStrings.ShiftModels_Name);
            builder.AddAttribute(21, "Validate", nameExpression);
            builder.AddAttribute(22, "Value", Model.ShiftModel.Name);
            builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ShiftModel.Name = value));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Acción de botón confirmar del diálogo
        /// </summary>
        private async void ConfirmDialog()
        {
            // Confirmation stops here while any field is invalid, including the asynchronous
            // duplicate-name check, so nothing is saved and the dialog stays open.
            if (!await Validator.ValidateAsync())
                return;

            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // The saved entity replaces the edited one so the closed callback receives what
                // the state service returned, for example the identifier assigned to a new model.
                Model.ShiftModel = await ShiftModelsState.SaveEntityAsync(Model.ShiftModel);
            });

            // On failure the dialog stays open with the user's input intact; the facade receives
            // the error, so it is not handled here.
            if (error != null)
                return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Acción de botón cancelar
        /// </summary>
        private void CancelDialog()
        {
            // Without edits the dialog closes at once; otherwise it closes only if the user
            // accepts discarding the changes.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => { CloseAndNotify(DialogClosedResult.Cancel); });
        }

        /// <summary>
        /// Cierra el diálogo y ejecuta los callbacks indicados
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hiding comes before the callback, so the dialog is already closed when the caller
            // reacts to the result.
            Hide();
            _closedCallback?.Invoke(result, Model.ShiftModel);
        }

        /// <summary>
        /// Oculta el modal
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Muestra el modal para editar el <see cref="ShiftModel2"/> indicado
        /// </summary>
        /// <param name="shiftModel">La <see cref="ShiftModel2"/> a editar</param>
        /// <param name="closedCallback">Método que se ejecutará cuando se cierre el diálogo</param>
        public void Show(ShiftModel2 shiftModel, Action<DialogClosedResult, ShiftModel2> closedCallback = null)
        {
            //inicializar propiedades
            _defaultFocusSet = false;
            // The provider is reset before rendering so that the text box and the focus call
            // derive the same identifier for "name".
            IdProvider.Reset(); //Reset ID Static para los diálogos que se instancian en la aplicación
            // The given entity is edited in place rather than as a copy made here, so edits stay
            // on the caller's object even after a cancel.
            Model = new ShiftModelEditDialogModel(shiftModel);
            _closedCallback = closedCallback;
            // Showing sets visibility and re-renders; OnAfterRender then focuses the name box,
            // since the flag was just cleared.
            IsVisible = true;
            StateHasChanged();
        }
        #endregion
    }

    /// <summary>
    /// Modelo de bandas formulario
    /// </summary>
    public class ShiftModelEditDialogModel
    {
        #region Constructors

        /// <summary>
        /// Constructor nuevo
        /// </summary>
        public ShiftModelEditDialogModel()
        {
            ShiftModel = new ShiftModel2();
        }

        /// <summary>
        /// Constructor con modelo de bandas
        /// </summary>
        /// <param name="bandShiftModel"></param>
        public ShiftModelEditDialogModel(ShiftModel2 bandShiftModel)
        {
            ShiftModel = bandShiftModel;
        }
        #endregion

        #region Properties

        public ShiftModel2 ShiftModel { get; set; }

        /// <summary>
        /// Recupera <see langword="true"/> si el objeto es nuevo
        /// </summary>
        public bool IsNewEntity => ShiftModel.Id == 0L;

        #endregion
    }

    /// <summary>
    /// Validador del formulario de modelo de bandas
    /// </summary>
    public class ShiftModelEditDialogModelValidator : AbstractValidator<ShiftModelEditDialogModel>
    {
        private readonly ShiftModelsSharedStateService _bandShiftModelsState;

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ShiftModelEditDialogModelValidator(ShiftModelsSharedStateService bandShiftModelsState)
        {
            _bandShiftModelsState = bandShiftModelsState;

            // Relaciones
            RuleFor(data => data.ShiftModel.Name)
                .Cascade(CascadeMode.Stop)
                .AddValidateString(true, 50)
                .MustAsync(HasNoDuplicatedNameAsync)
                .WithMessage(AppStrings.Validation_NameAlreadyInUse);
        }
        #endregion

        #region Private Methods

        private async Task<bool> HasNoDuplicatedNameAsync(ShiftModelEditDialogModel model, string name, CancellationToken cancellationToken)
        {
            var models = await _bandShiftModelsState.GetEntitiesAsync();
            // A name clashes only with another model in the same planning unit; the model's own
            // identifier is skipped so an existing model can be saved with its unchanged name. A
            // new model has Id 0, so it is compared with every model in its unit.
            return !models.Any(o =>
                o.IdPlanningUnit == model.ShiftModel.IdPlanningUnit &&
                o.Id != model.ShiftModel.Id && UtilValidation.SameName(o.Name, model.ShiftModel.Name));
        }

        #endregion
    }
}
