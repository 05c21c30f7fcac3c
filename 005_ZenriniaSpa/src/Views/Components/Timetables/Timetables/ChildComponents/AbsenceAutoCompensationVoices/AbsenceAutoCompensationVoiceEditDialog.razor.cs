/*
 * Edits one absence auto-compensation voice in a modal dialog. Show loads the base voices from the
 * shared state service and wraps the passed entity and those voices in a fresh model. It then
 * stores the caller's callback and makes the dialog visible, and the next render focuses the voice
 * field once. Confirm runs the validator and cancel checks for modifications. Both end in
 * CloseAndNotify, which hides the dialog and hands the result and the model's entity back to the
 * stored callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AbsenceAutoCompensationVoices
{
    public partial class AbsenceAutoCompensationVoiceEditDialog
    {
        #region Fields

        private Action<DialogClosedResult, AbsenceAutoCompensationVoice2> _closedCallback;
        /// <summary>
        /// Cleared by Show and set on the first render afterwards, so the focus call runs once per
        /// opening rather than on every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        #endregion

        #region Properties

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        private AbsenceAutoCompensationVoiceEditDialogModel Model { get; set; } = new AbsenceAutoCompensationVoiceEditDialogModel();

        #endregion

        #region Other

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{this.IdProvider.GetId("id-voice-to-generate")}", true);
            }
        }

        private void ConfirmDialog()
        {
            // An invalid form keeps the dialog open and returns without calling the callback.
            if (!Validator.Context.Validate())
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // Nothing was edited, so the dialog closes at once without asking.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // When there are edits, closing is passed to the unsaved-changes confirmation as its
            // action instead of running here.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            // The entity passed back is the same reference given to Show, edited in place, so a
            // caller that passed a copy receives that copy.
            _closedCallback?.Invoke(result, Model.AbsenceAutoCompensationVoice);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// The callback is optional; the null-conditional invoke in CloseAndNotify tolerates a
        /// missing one. Base voices are awaited before the model is replaced, so IsVisible turns
        /// true only after the model holds both the raw voices and their value-label projection.
        /// </summary>
        public async void Show(AbsenceAutoCompensationVoice2 absenceAutoCompensationVoice, Action<DialogClosedResult, AbsenceAutoCompensationVoice2> closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            var baseVoices = await BaseVoicesState.GetEntitiesAsync();

            Model = new AbsenceAutoCompensationVoiceEditDialogModel(absenceAutoCompensationVoice, baseVoices) { BaseVoices = baseVoices.ToValueLabels() };
            _closedCallback = closedCallback;

            IsVisible = true;
            StateHasChanged();
        }

        #endregion
    }

    #region Other classes

    public class AbsenceAutoCompensationVoiceEditDialogModel
    {
        #region Fields

        private readonly IEnumerable<BaseVoice2> _baseVoices;

        #endregion

        #region Constructors and destructor

        /// <summary>
        /// Serves as the initial property value, so the dialog can render before the first Show
        /// with a non-null entity and an empty voice list.
        /// </summary>
        public AbsenceAutoCompensationVoiceEditDialogModel()
        {
            AbsenceAutoCompensationVoice = new AbsenceAutoCompensationVoice2();
            _baseVoices = Enumerable.Empty<BaseVoice2>();
        }

        public AbsenceAutoCompensationVoiceEditDialogModel(AbsenceAutoCompensationVoice2 absenceAutoCompensationVoice, IEnumerable<BaseVoice2> baseVoices)
        {
            AbsenceAutoCompensationVoice = absenceAutoCompensationVoice;
            _baseVoices = baseVoices;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Any Id of zero or below counts as new: Id -1 or 0 is new, Id 5 is not.
        /// </summary>
        public bool IsNewEntity => AbsenceAutoCompensationVoice.Id <= 0;

        public AbsenceAutoCompensationVoice2 AbsenceAutoCompensationVoice { get; set; }

        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

        /// <summary>
        /// Falls back to Numeric when no base voice is selected or the Id matches none; a duplicate
        /// base voice Id makes SingleOrDefault throw.
        /// </summary>
        public VoiceUnitType2 SelectedVoiceUnitType => _baseVoices.Where(o => o.Id == AbsenceAutoCompensationVoice.IdVoiceToGenerate).SingleOrDefault()?.ComputingType ?? VoiceUnitType2.Numeric;

        public decimal MaxTimeValue
        {
            get => AbsenceAutoCompensationVoice.MaxTime;
            // The (int) cast drops any fraction toward zero, so 7.9 is stored as 7 and read back
            // as 7.
            set => AbsenceAutoCompensationVoice.MaxTime = (int)value;
        }

        #endregion
    }

    public class AbsenceAutoCompensationVoiceEditDialogModelValidator : AbstractValidator<AbsenceAutoCompensationVoiceEditDialogModel>
    {
    }

    #endregion
}
