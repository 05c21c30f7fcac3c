using Zenrinia.Commons.Collections;
using static Zenrinia.Commons.Util.UtilReflection;
using static Zenrinia.Spa.Extensions.EntitiesExtensions;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;
using Gallerio.Zenrinia.Util;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zenrinia.Spa.Views.Bases.Window;
using Microsoft.AspNetCore.Components.Web;
using static Gallerio.Zenrinia.Util.UtilModel;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlanningRotationProfile;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.PeriodEditor;

public class PlanningRotationPeriodEditDialog : ComponentBase
{
    private readonly TemporaryIdProvider _temporaryIdProvider = new(-1000); // Los nuevos registros empezarán por -1001

    [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] private IdProviderService IdProvider { get; set; } = null!;
    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;
    [Inject] private IPlanningRotationProfileRpc PlanningRotationProfileRpc { get; set; } = null!;
    [Inject] private PlanningUnitsSharedStateService PlanningUnitsState { get; set; } = null!;
    [Inject] private BandPlanningUnitsPositionsSharedStateService BandPlanningUnitsPositionsState { get; set; } = null!;

    private PlanningRotationPeriodEditDialogModel Model { get; set; } = new();
    private IEnumerable<PlanningRotationBinding2> _originalPlanningRotationBindings = Enumerable.Empty<PlanningRotationBinding2>(); // Valores de los planningRotationBindings tras ser cargados de la BD
    private bool IsVisible { get; set; } // Se utiliza @if (IsVisible) porque es mejor que utilizar IsVisible de AsWindowBase, que carga los componentes de forma perezosa y genera problemas con los validators.

