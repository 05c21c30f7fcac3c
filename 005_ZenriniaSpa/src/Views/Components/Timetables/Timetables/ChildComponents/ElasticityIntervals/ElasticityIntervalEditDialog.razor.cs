using System.Linq.Expressions;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Buttons;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ElasticityIntervals;

/// <summary>
/// Componente para mostrar un diálogo de edición de un intervalo de flexibilidad.
/// </summary>
public class ElasticityIntervalEditDialog : ComponentBase
{
    [Inject] private IAppCommonsService AppCommons { get; set; } = default!;

    [Inject] private IdProviderService IdProvider { get; set; } = default!;

    [Inject] private ICommonsJsInterop CommonsJs { get; set; } = default!;

    private bool IsVisible { get; set; }

    private ElasticityIntervalEditDialogModel Model { get; set; } = new();

    private AsFluentValidator Validator { get; set; } = default!;

    private Action<DialogClosedResult, ElasticityInterval2>? _closedCallback = null;

    private bool _defaultFocusSet = false;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // Focus is set once per Show: the flag is cleared in Show, so the first render after
        // opening moves focus to the begin time picker.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;

            // The selector uses the same generated id as the begin time picker, so both must come
            // from the same IdProvider state.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("begin-time")}");
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing is rendered while hidden, so the window, form and validator are rebuilt on every
        // Show.
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "400px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-elasticity-interval-edit-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
        builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Renderiza el título de la ventana.
    /// </summary>
    /// <param name="builder">Constructor del árbol de renderizado.</param>
    private void BuildTitle(RenderTreeBuilder builder)
    {
        // New entities are detected by Id zero or negative, which matches the negative ids handed
        // out for unsaved items.
        if (Model.IsNewEntity)
        {
            builder.AddContent(6, MainStrings.ElasticityIntervalEditDialog_TitleNew);
            return;
        }

        builder.AddContent(7, HtmlHelper.ToHtml(new string[] { DataStrings.ElasticityInterval, " - [ID ", Model.ElasticityInterval.Id.ToString(), "]" }));
    }

