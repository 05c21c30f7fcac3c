/*
 * Shows a modal dialog for editing one overtime rounding interval band and hands the edited band
 * back to the caller. The caller calls Show with a band and a close callback. Show wraps the band
 * in a fresh edit model, makes the dialog visible and asks for a render. BuildRenderTree then
 * draws a window whose form fields write each change through the model straight into the band it
 * wraps. OK validates before closing, and Cancel asks for confirmation when the form is modified.
 * Both paths hide the dialog and pass the model's band to the callback. The validator class adds
 * no rules of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.OvertimeRoundingIntervalBands
{
    #region MODEL CLASS WITH FORM, VALIDATION AND OPERATIONS
    /// <summary>
    /// Modelo de datos para el componente de edición
    /// </summary>
    public class OvertimeRoundingIntervalBandEditDialogModel
    {
        /// <summary>
        /// Tipos enumerados disponibles
        /// </summary>
        public IEnumerable<Zenrinia.Commons.Collections.TypedValueLabelItem<ClockingRoundingType2>> RoundingTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<ClockingRoundingType2>();

        /// <summary>
        /// Constructor
        /// </summary>
        public OvertimeRoundingIntervalBandEditDialogModel()
        {
            // The parameterless constructor supplies an empty band, so the component's initial
            // `new()` model can be read safely before Show is ever called.
            OvertimeRoundingIntervalBand = new OvertimeRoundingIntervalBand2();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="overtimeRoundingIntervalBand">Entidad</param>
        public OvertimeRoundingIntervalBandEditDialogModel(OvertimeRoundingIntervalBand2 overtimeRoundingIntervalBand)
        {
            // Every wrapper property below reads and writes through this reference, so the model
            // keeps no values of its own apart from RoundingTypes.
            OvertimeRoundingIntervalBand = overtimeRoundingIntervalBand;
        }
        /// <summary>
        /// Comprueba si el objeto es nuevo
        /// </summary>
        public bool IsNewEntity => OvertimeRoundingIntervalBand.Id <= 0;

        /// <summary>
        /// Componente para edición
        /// </summary>
        public OvertimeRoundingIntervalBand2 OvertimeRoundingIntervalBand { get; set; }

        /// <summary>
        /// valor del date time de la hora de comienzo
        /// </summary>
        public DateTime BeginIntervalValue
        {
            // The picker works on a full DateTime, while the band stores only an interval, so the
            // getter turns the stored value into a picker-ready DateTime through DataModelHelper.
            get => DataModelHelper.GetDateForTimeEdit(OvertimeRoundingIntervalBand.BeginInterval);
            // Only the time of day of the picked value is kept, added to ZeroDateTime. Picking
            // 14:30 on any date stores ZeroDateTime plus 14:30, so the picker's date part never
            // reaches the band.
            set => OvertimeRoundingIntervalBand.BeginInterval = Zenrinia.Commons.Util.UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }

        /// <summary>
        /// valor del date time de la hora de finalización
        /// </summary>
        public DateTime EndIntervalValue
        {
            // Mirrors BeginIntervalValue for the end of the interval.
            get => DataModelHelper.GetDateForTimeEdit(OvertimeRoundingIntervalBand.EndInterval);
            // As with the begin value, the picked date is dropped and only its time of day is
            // added to ZeroDateTime.
            set => OvertimeRoundingIntervalBand.EndInterval = Zenrinia.Commons.Util.UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }

        /// <summary>
        /// Valor con los minutos de la hora de comienzo
        /// </summary>
        public int BeginTimeValue
        {
            // The band holds BeginTime as a DateTime, while AsDayTimeInput binds an integer of
            // minutes. DataModelHelper converts in both directions, so the form never touches the
            // DateTime directly.
            get => DataModelHelper.TimeMinutesFromDateTime(OvertimeRoundingIntervalBand.BeginTime);
            set => OvertimeRoundingIntervalBand.BeginTime = DataModelHelper.TimeMinutesToDateTime(value);
        }
        
        /// <summary>
        /// Valor con los minutos de la hora de finalización
        /// </summary>
        public int EndTimeValue
        {
            // Same minutes conversion as BeginTimeValue, applied to EndTime.
            get => DataModelHelper.TimeMinutesFromDateTime(OvertimeRoundingIntervalBand.EndTime);
            set => OvertimeRoundingIntervalBand.EndTime = DataModelHelper.TimeMinutesToDateTime(value);
        }

        /// <summary>
        /// Valor con los minutos del tiempo a asignar
        /// </summary>
        public int TimeToBeAssignedValue
        {
            // Same minutes conversion, applied to TimeToBeAssigned. The form only enables this
            // input for the AssignTime rounding type.
            get => DataModelHelper.TimeMinutesFromDateTime(OvertimeRoundingIntervalBand.TimeToBeAssigned);
            set => OvertimeRoundingIntervalBand.TimeToBeAssigned = DataModelHelper.TimeMinutesToDateTime(value);
        }
    }

    /// <summary>
    /// Validador para el modelo de datos del componente
    /// </summary>
    public class OvertimeRoundingIntervalBandEditDialogModelValidator : AbstractValidator<OvertimeRoundingIntervalBandEditDialogModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public OvertimeRoundingIntervalBandEditDialogModelValidator()
        {
        }
    }
    #endregion

    #region EDIT FORM COMPONENT MARKUP AND INNER LOGIC

    /// <summary>
    /// Diálogo de edición de un elemento
    /// </summary>
    public class OvertimeRoundingIntervalBandEditDialog : ComponentBase
    {
        /// <summary>
        /// Stored by Show and invoked by CloseAndNotify. It can stay null because Show's callback
        /// parameter defaults to null, hence the null-conditional call.
        /// </summary>
        private Action<DialogClosedResult, OvertimeRoundingIntervalBand2>? _closedCallback;
        /// <summary>
        /// Limits the default focus to one attempt per Show. Show clears it, and OnAfterRender sets
        /// it again.
        /// </summary>
        private bool _defaultFocusSet = false;

        /// <summary>
        /// Servicio para obtener el servicio con los estados globales
        /// </summary>
        [Inject] private IAppCommonsService AppCommons { get; set; } = null!;

        /// <summary>
        /// Servicio para obtener IDs consecutivos de elementos
        /// </summary>
        [Inject] private IdProviderService IdProvider { get; set; } = null!;

        /// <summary>
        /// Componente con el interop de javascript
        /// </summary>
        [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

        /// <summary>
        /// Modelo de datos del diálogo
        /// </summary>
        private OvertimeRoundingIntervalBandEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Flag de visibilidad
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Validador
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        /// <summary>
        /// Evento tras el renderizado inicial para marcar el foco por defecto
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            // OnAfterRender runs after every render, including renders of the hidden dialog. The
            // flag below keeps typing in later fields from being pulled back to the first one.
            base.OnAfterRender(firstRender);
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // The selector is built from the same "begin-interval" key used for the
                // begin-interval picker's Id in RenderFormFields, so the two keys must stay
                // identical for the focus to land.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("begin-interval"), true);
            }
        }
        
        /// <summary>
        /// Valida y confirma el diálogo, notificando y cerrándolo
        /// </summary>
        private void ConfirmDialog()
        {
            // Validator is only assigned by the component reference captured inside the form, so
            // this relies on the form having rendered. A failed validation simply leaves the
            // dialog open.
            if (!Validator.Context.Validate()) return;
            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Cancela el diálogo cerrándolo y notificándolo
        /// </summary>
        private void CancelDialog()
        {
            // An unmodified form closes at once. Otherwise the global unsaved-changes confirmation
            // is shown, and the close happens only through the lambda passed to it.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogClosedResult.Cancel)
            );
        }

        /// <summary>
        /// Oculta y notifica al finalizar
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hiding comes before the callback, so the dialog is already marked invisible when the
            // caller reacts. Both Saved and Cancel hand over the model's band, including any edits
            // made before cancelling.
            Hide();
            _closedCallback?.Invoke(result, Model.OvertimeRoundingIntervalBand);
        }

        /// <summary>
        /// Oculta el diálogo sin más
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            // Hide is reached from button handlers and from the confirmation lambda, so the
            // re-render is requested explicitly rather than relying on an event callback.
            StateHasChanged();
        }

        /// <summary>
        /// Muestra el diálogo de edición con los datos de un objeto y le asocia el callback de cierre
        /// </summary>
        /// <param name="overtimeRoundingIntervalBand">Objeto a editar</param>
        /// <param name="closedCallback">Callback de cierre</param>
        public void Show(OvertimeRoundingIntervalBand2 overtimeRoundingIntervalBand, Action<DialogClosedResult, OvertimeRoundingIntervalBand2> closedCallback =null)
        {
            // Clearing the flag makes the next render after showing move focus to the
            // begin-interval picker again.
            _defaultFocusSet = false;
            // The id provider is reset before the form renders again, so the ids requested in
            // RenderFormFields and in OnAfterRender are generated afresh for this showing.
            IdProvider.Reset();
            // A new model is built for each showing, so nothing from a previous edit carries over
            // except what the passed band already holds.
            Model = new(overtimeRoundingIntervalBand);
            _closedCallback = closedCallback;
            IsVisible = true;
            // Show is called from outside the render cycle, so it must request a render itself for
            // IsVisible to take effect.
            StateHasChanged();
        }

        /// <summary>
        /// Construye la ventana del diálogo cuando está visible
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden, nothing is emitted, so the window, the form and the validator
            // component leave the render tree until the next Show.
            if (!IsVisible) return;

            // Title and Content are passed as RenderFragment delegates to the methods below.
            // Sequence numbers stay fixed literals here and inside those methods, as the
            // renderer's diffing expects.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "450px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-overtime-rounding-interval-band-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)RenderTitle);
            builder.AddAttribute(8, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Título de la ventana según sea un elemento nuevo o existente
        /// </summary>
        private void RenderTitle(RenderTreeBuilder builder)
        {
            // The title depends on IsNewEntity, which treats any Id of zero or less as a band not
            // yet saved.
            if (Model.IsNewEntity)
            {
                // New bands get a fixed localized title with no id.
                builder.AddContent(6, MainStrings.OvertimeRoundingIntervalBandEditDialog_TitleNew);
                return;
            }

            // Existing bands show the data label followed by their id. For Id 12 the parts join as
            // label, " - [ID ", "12", "]", and the result passes through HtmlHelper.ToHtml.
            builder.AddContent(7, HtmlHelper.ToHtml(new string[]
            {
                DataStrings.OvertimeRoundingIntervalBand, " - [ID ", Model.OvertimeRoundingIntervalBand.Id.ToString(), "]"
            }));
        }

        /// <summary>
        /// Contenido de la ventana: formulario y botones
        /// </summary>
        private void RenderContent(RenderTreeBuilder builder)
        {
            // The edit form receives the whole model, and its child content is the field list
            // rendered by RenderFormFields.
            builder.OpenComponent<AsEditForm>(9);
            builder.AddAttribute(10, "Model", Model);
            builder.AddAttribute(11, "ChildContent", (RenderFragment)RenderFormFields);
            builder.CloseComponent();

            // The OK and Cancel buttons sit outside the form and route to ConfirmDialog and
            // CancelDialog through event callbacks bound to this component.
            builder.OpenComponent<DefaultWindowButtons>(93);
            builder.AddAttribute(94, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(95, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        /// <summary>
        /// Campos del formulario de edición
        /// </summary>
        private void RenderFormFields(RenderTreeBuilder builder)
        {
            // The validator is rendered inside the form so it belongs to the form's context. The
            // reference capture reassigns Validator whenever the component instance is created,
            // which is what ConfirmDialog and CancelDialog use.
            builder.OpenComponent<AsFluentValidator>(12);
            builder.AddComponentReferenceCapture(13, component => Validator = (AsFluentValidator)component);
            builder.CloseComponent();

            // All fields share one fieldset whose grid-form class lays them out. Each field is
            // wrapped in a div with its own modifier class.
            builder.OpenElement(15, "fieldset");
            builder.AddAttribute(16, "class", "as-overtime-rounding-interval-band-edit-dialog__form grid-form");

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "as-overtime-rounding-interval-band-edit-dialog__begin-interval");
            builder.OpenComponent<AsTimePicker<DateTime>>(19);
            builder.AddAttribute(20, "Id", IdProvider.GetId("begin-interval"));
            builder.AddAttribute(21, "Label", DataStrings.OvertimeRoundingIntervalBands_BeginInterval);
            // Validation is keyed to the band's own BeginInterval property, while the value itself
            // flows through the model's wrapper property that strips the date part.
            builder.AddAttribute(22, "Validate", (Expression<Func<DateTime>>)(() => Model.OvertimeRoundingIntervalBand.BeginInterval));
            builder.AddAttribute(23, "Value", Model.BeginIntervalValue);
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.BeginIntervalValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "as-overtime-rounding-interval-band-edit-dialog__end-interval");
            builder.OpenComponent<AsTimePicker<DateTime>>(28);
            builder.AddAttribute(29, "Id", IdProvider.GetId("end-interval"));
            builder.AddAttribute(30, "Label", DataStrings.OvertimeRoundingIntervalBands_EndInterval);
            builder.AddAttribute(31, "Validate", (Expression<Func<DateTime>>)(() => Model.OvertimeRoundingIntervalBand.EndInterval));
            builder.AddAttribute(32, "Value", Model.EndIntervalValue);
            builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.EndIntervalValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "as-overtime-rounding-interval-band-edit-dialog__begin-time");
            builder.OpenComponent<AsDayTimeInput>(37);
            builder.AddAttribute(38, "Id", IdProvider.GetId("begin-time"));
            builder.AddAttribute(39, "Label", DataStrings.OvertimeRoundingIntervalBands_BeginTime);
            // For the minutes inputs, validation is keyed to the model's integer wrapper
            // properties rather than the band's DateTime fields.
            builder.AddAttribute(40, "Validate", (Expression<Func<int>>)(() => Model.BeginTimeValue));
            builder.AddAttribute(41, "Minutes", Model.BeginTimeValue);
            builder.AddAttribute(42, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.BeginTimeValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "as-overtime-rounding-interval-band-edit-dialog__end-time");
            builder.OpenComponent<AsDayTimeInput>(46);
            builder.AddAttribute(47, "Id", IdProvider.GetId("end-time"));
            builder.AddAttribute(48, "Label", DataStrings.OvertimeRoundingIntervalBands_EndTime);
            builder.AddAttribute(49, "Validate", (Expression<Func<int>>)(() => Model.EndTimeValue));
            builder.AddAttribute(50, "Minutes", Model.EndTimeValue);
            builder.AddAttribute(51, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.EndTimeValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "as-overtime-rounding-interval-band-edit-dialog__rounding-type");
            // The drop-down lists the translated labels of ClockingRoundingType2 prepared in
            // RoundingTypes and binds the band's RoundingType directly.
            builder.OpenComponent<AsDropDownList<Zenrinia.Commons.Collections.TypedValueLabelItem<ClockingRoundingType2>, ClockingRoundingType2>>(55);
            builder.AddAttribute(56, "Id", IdProvider.GetId("rounding-type"));
            builder.AddAttribute(57, "Data", Model.RoundingTypes);
            builder.AddAttribute(58, "Label", DataStrings.OvertimeRoundingIntervalBands_RoundingType);
            builder.AddAttribute(59, "Validate", (Expression<Func<ClockingRoundingType2>>)(() => Model.OvertimeRoundingIntervalBand.RoundingType));
            builder.AddAttribute(60, "Value", Model.OvertimeRoundingIntervalBand.RoundingType);
            // A rounding-type change re-renders the form, which re-evaluates whether the
            // time-to-be-assigned input is enabled.
            builder.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<ClockingRoundingType2>(this, value => Model.OvertimeRoundingIntervalBand.RoundingType = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "as-overtime-rounding-interval-band-edit-dialog__rounding-interval");
            // RoundingInterval and Tolerance below are plain integers on the band, so they bind
            // directly without conversion.
            builder.OpenComponent<AsNumericTextBox<int>>(65);
            builder.AddAttribute(66, "Id", IdProvider.GetId("rounding-interval"));
            builder.AddAttribute(67, "Label", DataStrings.OvertimeRoundingIntervalBands_RoundingInterval);
            builder.AddAttribute(68, "Validate", (Expression<Func<int>>)(() => Model.OvertimeRoundingIntervalBand.RoundingInterval));
            builder.AddAttribute(69, "Width", "80px");
            builder.AddAttribute(70, "Value", Model.OvertimeRoundingIntervalBand.RoundingInterval);
            builder.AddAttribute(71, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.OvertimeRoundingIntervalBand.RoundingInterval = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "as-overtime-rounding-interval-band-edit-dialog__tolerance");
            builder.OpenComponent<AsNumericTextBox<int>>(75);
            builder.AddAttribute(76, "Id", IdProvider.GetId("tolerance"));
            builder.AddAttribute(77, "Label", DataStrings.OvertimeRoundingIntervalBands_Tolerance);
            builder.AddAttribute(78, "Validate", (Expression<Func<int>>)(() => Model.OvertimeRoundingIntervalBand.Tolerance));
            builder.AddAttribute(79, "Width", "80px");
            builder.AddAttribute(80, "Value", Model.OvertimeRoundingIntervalBand.Tolerance);
            builder.AddAttribute(81, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.OvertimeRoundingIntervalBand.Tolerance = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "as-overtime-rounding-interval-band-edit-dialog__time-to-be-assigned");
            builder.OpenComponent<AsDayTimeInput>(85);
            builder.AddAttribute(86, "Id", IdProvider.GetId("time-to-be-assigned"));
            // The input is enabled only for AssignTime. Switching to another type disables it but
            // leaves its stored value unchanged.
            builder.AddAttribute(87, "IsEnabled", Model.OvertimeRoundingIntervalBand.RoundingType == ClockingRoundingType2.AssignTime);
            builder.AddAttribute(88, "Label", DataStrings.OvertimeRoundingIntervalBands_TimeToBeAssigned);
            builder.AddAttribute(89, "Validate", (Expression<Func<int>>)(() => Model.TimeToBeAssignedValue));
            builder.AddAttribute(90, "Minutes", Model.TimeToBeAssignedValue);
            builder.AddAttribute(91, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => Model.TimeToBeAssignedValue = value));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the fieldset opened at the start of the field list.
            builder.CloseElement();
        }
    }
    #endregion
}