    private Action<DialogClosedResult, PlanningRotationPeriod2>? _closedCallback; // Para poder ejecutar métodos propios cuando el usuario cierre el editor
    private AsFluentValidator? Validator { get; set; }
    private bool _defaultFocusSet = false;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // The focus is only set once per Show. Otherwise, every re-render, for example while
        // typing, would move the cursor back to the months field.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("months"), true); // Establecemos el foco de inicio
        }
    }

    #region Vista

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // When the dialog is hidden, nothing is rendered at all. This means the validator and the
        // inputs are rebuilt from scratch each time the dialog opens.
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-planning-rotation-period-edit-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)BuildTitle);
        builder.AddAttribute(5, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Título del diálogo: nuevo registro o el identificador del registro editado
    /// </summary>
    private void BuildTitle(RenderTreeBuilder builder)
    {
        if (Model.IsNewEntity)
        {
            builder.AddContent(0, MainStrings.PlanningRotationPeriodEditDialog_TitleNew);
            return;
        }

        builder.AddContent(1, HtmlHelper.ToHtml(new string[] { DataStrings.PlanningRotationPeriod, " - [ID ", Model.PlanningRotationPeriod.Id.ToString(), "]" }));
    }

    /// <summary>
    /// Contenido del diálogo: el formulario y los botones de aceptar y cancelar
    /// </summary>
    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(0);
        builder.AddAttribute(1, "Model", Model);
        builder.AddAttribute(2, "FlexColumn", true);
        builder.AddAttribute(3, "ChildContent", (RenderFragment)BuildFormContent);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(4);
        builder.AddAttribute(5, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(6, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    /// <summary>
    /// Campos del formulario de edición
    /// </summary>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(0);
        builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(2, "fieldset");
        builder.AddAttribute(3, "class", "as-planning-rotation-period-edit-dialog__form grid-form");

        // The upper limits are 365 days, 52 weeks and 72 months.
        BuildNumericTextBox(builder, 4, "as-planning-rotation-period-edit-dialog__days", null, DataStrings.PlanningRotationPeriods_Days, 365,
            () => Model.PlanningRotationPeriod.Days, Model.PlanningRotationPeriod.Days, value => Model.PlanningRotationPeriod.Days = value);
        BuildNumericTextBox(builder, 5, "as-planning-rotation-period-edit-dialog__weeks", null, DataStrings.PlanningRotationPeriods_Weeks, 52,
            () => Model.PlanningRotationPeriod.Weeks, Model.PlanningRotationPeriod.Weeks, value => Model.PlanningRotationPeriod.Weeks = value);
        BuildNumericTextBox(builder, 6, "as-planning-rotation-period-edit-dialog__months", IdProvider.GetId("months"), DataStrings.PlanningRotationPeriods_Months, 72,
            () => Model.PlanningRotationPeriod.Months, Model.PlanningRotationPeriod.Months, value => Model.PlanningRotationPeriod.Months = value);

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "as-planning-rotation-period-edit-dialog__add-remove");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "as-planning-rotation-period-edit-dialog__id-planning-unit");
        builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(11);
        builder.AddAttribute(12, "Label", DataStrings.PlanningUnit);
        builder.AddAttribute(13, "Data", Model.PlanningUnits);
        builder.AddAttribute(14, "Value", Model.IdSelectedPlanningUnit);
        builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedPlanningUnit = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "as-planning-rotation-period-edit-dialog__add-remove-buttons");
        builder.OpenComponent<AsButton>(18);
        builder.AddAttribute(19, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonAddClick));
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(content => content.AddContent(0, AppStrings.Commons_Add)));
        builder.CloseComponent();
        builder.OpenComponent<AsButton>(21);
        builder.AddAttribute(22, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleButtonRemoveClick));
        builder.AddAttribute(23, "ChildContent", (RenderFragment)(content => content.AddContent(0, AppStrings.Commons_Remove)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "as-planning-rotation-period-edit-dialog__bindings");
        builder.OpenComponent<PlanningRotationBindingsSimpleGrid>(26);
        builder.AddAttribute(27, "Entities", Model.PlanningRotationBindings);
        builder.AddAttribute(28, "EntitiesChanged", EventCallback.Factory.Create<IEnumerable<PlanningRotationBinding2>>(this, value => Model.PlanningRotationBindings = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Añade un campo numérico entero dentro de su contenedor
    /// </summary>
    private void BuildNumericTextBox(RenderTreeBuilder builder, int sequence, string cssClass, string? id, string label, int max,
        Expression<Func<int>> valueExpression, int value, Action<int> valueChanged)
    {
        // A region gives each numeric field its own sequence space, so the three calls can reuse
        // the sequence numbers 0 to 8 without clashing.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", cssClass);
        builder.OpenComponent<AsNumericTextBox<int>>(2);

        if (id is not null)
        {
            // Only the months field gets an id, because it is the one that receives the initial
            // focus.
            builder.AddAttribute(3, "Id", id);
        }

        builder.AddAttribute(4, "Label", label);
        builder.AddAttribute(5, "Max", max);
        builder.AddAttribute(6, "ValueExpression", valueExpression);
        builder.AddAttribute(7, "Value", value);
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<int>(this, valueChanged));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    #endregion

    #region Métodos

    /// <summary>
    /// Si el objeto está validado correctamente aceptamos los cambios
    /// </summary>
    private async void ConfirmDialog()
    {
        // Validación: si no pasa la validación no aceptamos los cambios
        if (!Validator!.Context.Validate())
        {
            return;
        }

        // When the save fails, the returned exception is not null, the dialog stays open with the
        // user's edits, and the callback is not invoked.
        var exceptionConcurrency = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => await PlanningRotationProfileRpc.SavePlanningRotationPeriodAsync(Model.PlanningRotationPeriod, Model.PlanningRotationBindings));

        if (exceptionConcurrency is not null)
        {
            return;
        }

        // Cerramos el diálogo notificando al usuario
        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Hay muchas salidas posibles a este método, según varios criterios, por lo que al final hacemos el Close y el notify
    /// </summary>
    private void CancelDialog()
    {
        void methodOnClosedByAccept() => CloseAndNotify(DialogClosedResult.Cancel); // Si el usuario acepta cerrar el mediante los confirmDialots...
        var changesOnBeans = DetectCollectionUpdateOperations(_originalPlanningRotationBindings, Model.PlanningRotationBindings).HasChanges;
        // Changes count when the binding collection differs from the load snapshot or when any
        // form field was edited. If neither is true, the dialog closes without asking.
        var hasChangesToSave = changesOnBeans || Validator!.Context.IsModified();

        if (hasChangesToSave is false)
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }
        else
        {
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(methodOnClosedByAccept); // Confirm específico de cambios sin salvar que se va a utilizar en muchos lugares de la aplicación
        }
    }

    /// <summary>
    /// Se añaden los bindings basándose en los planningTasks existentes para el planningUnit indicado
    /// </summary>
    private void HandleButtonAddClick()
    {
        if (Model.IdSelectedPlanningUnit is null)
        {
            return;
        }

        // The selected id is read when the button is clicked, not when the user confirms, so
        // changing the combo while the confirmation is open does not change which unit gets added.
        AppCommons.GlobalDialogsState.ShowConfirm(MainStrings.PlanningRotationPeriodEditDialog_ConfirmAddPositions, () => AddPlanningUnitPositionsAsync(Model.IdSelectedPlanningUnit.Value)); // Confirm específico para añadir los bindings de un planningUnit
    }

    /// <summary>
    /// Se eliminan los bindings basándose en los planningUnit seleccionados
    /// </summary>
    private void HandleButtonRemoveClick()
    {
        if (Model.IdSelectedPlanningUnit is null)
        {
            return;
        }

        // As with Add, the unit is fixed at click time. Bindings are removed by matching the
        // unit's band positions, not by the binding's own IdPlanningUnit.
        AppCommons.GlobalDialogsState.ShowConfirm(MainStrings.PlanningRotationPeriodEditDialog_ConfirmRemovePositions, () => RemovePlanningUnitPositionsAsync(Model.IdSelectedPlanningUnit.Value)); // Confirm específico para eliminar los bindings de un planningUnit
    }

    /// <summary>
    /// Acción para cerrar el diálogo y notificar a quien haya solicitado el editor
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        // The callback runs after the dialog is hidden, so the caller may reopen or refresh
        // without the old dialog still on screen.
        _closedCallback?.Invoke(result, Model.PlanningRotationPeriod);
    }

    /// <summary>
    /// Acción para ocultar el diálogo
    /// </summary>
    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Carga el modelo de datos inicial de la vista
    /// </summary>
    private async Task LoadModelDataAsync(PlanningRotationPeriod2 planningRotationPeriod, long? idCopyFromPlanningRotationPeriod)
    {
        var planningRotationBindings = Enumerable.Empty<PlanningRotationBinding2>(); // Para NO provocar nulls

        // Si se trata de edición o copia de un planningRotationPeriod, obtenemos sus planningRotationBindings
        if (planningRotationPeriod.Id > 0)
        {
            planningRotationBindings = (await PlanningRotationProfileRpc.GetPlanningRotationBindingsAsync(planningRotationPeriod.Id)).ToArray();
        }
        else if (idCopyFromPlanningRotationPeriod is not null)
        {
            // This sequence is not materialized with ToArray, unlike the edit branch. The ids set
            // in the loop below only persist if the RPC returns a materialized collection, so keep
            // the result materialized if this call changes.
            planningRotationBindings = await PlanningRotationProfileRpc.GetPlanningRotationBindingsAsync(idCopyFromPlanningRotationPeriod.Value);

            foreach (var binding in planningRotationBindings)
            {
                // Copied bindings take fresh negative ids and period 0 so that saving inserts them
                // as new rows under the new period instead of updating the source period's
                // bindings.
                binding.Id = _temporaryIdProvider.GetNextId();
                binding.IdPlanningRotationPeriod = 0; // El diálogo debe recibir al menos un 0 o o un valor para ser un nuevo planningRotationPeriod
            }
        }

        var planningUnits2 = await PlanningUnitsState.GetEntitiesAsync();
        var planningUnits = planningUnits2.ToValueLabels();
        Model = new(planningRotationPeriod, planningRotationBindings, planningUnits);

        // Genera los detalles de cada profileDetail: en nuestro caso los añadimos según las posiciones existentes para los planningUnits de los bindings
        var idPlanningUnitsToAdd = planningRotationBindings.Select(o => o.IdPlanningUnit).Distinct().ToArray(); // Obtenemos un array de los planningUnit distintos...
        // For each planning unit already referenced, the missing positions are filled in. For
        // example, if the stored bindings cover 3 of a unit's 5 positions, 2 new bindings with
        // negative ids are added. Duplicate positions are skipped by the check in
        // AddPlanningUnitPositionsAsync.
        foreach (var idPlanningUnit in idPlanningUnitsToAdd)
        {
            await AddPlanningUnitPositionsAsync(idPlanningUnit); // Añadimos las posiciones que falten
        }

        // The snapshot is taken after the positions are added, so bindings the dialog completed by
        // itself on load do not count as unsaved changes when the user cancels.
        _originalPlanningRotationBindings = UtilReflection.ShallowCopyCollection(Model.PlanningRotationBindings); // No los ordenamos...
    }

    /// <summary>
    /// Elimina los positions de un planningUnit concreto dentro del planningRotationBindings
    /// </summary>
    private async Task RemovePlanningUnitPositionsAsync(long idPlanningUnit)
    {
        var bandPlanningUnitsPositions = await BandPlanningUnitsPositionsState.GetEntitiesAsync();
        var idBandPlanningUnitPositions = bandPlanningUnitsPositions.Where(o => o.IdPlanningUnit == idPlanningUnit).Select(o => o.Id).ToArray();
        // The null-forgiving Value throws if any binding in the grid has no
        // IdBandPlanningUnitPosition. Bindings created in AddPlanningUnitPositionsAsync always set
        // it, but loaded ones depend on the stored data.
        var newBindings = Model.PlanningRotationBindings.Where(o => !idBandPlanningUnitPositions.Contains(o.IdBandPlanningUnitPosition!.Value)).ToArray();
        Model.PlanningRotationBindings = newBindings;
        StateHasChanged();
    }

    /// <summary>
    /// Añade si no existen aún los planningUnitPositions al planningRotationBindings
    /// </summary>
    private async Task AddPlanningUnitPositionsAsync(long idPlanningUnit)
    {
        var bandPlanningUnitPositions = await BandPlanningUnitsPositionsState.GetEntitiesAsync();
        var bandPlanningUnitsPositions = bandPlanningUnitPositions.Where(o => o.IdPlanningUnit == idPlanningUnit).ToArray();
        // The grid receives a new list rather than the old one mutated, so the Entities parameter
        // changes reference and the grid re-renders.
        var bindings = Model.PlanningRotationBindings.ToList();

        // Añadimos las posiciones del planningUnit que aún no tengan binding
        foreach (var bandPlanningUnitPosition in bandPlanningUnitsPositions)
        {
            // A position that already has a binding is skipped, so pressing Add twice for the same
            // unit never creates duplicate bindings.
            var exists = bindings.Any(o => o.IdBandPlanningUnitPosition == bandPlanningUnitPosition.Id);

            if (!exists)
            {
                var entity = new PlanningRotationBinding2
                {
                    Id = _temporaryIdProvider.GetNextId(),
                    IdPlanningUnit = idPlanningUnit,
                    IdPlanningRotationPeriod = Model.PlanningRotationPeriod.Id,
                    IdBandPlanningUnitPosition = bandPlanningUnitPosition.Id,
                    IdDomain = Model.PlanningRotationPeriod.IdDomain
                };
                bindings.Add(entity);
            }
        }

        Model.PlanningRotationBindings = bindings;
        StateHasChanged();
    }

    #endregion

    #region Métodos públicos

    /// <summary>
    /// Muestra el editor asignando los datos al modelo
    /// </summary>
    public async void Show(PlanningRotationPeriod2 planningRotationPeriod, long? idCopyFromPlanningRotationPeriod, Action<DialogClosedResult, PlanningRotationPeriod2>? closedCallback = null)
    {
        // Clearing the flag lets the next render after reopening move the focus to the months
        // field once more.
        _defaultFocusSet = false; // Para generar un posible focus inicial...
        // The ids are reset before the model is reloaded. As a result, the months field rendered
        // after reopening gets a new id, and the focus call in OnAfterRender targets the current
        // input rather than the one from a previous opening.
        IdProvider.Reset(); // Especialmente importante!! Evita mostrar el mismo componente de edición con el mismo Id que antes!!
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => await LoadModelDataAsync(planningRotationPeriod, idCopyFromPlanningRotationPeriod));
        _closedCallback = closedCallback;
        // The dialog is only made visible after loading has finished, so BuildRenderTree never
        // renders a half-filled model. The callback is also set here, after the await, so a
        // previous dialog's callback stays in place until the load completes.
        IsVisible = true;
        StateHasChanged();
    }

    #endregion
}