    /// <summary>
    /// Renderiza el contenido de la ventana: el formulario y los botones.
    /// </summary>
    /// <param name="builder">Constructor del árbol de renderizado.</param>
    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(9);
        builder.AddAttribute(10, "Model", Model);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildFormFields);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(54);
        builder.AddAttribute(55, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(56, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renderiza los campos del formulario.
    /// </summary>
    /// <param name="builder">Constructor del árbol de renderizado.</param>
    private void BuildFormFields(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(12);
        builder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(15, "fieldset");
        builder.AddAttribute(16, "class", "as-elasticity-interval-edit-dialog__form grid-form");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "as-elasticity-interval-edit-dialog__begin-time");
        builder.OpenComponent<AsTimePicker<DateTime>>(19);
        builder.AddAttribute(20, "Id", IdProvider.GetId("begin-time"));
        builder.AddAttribute(21, "Label", DataStrings.ElasticityIntervals_BeginTime);
        builder.AddAttribute(22, "Validate", (Expression<Func<DateTime>>)(() => Model.ElasticityInterval.BeginTime));
        builder.AddAttribute(23, "Value", Model.BeginTimeValue);
        builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.BeginTimeValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "as-elasticity-interval-edit-dialog__end-time");
        builder.OpenComponent<AsTimePicker<DateTime>>(28);
        builder.AddAttribute(29, "Id", IdProvider.GetId("end-time"));
        builder.AddAttribute(30, "Label", DataStrings.ElasticityIntervals_EndTime);
        builder.AddAttribute(31, "Validate", (Expression<Func<DateTime>>)(() => Model.ElasticityInterval.EndTime));
        builder.AddAttribute(32, "Value", Model.EndTimeValue);
        builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.EndTimeValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(35, "div");
        builder.AddAttribute(36, "class", "as-elasticity-interval-edit-dialog__interval-type");
        builder.OpenComponent<AsDropDownList<TypedValueLabelItem<ElasticityIntervalType2>, ElasticityIntervalType2>>(37);
        builder.AddAttribute(38, "Id", IdProvider.GetId("interval-type"));
        builder.AddAttribute(39, "Data", Model.ElasticityIntervalTypes);
        builder.AddAttribute(40, "Label", DataStrings.ElasticityIntervals_IntervalType);
        builder.AddAttribute(41, "Validate", (Expression<Func<ElasticityIntervalType2>>)(() => Model.ElasticityInterval.IntervalType));
        builder.AddAttribute(42, "Value", Model.ElasticityInterval.IntervalType);
        builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<ElasticityIntervalType2>(this, value => Model.ElasticityInterval.IntervalType = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(45, "div");
        builder.AddAttribute(46, "class", "as-elasticity-interval-edit-dialog__always-report-anomalous-clockings");
        builder.OpenComponent<AsCheckBox>(47);
        builder.AddAttribute(48, "Id", IdProvider.GetId("always-report-anomalous-clockings"));
        builder.AddAttribute(49, "Label", DataStrings.ElasticityIntervals_AlwaysReportAnomalousClockings);
        builder.AddAttribute(50, "Validate", (Expression<Func<bool>>)(() => Model.ElasticityInterval.AlwaysReportAnomalousClockings));
        builder.AddAttribute(51, "Value", Model.ElasticityInterval.AlwaysReportAnomalousClockings);
        builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ElasticityInterval.AlwaysReportAnomalousClockings = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Devolver el modelo de datos.
    /// </summary>
    private void ConfirmDialog()
    {
        // Validate shows the errors in the form and leaves the dialog open when it fails.
        var validateCorrect = Validator.Context.Validate();

        // Si la validación es incorrecta muestra los cambios realizados en el formulario.
        if (!validateCorrect)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Cancelar los cambios realizados, si se han hecho, notifica al usuario.
    /// </summary>
    private void CancelDialog()
    {
        // With no modified fields the dialog closes straight away; otherwise the user must confirm
        // losing the changes first.
        var hasChanges = Validator.Context.IsModified();

        // Si no se han producido cambios cierra el diálogo mostrando los datos sin cambios.
        if (!hasChanges)
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        // Mostrar confirmación de que se pierden los cambios no realizados.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(confirmed: () => CloseAndNotify(DialogClosedResult.Cancel));
    }

    /// <summary>
    /// Oculta el diálogo y notifica al componente padre.
    /// </summary>
    /// <param name="result">Resultado del diálogo.</param>
    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hidden before the callback so the parent's rerender sees the dialog already closed.
        Hide();

        // On cancel the callback still receives the edited entity, so callers must check the
        // result before using it.
        _closedCallback?.Invoke(result, Model.ElasticityInterval);
    }

    /// <summary>
    /// Ocultar el diálogo.
    /// </summary>
    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// Mostrar el diálogo de edición de intervalos de flexibilidad.
    /// </summary>
    /// <param name="elasticityInterval">Entidad para modificar.</param>
    /// <param name="closedCallback">Callback invocado cuando se cierra el diálogo.</param>
    public void Show(ElasticityInterval2 elasticityInterval, Action<DialogClosedResult, ElasticityInterval2>? closedCallback = null)
    {
        // Reset here so the focus logic in OnAfterRender runs again for this opening.
        _defaultFocusSet = false;

        // Resetear los Ids generados.
        IdProvider.Reset();

        // Crea el modelo de la vista.
        Model = new(elasticityInterval);

        _closedCallback = closedCallback;

        // Mostrar el diálogo.
        IsVisible = true;

        // Forzar un repintado.
        StateHasChanged();
    }
}

/// <summary>
/// Modelo de datos de la vista.
/// </summary>
public class ElasticityIntervalEditDialogModel
{
    /// <summary>
    /// Lista de tipos de intérvalos de flexibilidad.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<ElasticityIntervalType2>> ElasticityIntervalTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ElasticityIntervalType2>(null);

    /// <summary>
    /// Constructor del modelo, crea una entidad nueva.
    /// </summary>
    public ElasticityIntervalEditDialogModel()
    {
        ElasticityInterval = new ElasticityInterval2();
    }

    /// <summary>
    /// Constructor del modelo con la entidad.
    /// </summary>
    /// <param name="elasticityInterval">Entidad para editar.</param>
    public ElasticityIntervalEditDialogModel(ElasticityInterval2 elasticityInterval)
    {
        ElasticityInterval = elasticityInterval;
    }

    /// <summary>
    /// Comprueba si es una entidad nueva.
    /// </summary>
    public bool IsNewEntity => ElasticityInterval.Id <= 0;

    /// <summary>
    /// Entidad en edición.
    /// </summary>
    public ElasticityInterval2 ElasticityInterval { get; set; }

    public DateTime BeginTimeValue
    {
        get
        {
            // The stored time is turned into a full DateTime the time picker can edit.
            return DataModelHelper.GetDateForTimeEdit(ElasticityInterval.BeginTime);
        }
        set
        {
            // Only the time of day is kept; the date part is replaced by
            // UtilDateTime.ZeroDateTime, so 14:30 on any picked date is stored as that base date
            // plus 14:30.
            ElasticityInterval.BeginTime = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
    }

    public DateTime EndTimeValue
    {
        get
        {
            return DataModelHelper.GetDateForTimeEdit(ElasticityInterval.EndTime);
        }
        set
        {
            // Same rule as BeginTimeValue: the date part is dropped and only the time of day is
            // added to UtilDateTime.ZeroDateTime.
            ElasticityInterval.EndTime = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
    }
}

/// <summary>
/// Validador del modelo de datos de <see cref="ElasticityIntervalEditDialog"/>.
/// </summary>
public class ElasticityIntervalEditDialogModelValidator : AbstractValidator<ElasticityIntervalEditDialogModel>
{
    /// <summary>
    /// Configura el validador.
    /// </summary>
    public ElasticityIntervalEditDialogModelValidator()
    {
    }
}
