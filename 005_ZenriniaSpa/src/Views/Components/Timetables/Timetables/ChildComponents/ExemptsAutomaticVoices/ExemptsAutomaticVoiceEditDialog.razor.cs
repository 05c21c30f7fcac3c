using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Controls.Specialized;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.ExemptsAutomaticVoices;

/// <summary>
/// Dialogo de edición para <see cref="ExemptsAutomaticVoice2"/>.
/// </summary>
public class ExemptsAutomaticVoiceEditDialog : ComponentBase
{
    #region Stored properties.

    /// <summary>
    /// Modelo de edición en el formulario.
    /// </summary>
    private ExemptsAutomaticVoiceEditDialogModel Model { get; set; } = new ExemptsAutomaticVoiceEditDialogModel();

    /// <summary>
    /// Callback para notificar que el dialogo se ha cerrado, y el resultado con el que lo habéis hecho.
    /// </summary>
    private Action<DialogClosedResult,ExemptsAutomaticVoice2>? _closedCallback;

    /// <summary>
    /// Indica si debemos colocar el foco al primer control en el primer renderizado.
    /// </summary>
    private bool _defaultFocusSet;
        
    #endregion


    #region Injected properties.

    /// <summary>
    /// Servicio para funcionalidades comunes de la aplicación.
    /// </summary>
    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    /// <summary>
    /// Servicio para la generación de ids destinados a asignar propiedades en los controles blazor.
    /// </summary>
    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    /// <summary>
    /// Servicio para interactuar con el lenguaje JS.
    /// </summary>
    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;

    /// <summary>
    /// Estado compartido de las bases de votos.
    /// </summary>
    [Inject]
    private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;

    #endregion


    #region UI Properties.

    /// <summary>
    /// Indica si el control es visible o no (inicialmente es falso).
    /// </summary>
    private bool IsVisible { get; set; }

    /// <summary>
    /// El validador de control de formulario que se utilizará.
    /// </summary>
    private AsFluentValidator Validator { get; set; } = null!;

    #endregion


    #region Initialization methods.

    /// <inheritdoc />
    /// Colocamos el foco en el control del voto a generar en el primer renderizado tras mostrar el dialogo.
    protected override void OnAfterRender(bool firstRender)
    {
        // This runs after every render, not only the first. The flag reset in Show means focus is
        // set once per opening of the dialog.
        base.OnAfterRender(firstRender);

        // Evento de primer renderizado.
        if( !_defaultFocusSet )
        {
            _defaultFocusSet = true;
            // The selector uses the same IdProvider key as the combo box, so both must produce the
            // same id for focus to land on the control.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("id-voice-to-generate")}");
        }
    }

    #endregion


    #region Rendering.