public class PlanningRotationPeriodEditDialogModel
{
    public PlanningRotationPeriod2 PlanningRotationPeriod { get; set; }
    public IEnumerable<PlanningRotationBinding2> PlanningRotationBindings { get; set; }
    public IEnumerable<LongValueLabel> PlanningUnits { get; set; } // Desplegable para elegir planningUnits
    public long? IdSelectedPlanningUnit { get; set; } // El planningUnit marcado actualmente
    /// <summary>
    /// Ids of zero or less, such as the temporary ids starting at -1001, mark a period that has not
    /// been saved yet.
    /// </summary>
    public bool IsNewEntity => PlanningRotationPeriod.Id <= 0;

    public PlanningRotationPeriodEditDialogModel()
    {
        PlanningRotationPeriod = new();
        PlanningRotationBindings = Enumerable.Empty<PlanningRotationBinding2>();
        PlanningUnits = Enumerable.Empty<LongValueLabel>();
    }

    /// <summary>
    /// Takes the bindings as given and never copies them, so callers must pass a non-null sequence;
    /// LoadModelDataAsync always passes at least an empty one.
    /// </summary>
    public PlanningRotationPeriodEditDialogModel(PlanningRotationPeriod2 planningRotationPeriod, IEnumerable<PlanningRotationBinding2> planningRotationBindings, IEnumerable<LongValueLabel> planningUnits)
    {
        PlanningRotationPeriod = planningRotationPeriod;
        PlanningRotationBindings = planningRotationBindings;
        PlanningUnits = planningUnits;
    }
}

/// <summary>
/// El validador del modelo del editor de planificación
/// </summary>
public class PlanningRotationPeriodEditDialogModelValidator : AbstractValidator<PlanningRotationPeriodEditDialogModel>
{
    public PlanningRotationPeriodEditDialogModelValidator()
    {
        // No realizamos validaciones complejas
    }
}
