/*
 * Shows a modal window for editing the name of a band causal whose type is either day band or
 * day-time band, and hands the result back through a callback. Show wraps the caller's BandCausal2
 * in a new model, resets ids and focus state and makes the window visible. The text box writes
 * straight into that same object. OK validates through the captured AsFluentValidator before
 * closing, while Cancel asks for confirmation when the form has been modified. Both paths end in
 * CloseAndNotify, which hides the window and then passes the result and the edited object to the
 * callback given to Show.
 */
using System;
using System.Linq.Expressions;
using FluentValidation;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.Window;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Views.Bases.Validation;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.BandCausals
{
    public class BandCausalEditDialog : ComponentBase
    {
        /// <summary>
        /// Stored by Show and invoked on each close. It is null when Show was called without a
        /// callback, and then closing notifies nobody.
        /// </summary>
        private Action<DialogClosedResult, BandCausal2>? _closedCallback;
        /// <summary>
        /// Set by the first render that tries to focus the name box and cleared again by Show, so
        /// focus moves once per opening rather than on every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        //
        // PROPIEDADES, CAMPOS ÍNTIMOS
        // ---------------------------------------------------------------
        //

        /// <summary>
        /// Modelo.
        /// </summary>
        private BandCausalEditDialogModel Model { get; set; } = new BandCausalEditDialogModel();

        //
        // SERVICIOS
        //

        [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
        [Inject] private IdProviderService IdProvider { get; set; } = null!;
        [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

        /// <summary>
        /// Flag que indica si el diálogo está visible.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Referencia al validador.
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        //
        // RENDERIZADO
        //

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing is rendered while hidden, so the window, form and validator exist only
            // between Show and Hide. Validator is assigned by the reference capture during a
            // visible render.
            if (!IsVisible) return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "300px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-band-causal-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)(title =>
            {
                // New records, with an Id of 0 or below, get a title chosen by type. If the type
                // is neither day band nor day-time band, no title text is added.
                if (Model.IsNewEntity)
                {
                    if (Model.IsDayBand) title.AddContent(6, MainStrings.DayBandCausalEditDialog_TitleNew);
                    else if (Model.IsDayTimeBand) title.AddContent(7, MainStrings.DayTimeBandCausalEditDialog_TitleNew);
                }
                else
                {
                    // Existing records show the type name followed by their id; for example, Id 42
                    // gives the type name plus " - [ID 42]". Any type other than day band is
                    // labelled as day-time band here.
                    string typeName = Model.IsDayBand ? AppStrings.DayBandCausal : AppStrings.DayTimeBandCausal;
                    title.AddContent(8, HtmlHelper.ToHtml(typeName, " - [ID ", Model.BandCausal.Id.ToString(), "]"));
                }
            }));
            builder.AddAttribute(9, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<AsEditForm>(10);
                content.AddAttribute(11, "Model", Model);
                content.AddAttribute(12, "ChildContent", (RenderFragment)(form =>
                {
                    form.OpenComponent<AsFluentValidator>(13);
                    // Captures the validator instance that ConfirmDialog and CancelDialog use to
                    // validate the form and to check it for changes.
                    form.AddComponentReferenceCapture(14, value => Validator = (AsFluentValidator)value);
                    form.CloseComponent();

                    form.OpenElement(15, "fieldset");
                    form.AddAttribute(16, "class", "as-band-causal-edit-dialog__form grid-form");
                    form.OpenElement(17, "div");
                    form.AddAttribute(18, "class", "as-band-causal-edit-dialog__name");
                    form.OpenComponent<AsTextBox>(19);
                    // OnAfterRender asks IdProvider for the same "name" id to find this input for
                    // focusing, so both places must use the same key.
                    form.AddAttribute(20, "Id", IdProvider.GetId("name"));
                    form.AddAttribute(21, "Label", DataStrings.BandCausals_Name);
                    form.AddAttribute(22, "Validate", (Expression<Func<string>>)(() => Model.BandCausal.Name));
                    form.AddAttribute(23, "Value", Model.BandCausal.Name);
                    // Writes the typed text into Model.BandCausal, which is the object passed to
                    // Show, so edits reach the caller's instance before OK is pressed.
                    form.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.BandCausal.Name = value));
                    form.CloseComponent();
                    form.CloseElement();
                    form.CloseElement();
                }));
                content.CloseComponent();

                content.OpenComponent<DefaultWindowButtons>(25);
                content.AddAttribute(26, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                content.AddAttribute(27, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        //
        // COMANDOS
        //

        /// <summary>
        /// Confirma el diálogo.
        /// </summary>
        private void ConfirmDialog()
        {
            // When validation fails, the dialog stays open and no callback runs.
            if (!Validator.Context.Validate()) return;
            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Cancela el diálogo.
        /// </summary>
        private void CancelDialog()
        {
            // With modified data, the dialog closes only inside the confirmation callback.
            // Declining the confirmation leaves the dialog open.
            if (Validator.Context.IsModified()) AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
            else CloseAndNotify(DialogClosedResult.Cancel);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides before notifying, so the callback sees the dialog already closed and may call
            // Show again.
            Hide();
            _closedCallback?.Invoke(result,  Model.BandCausal);
        }

        //
        // EVENT HANDLING
        //

        /// <inheritdoc />
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet) return;
            _defaultFocusSet = true;
            // Prefixing "#" turns the generated id into a CSS id selector for the name input.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), false);

        }

        // ---------------------------------------------------------------
        //
        // MÉTODOS PÚBLICOS
        //

        /// <summary>
        /// Oculta el diálogo. No notifica.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Muestra el diálogo para editar el registro indicado.
        /// </summary>
        public void Show(BandCausal2 bandCausal, Action<DialogClosedResult, BandCausal2>? closedCallback = null)
        {
            // Clearing the flag lets the next render move focus to the name box again.
            _defaultFocusSet = false;
            
            // Resets IdProvider before the next render, which asks it for the name box id used by
            // both the text box and the focus call.
            IdProvider.Reset();

            // Each call builds a fresh model, which keeps a reference to the passed object rather
            // than copying it. A cancelled dialog therefore still hands back the same, possibly
            // edited, instance.
            Model = new BandCausalEditDialogModel(bandCausal);

            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }


    public class BandCausalEditDialogModel
    {
        public BandCausalEditDialogModel()
        {
            BandCausal = new BandCausal2();
        }

        public BandCausalEditDialogModel(BandCausal2 bandCausal)
        {
            BandCausal = bandCausal;
        }

        public BandCausal2 BandCausal { get; init; }

        /// <summary>
        /// An Id of 0 or below counts as not yet stored and selects the "new" titles.
        /// </summary>
        public bool IsNewEntity => BandCausal.Id <= 0;
        
        public bool IsDayBand => BandCausal.CausalType == BandCausalType2.DayBand;
        
        public bool IsDayTimeBand => BandCausal.CausalType == BandCausalType2.DayTimeBand;
        
    }

    public class BandCausalEditDialogModelValidator : AbstractValidator<BandCausalEditDialogModel>
    {
        public BandCausalEditDialogModelValidator()
        {
            // Checks the name with the shared string rule, passing true and 100. Errors show on
            // the text box bound to the same property.
            RuleFor(data => data.BandCausal.Name).AddValidateString(true, 100);
        }
    }
 
}
