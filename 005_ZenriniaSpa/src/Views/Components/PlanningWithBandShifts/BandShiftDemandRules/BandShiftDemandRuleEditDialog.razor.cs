/*
 * Shows a modal dialog that edits one band shift demand rule and its list of rule items, then
 * saves both through the shared rules state service. A caller opens it with Show, which loads the
 * items (those of the rule itself, or copies of another rule's items), stores the close callback
 * and only then makes the dialog visible. While hidden, the component renders nothing. Once
 * visible, it renders a window whose form writes straight into Model and whose captured validator
 * controls both saving and cancelling. Every close goes through CloseAndNotify, which hides the
 * dialog and then reports the result and the edited entity to the stored callback.
 */
using System.Linq.Expressions;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Util;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.PlanningWithBandShifts;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.BandShiftDemandRule;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRuleItems;
using Zenrinia.Spa.Views.Bases.Controls;
using static Gallerio.Zenrinia.Data.DataStrings;
using static Zenrinia.Spa.Helpers.DataModelHelper;
using static Zenrinia.Spa.Resources.MainStrings;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftDemandRules
{
    public class BandShiftDemandRuleEditDialog : ComponentBase
    {
        #region Services injection
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = null!;

        [Inject]
        private IdProviderService IdProvider { get; set; } = null!;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = null!;

        /// <summary>
        /// Performs the actual save in ConfirmDialog, receiving both the entity and the current
        /// item collection.
        /// </summary>
        [Inject]
        private BandShiftDemandRulesSharedStateService BandShiftDemandRulesState { get; set; } = null!;

        [Inject]
        private IBandShiftDemandRuleRpc BandShiftDemandRuleRpc { get; set; } = null!;
        #endregion

        #region Private properties
        /// <summary>
        /// Gates BuildRenderTree. It is set true only by Show after the data loads, and set false
        /// by Hide.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Guarda la referencia del Validador de la Vista 
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        /// <summary>
        /// Starts as an empty model so BuildTitle and the bindings never see a null entity.
        /// LoadModelDataAsync replaces the whole instance, so later renders bind to the new object.
        /// </summary>
        private BandShiftDemandRuleEditDialogModel Model { get; set; } = new();
        #endregion

        #region Private members
        /// <summary>
        /// Stays null until a Show call loads successfully, so it is invoked with a null check.
        /// </summary>
        private Action<DialogClosedResult, BandShiftDemandRule2>? _closedCallback;

        /// <summary>
        /// Makes OnAfterRender request focus once per Show. The initial hidden render also consumes
        /// the flag, which is why Show clears it again.
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// Supplies ids for items copied from another rule. It is created once per component
        /// instance and never recreated, so its sequence continues across Show calls.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new(-1000);

        /// <summary>
        /// Baseline taken at load time. CancelDialog compares the grid's current collection against
        /// it to detect unsaved item changes.
        /// </summary>
        private IEnumerable<BandShiftDemandRuleItem2> _originalBandShiftDemandRuleItems = Enumerable.Empty<BandShiftDemandRuleItem2>();
        #endregion

        #region Rendering
        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Returning here means no window, form or validator exists while hidden, so Validator
            // only refers to a live instance after a visible render.
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-band-shift-demand-rule-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            // Title and Content are passed as fragments, so they are built inside the window and
            // use their own sequence numbers (5 to 66), which are separate from these.
            builder.AddAttribute(4, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(7, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Construye el título de la ventana según se trate de una entidad nueva o existente.
        /// </summary>
        private void BuildTitle(RenderTreeBuilder builder)
        {
            // IsNewEntity is true only when Id is 0, so a copy prepared with Id 0 also gets the
            // new-entity title.
            if (Model.IsNewEntity)
            {
                builder.AddContent(5, BandShiftDemandRuleEditDialog_TitleNew);
                return;
            }

            // For an existing rule with Id 42, this renders the rule label followed by " - [ID
            // 42]".
            builder.AddContent(6, HtmlHelper.ToHtml(BandShiftDemandRule, " - [ID ", Model.BandShiftDemandRule.Id.ToString(), "]"));
        }

        /// <summary>
        /// Construye el contenido de la ventana: el formulario de edición y los botones.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(8);
            builder.AddAttribute(9, "Model", Model);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildFormFields);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(64);
            // Callbacks created with this component as receiver make Blazor re-render the dialog
            // after each handler runs.
            builder.AddAttribute(65, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(66, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        /// <summary>
        /// Construye los campos del formulario de edición.
        /// </summary>
        private void BuildFormFields(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(11);
            // Captures the validator instance on each render of the form. ConfirmDialog and
            // CancelDialog read its Context, so they depend on the form having rendered first.
            builder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(14, "fieldset");
            builder.AddAttribute(15, "class", "as-band-shift-demand-rule-edit-dialog__form grid-form");

            // Unidad de planificación
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "as-band-shift-demand-rule-edit-dialog__planning-unit");
            // Items are id/label pairs: the Key is the bound planning unit id and the Value is the
            // displayed text, as set by the field names below.
            builder.OpenComponent<AsDropDownList<KeyValuePair<long, string>, long>>(18);
            builder.AddAttribute(19, "Label", BandShiftDemandRules_IdPlanningUnit);
            builder.AddAttribute(20, "Data", BandShiftDemandRuleDataView.PlanningUnitsLabels);
            builder.AddAttribute(21, "Filterable", false);
            builder.AddAttribute(22, "TextField", "Value");
            builder.AddAttribute(23, "ValueField", "Key");
            // Every field writes directly into Model.BandShiftDemandRule, which is the same object
            // passed to Show, so edits change that object as soon as they are made.
            builder.AddAttribute(24, "Value", Model.BandShiftDemandRule.IdPlanningUnit);
            builder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<long>(this,
                value => { Model.BandShiftDemandRule.IdPlanningUnit = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            // Prioridad
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "as-band-shift-demand-rule-edit-dialog__priority");
            builder.OpenComponent<AsNumericTextBox<int>>(29);
            builder.AddAttribute(30, "Label", BandShiftDemandRules_Priority);
            builder.AddAttribute(31, "Value", Model.BandShiftDemandRule.Priority);
            builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<int>(this,
                value => { Model.BandShiftDemandRule.Priority = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            // Tipo de regla
            builder.OpenElement(34, "div");
            builder.AddAttribute(35, "class", "as-band-shift-demand-rule-edit-dialog__rule-type");
            builder.OpenComponent<AsDropDownList<TypedValueLabelItem<BandShiftDemandRuleType>, BandShiftDemandRuleType>>(36);
            builder.AddAttribute(37, "Label", BandShiftDemandRules_RuleType);
            builder.AddAttribute(38, "Data", Model.RuleTypes);
            builder.AddAttribute(39, "Value", Model.BandShiftDemandRule.RuleType);
            builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<BandShiftDemandRuleType>(this,
                value => { Model.BandShiftDemandRule.RuleType = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            // Fecha desde
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "as-band-shift-demand-rule-edit-dialog__from-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(44);
            builder.AddAttribute(45, "Label", BandShiftDemandRules_FromDate);
            // The expression identifies the field for validation. FromDateValue converts between
            // the picker's nullable date and the entity's non-nullable FromDate.
            builder.AddAttribute(46, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.FromDateValue));
            builder.AddAttribute(47, "Value", Model.FromDateValue);
            builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this,
                value => { Model.FromDateValue = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            // Fecha hasta
            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "as-band-shift-demand-rule-edit-dialog__until-date");
            builder.OpenComponent<AsDatePicker<DateTime?>>(52);
            builder.AddAttribute(53, "Label", BandShiftDemandRules_UntilDate);
            // UntilDate is bound directly because the entity property is already nullable.
            builder.AddAttribute(54, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.BandShiftDemandRule.UntilDate));
            builder.AddAttribute(55, "Value", Model.BandShiftDemandRule.UntilDate);
            builder.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this,
                value => { Model.BandShiftDemandRule.UntilDate = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            // Elementos de la regla
            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "as-band-shift-demand-rule-edit-dialog__rule-items");
            builder.OpenComponent<BandShiftDemandRuleItemsSimpleGrid>(60);
            // The grid reports the whole collection on change, and the model's collection is
            // replaced rather than edited in place.
            builder.AddAttribute(61, "Entities", Model.BandShiftDemandRuleItems);
            builder.AddAttribute(62, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<BandShiftDemandRuleItem2>>(this,
                value => { Model.BandShiftDemandRuleItems = value; }));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the fieldset opened for the form grid.
            builder.CloseElement();
        }
        #endregion

        #region Private methods
        /// <inheritdoc />
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // Runs on the first render after Show and requests focus, with its content selected,
            // on the input whose id IdProvider gives for the key "code".
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("code")}", selectContent: true);
            }
        }

        /// <summary>
        /// Maneja la confirmación del diálogo para guardar los cambios.
        /// </summary>
        private async void ConfirmDialog()
        {
            // Valida el formulario
            if (!Validator.Context.Validate())
            {
                // If validation fails, the dialog stays open with the user's edits kept.
                return;
            }

            // Guarda los cambios en el servidor
            if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                async () => await BandShiftDemandRulesState.SaveEntityAsync(
                    entity: Model.BandShiftDemandRule,
                    profileItems: Model.BandShiftDemandRuleItems)) is { } ex)
            {
                // A non-null result is the exception that was caught, so the dialog stays open and
                // the user can retry or cancel.
                return;
            }

            // Reached only after validation passes and the save finishes without an exception.
            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // The dialog closes at once only if the item collection has no changes against the
            // load-time snapshot and the validator reports no modified field. Otherwise the user
            // must confirm discarding changes, and if they decline the dialog stays open.
            if (!UtilModel.DetectCollectionUpdateOperations(_originalBandShiftDemandRuleItems, Model.BandShiftDemandRuleItems).HasChanges && !Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Muestra el diálogo de confirmación para cerrar el diálogo de edición saliendo sin guardar cambios
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                confirmed: () => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides before invoking the callback so the dialog is already closed when the caller
            // reacts. The entity passed on is the object given to Show.
            Hide();
            _closedCallback?.Invoke(result, Model.BandShiftDemandRule);
        }

        private void Hide()
        {
            IsVisible = false;

            // Needed because CloseAndNotify also runs from the confirmation dialog's callback,
            // which is not an event of this component and would not trigger a render on its own.
            StateHasChanged();
        }

        /// <summary>
        /// Carga la dada del modelo a partir de la entidad enviada.
        /// </summary>
        /// <param name="bandShiftDemandRule">Entidad a partir de la que se cargan los datos</param>
        /// <param name="idCopyFromBandShiftDemandRule">Entidad qA partir de la que esta copiando la nueva entidad</param>
        /// <returns></returns>
        private async Task LoadModelDataAsync(BandShiftDemandRule2 bandShiftDemandRule, long? idCopyFromBandShiftDemandRule)
        {
            // Stays empty for a new rule that has no copy source.
            IEnumerable<BandShiftDemandRuleItem2> ruleItems = Enumerable.Empty<BandShiftDemandRuleItem2>();

            // A positive Id means a stored rule, so its own items are loaded. Any other Id uses
            // the copy path only when a source id is given.
            if (bandShiftDemandRule.Id > 0)
            {
                // Recupera los datos de BandShiftDemandRuleItem
                ruleItems = await BandShiftDemandRuleRpc.GetBandShiftDemandRuleItemsAsync(bandShiftDemandRule.Id);
            }
            else if (idCopyFromBandShiftDemandRule.HasValue)
            {
                ruleItems = await BandShiftDemandRuleRpc.GetBandShiftDemandRuleItemsAsync(idCopyFromBandShiftDemandRule.Value);

                // Aqui resinserta las demandas copiadas
                foreach (var item in ruleItems)
                {
                    // Each copied item gets a temporary id and has its parent rule id cleared, so
                    // none of them keep pointing to the source rule.
                    item.Id = _temporaryIdProvider.GetNextId();
                    item.IdBandShiftDemandRule = 0;
                }
            }

            // The snapshot is taken after the ids are reassigned, so unchanged copied items do not
            // count as changes when cancelling.
            _originalBandShiftDemandRuleItems = UtilReflection.ShallowCopyCollection(ruleItems);

            // Builds the model around the caller's own entity object, not a copy of it.
            Model = new BandShiftDemandRuleEditDialogModel(
                bandShitDemandRule: bandShiftDemandRule,
                ruleItems: ruleItems
                );
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Muestra el diálogo modal para editar una BandShiftDemandRule
        /// </summary>
        /// <param name="bandShiftDemandRule">BandShiftDemandRule a editar</param>
        /// <param name="idCopyFromBandShiftDemandRule">BandShiftDemandRule (por su Id)A partir de la que se crea copiando la nueva entidad. Si no se especifica no se copia</param>
        /// <param name="closedCallback">Método invocado cuando se cierra el diálogo</param>
        public async void Show(BandShiftDemandRule2 bandShiftDemandRule, long? idCopyFromBandShiftDemandRule, Action<DialogClosedResult, BandShiftDemandRule2> closedCallback = null!)
        {
            // Both resets happen before loading so the next visible render gets fresh element ids
            // and a new focus request.
            _defaultFocusSet = false;
            IdProvider.Reset();

            // Carga los datos del modelo; if that fails the error is shown and the dialog stays closed
            if (await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
                async () => await LoadModelDataAsync(bandShiftDemandRule, idCopyFromBandShiftDemandRule)) is not null)
            {
                return;
            }

            // Stored only after a successful load. A failed Show leaves any earlier callback in
            // place.
            this._closedCallback = closedCallback!;

            // Abre el diálogo 
            IsVisible = true;

            // Show is called from outside the component's event handling, so a render must be
            // requested explicitly to display the window.
            StateHasChanged();
        }
        #endregion
    }
}
