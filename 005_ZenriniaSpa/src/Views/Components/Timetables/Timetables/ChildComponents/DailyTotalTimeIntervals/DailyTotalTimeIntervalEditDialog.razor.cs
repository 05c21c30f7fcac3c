/*
 * Edits one daily total time interval in a modal dialog. Show loads the daily time band causals,
 * wraps the given interval in a new model and makes the dialog visible. The begin-interval input
 * is focused after the next render. Confirm runs the validator first, and cancel asks for
 * confirmation only when something was modified. Both paths hide the dialog and then pass the
 * result together with the interval instance given to Show, which the form has edited in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;
using Microsoft.AspNetCore.Components;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.DailyTotalTimeIntervals
{
    public partial class DailyTotalTimeIntervalEditDialog
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; } = default!;

        [Inject]
        private IdProviderService IdProvider { get; set; } = default!;

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = default!;
        
        [Inject]
        private BandCausalsSharedStateService BandCausalsState { get; set; } = default!;

        /// <summary>
        /// Set by each Show and invoked once when the dialog closes. It is called even on cancel,
        /// so callers must check the result before using the interval.
        /// </summary>
        private Action<DialogClosedResult, DailyTotalTimeInterval2>? _closedCallback;
        private DailyTotalTimeIntervalEditDialogModel Model { get; set; } = new();
        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; } = default!;
        /// <summary>
        /// Reset by Show so that the focus call below runs once per opening, not on every
        /// re-render.
        /// </summary>
        private bool _defaultFocusSet;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                
                // The element id comes from IdProvider, which Show resets, so the markup and this
                // selector resolve to the same id.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("begin-interval"), selectContent: true);
            }
        }

        private void ConfirmDialog()
        {
            // On failure the dialog stays open so the validation messages can be seen.
            if (!Validator.Context.Validate())
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }
            
            // The dialog closes only if the user accepts the prompt, otherwise it stays open with
            // its edits.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hiding comes before the callback, so the dialog is already closed when the caller
            // reacts to the result.
            Hide();
            
            _closedCallback?.Invoke(result, Model.DailyTotalTimeInterval);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }
        
        /// <summary>
        /// The method returns to its caller at the first await. The model and visibility change
        /// only after the causals arrive, and the focus flag and id provider are reset before that.
        /// </summary>
        public async void Show(DailyTotalTimeInterval2 dailyTotalTimeInterval, Action<DialogClosedResult, DailyTotalTimeInterval2>? closedCallback = null)
        {
            _defaultFocusSet = false;
            
            IdProvider.Reset();
            
            BandCausal2[] dailyTotalTimeBandCausals = await BandCausalsState.GetDailyTimeBandCausals();
            var totalTimeBandCausals = dailyTotalTimeBandCausals.ToValueLabels();
            
            // The model keeps a reference to the given interval, not a copy, so form edits change
            // the caller's object directly.
            Model = new DailyTotalTimeIntervalEditDialogModel(dailyTotalTimeInterval)
            {
                DailyTotalTimeBandCausals = totalTimeBandCausals
            };

            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }

    public class DailyTotalTimeIntervalEditDialogModel
    {
        public IEnumerable<LongValueLabel> DailyTotalTimeBandCausals { get; set; } = Enumerable.Empty<LongValueLabel>();

        public DailyTotalTimeIntervalEditDialogModel()
        {
            DailyTotalTimeInterval = new DailyTotalTimeInterval2();
        }

        public DailyTotalTimeIntervalEditDialogModel(DailyTotalTimeInterval2 dailyTotalTimeInterval)
        {
            DailyTotalTimeInterval = dailyTotalTimeInterval;
        }
        
        /// <summary>
        /// New intervals are those with no stored id, meaning zero or negative.
        /// </summary>
        public bool IsNewEntity => DailyTotalTimeInterval.Id <= 0;
        public DailyTotalTimeInterval2 DailyTotalTimeInterval { get; set; }
        
        public DateTime BeginIntervalValue 
        { 
            get => DataModelHelper.GetDateForTimeEdit(DailyTotalTimeInterval.BeginInterval);
            // Only the time of day is kept, rebased on UtilDateTime.ZeroDateTime. For example, any
            // date at 08:30 is stored as ZeroDateTime plus 08:30:00.
            set => DailyTotalTimeInterval.BeginInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
        
        public DateTime EndIntervalValue 
        { 
            get => DataModelHelper.GetDateForTimeEdit(DailyTotalTimeInterval.EndInterval);
            set => DailyTotalTimeInterval.EndInterval = UtilDateTime.ZeroDateTime.Add(value.TimeOfDay);
        }
    }
    
    public class DailyTotalTimeIntervalEditDialogModelValidator : AbstractValidator<DailyTotalTimeIntervalEditDialogModel>
    {
        public DailyTotalTimeIntervalEditDialogModelValidator()
        {
            // NotEmpty rejects null or the type's default value, so an interval with no causal
            // chosen cannot be saved through ConfirmDialog.
            RuleFor(data => data.DailyTotalTimeInterval.IdTimeIntervalCausal)
                .NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
        }
    }
}