    /// <inheritdoc />
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing renders while hidden, so the form, the validator and their state are rebuilt
        // each time the dialog is shown.
        if( !IsVisible )
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "400px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-exemptes-automatic-voice-edit-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
        // Sequence numbers 6 and 7 belong to BuildTitle, which is why Content jumps to 8.
        builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    /// <summary>
    /// Construye el título del dialogo.
    /// </summary>
    /// <param name="builder">Constructor del árbol de renderizado.</param>
    private void BuildTitle(RenderTreeBuilder builder)
    {
        // An Id of zero or below means the entity is new; see IsNewEntity in the model.
        if( Model.IsNewEntity )
        {
            builder.AddContent(6, MainStrings.ExemptsAutomaticVoiceEditDialog_TitleNew);
            return;
        }

        // The existing Id goes into the title so the user can see which record is being edited.
        builder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.ExemptsAutomaticVoice, " - [ID ", Model.ExemptsAutomaticVoice.Id.ToString(), "]" }));
    }

    /// <summary>
    /// Construye el contenido del dialogo: formulario y botones.
    /// </summary>
    /// <param name="builder">Constructor del árbol de renderizado.</param>
    private void BuildContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(9);
        builder.AddAttribute(10, "Model", Model);
        builder.AddAttribute(11, "ChildContent", (RenderFragment)BuildFormContent);
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(45);
        // OK closes only after validation passes. Cancel asks for confirmation when the form has
        // been modified.
        builder.AddAttribute(46, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(47, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    /// <summary>
    /// Construye los controles del formulario de edición.
    /// </summary>
    /// <param name="builder">Constructor del árbol de renderizado.</param>
    private void BuildFormContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(12);
        // Validator is captured here; ConfirmDialog and CancelDialog dereference it, so they
        // assume the form has rendered at least once.
        builder.AddComponentReferenceCapture(13, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(15, "fieldset");
        builder.AddAttribute(16, "class", "as-exempts-automatic-voice-edit-dialog__form grid-form");

        // Voto a generar.
        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "as-exempts-automatic-voice-edit-dialog__id-voice-to-generate");
        builder.OpenComponent<AsComboBox<LongValueLabel, long>>(19);
        builder.AddAttribute(20, "Id", IdProvider.GetId("id-voice-to-generate"));
        builder.AddAttribute(21, "Data", Model.BaseVoices);
        builder.AddAttribute(22, "Label", DataStrings.ExemptsAutomaticVoices_IdVoiceToGenerate);
        builder.AddAttribute(23, "Validate", (Expression<Func<long>>)(() => Model.ExemptsAutomaticVoice.IdVoiceToGenerate));
        builder.AddAttribute(24, "Value", Model.ExemptsAutomaticVoice.IdVoiceToGenerate);
        builder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.ExemptsAutomaticVoice.IdVoiceToGenerate = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Cantidad de tiempo.
        builder.OpenElement(27, "div");
        builder.AddAttribute(28, "class", "as-exempts-automatic-voice-edit-dialog__quantity-time");
        builder.OpenComponent<BaseVoiceValueEditor>(29);
        builder.AddAttribute(30, "Id", IdProvider.GetId("quantity-time"));
        // The editor's unit follows the selected voice, and it is recomputed on each render after
        // IdVoiceToGenerate changes.
        builder.AddAttribute(31, "UnitType", Model.SelectedVoiceUnitType);
        builder.AddAttribute(32, "Validate", (Expression<Func<decimal>>)(() => Model.QuantityTimeValue));
        builder.AddAttribute(33, "Value", Model.QuantityTimeValue);
        builder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.QuantityTimeValue = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Generar en días justificados.
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "as-exempts-automatic-voice-edit-dialog__generate-on-justified-days");
        builder.OpenComponent<AsCheckBox>(38);
        builder.AddAttribute(39, "Id", IdProvider.GetId("generate-on-justified-days"));
        builder.AddAttribute(40, "Label", DataStrings.ExemptsAutomaticVoices_GenerateOnJustifiedDays);
        builder.AddAttribute(41, "Validate", (Expression<Func<bool>>)(() => Model.ExemptsAutomaticVoice.GenerateOnJustifiedDays));
        builder.AddAttribute(42, "Value", Model.ExemptsAutomaticVoice.GenerateOnJustifiedDays);
        builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ExemptsAutomaticVoice.GenerateOnJustifiedDays = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    #endregion


    #region Events.

    /// <summary>
    /// Evento de confirmación del dialogo.
    /// </summary>
    private void ConfirmDialog()
    {
        // Validamos los datos del formulario.
        if( !Validator.Context.Validate() )
        {
            // When validation fails, the dialog stays open and the callback is not invoked.
            return;
        }

        // Confirma el cierre con los datos del formulario.
        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// Evento de cancelación del dialogo.
    /// </summary>
    private void CancelDialog()
    {
        // Antes de cerrar, comprobamos si ha habido modificaciones sin grabar en el formulario.
        if( !Validator.Context.IsModified() )
        {
            // No ha habido modificaciones, podemos cerrar directamente.
            CloseAndNotify(DialogClosedResult.Cancel);
            // With no changes, the dialog closes without asking.
            return;
        }

        // Mostramos el dialogo de alerta para confirmar que no se desean guardar los cambios.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
    }

    #endregion


    #region Private methods.

    /// <summary>
    /// Cierra el dialogo actual y notifica el resultado del mismo.
    /// </summary>
    /// <param name="result">Resultado para el cierra del mismo.</param>
    private void CloseAndNotify(DialogClosedResult result)
    {
        // The dialog hides before invoking the callback, so a callback that reopens the dialog is
        // not undone by this hide.
        Hide();
        // The model's entity is returned on both OK and Cancel. Callers must check the result,
        // because on Cancel the entity may carry edits.
        _closedCallback?.Invoke(result, Model.ExemptsAutomaticVoice);
    }

    /// <summary>
    /// Oculta el componente.
    /// </summary>
    private void Hide()
    {
        // IsVisible is false, so the next render outputs nothing.
        IsVisible = false;
        StateHasChanged();
    }

    #endregion


    #region Public methods.

    /// <summary>
    /// Muestra el dialogo, inicializando todos los parámetros en base a la entidad proporcionada.
    /// </summary>
    /// <param name="exemptsAutomaticVoice">Entidad a desglosar en el dialogo.</param>
    /// <param name="closedCallback">Callback para notificar que el dialogo se ha cerrado, y el resultado con el que lo habéis hecho.</param>
    public async void Show(ExemptsAutomaticVoice2 exemptsAutomaticVoice, Action<DialogClosedResult,ExemptsAutomaticVoice2>? closedCallback = null)
    {   
        // Disparamos el evento de primer renderizado en el próximo renderizado.
        _defaultFocusSet = false;

        // Ids are reset so the control ids for this opening match the ones the focus call looks
        // up.
        IdProvider.Reset();
        
        // Obtenemos los votos de entrada
        var baseVoices = await BaseVoicesState.GetEntitiesAsync();
        // Base voices are fetched before the model is replaced. Because this is async void, an
        // exception here is not seen by the caller, and the dialog opens only after the fetch
        // completes.
        Model = new ExemptsAutomaticVoiceEditDialogModel(exemptsAutomaticVoice, baseVoices)
        {
            BaseVoices = baseVoices.ToValueLabels()
        };
        
        _closedCallback = closedCallback;
        // Visibility is set only after Model is fully built, so the form never renders with the
        // previous entity.
        IsVisible       = true;

        StateHasChanged();
    }

    #endregion
}
