/*
 * Runs a dialog that generates shift planning for a chosen period, either directly for one
 * planning unit or as process tasks for one or several units. Each public show method builds a
 * fresh model, stores its close callback and calls Show, which loads planning configurations and
 * shift models from shared state before making the window visible. On confirm, the model is
 * validated, the selected month or week span becomes a start and end date, and the matching RPC
 * call is made. The dialog then hides and reports through the callback of the mode in use. The
 * model's constructor presets next month and the first Monday on or after that month's first day.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Planning;
using System.Linq.Expressions;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Data;
using Zenrinia.Spa.Rpc.Planning.PlannedShift;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Services.Application;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Controls;
using Zenrinia.Spa.Views.Components.Dialogs;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.PlanningGeneration
{
    public partial class PlanningGenerationDialog
    {
        #region  Properties

        private PlanningGenerationDialogModel Model { get; set; } = new PlanningGenerationDialogModel(false);

        [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
        [Inject] private PlanningConfigurationsSharedStateService PlanningConfigurationsState { get; set; } = null!;
        [Inject] private PlanningUnitsSharedStateService PlanningUnitsState { get; set; } = null!;
        [Inject] private ShiftModelsSharedStateService ShiftModelsState { get; set; } = null!;
        [Inject] private IPlannedShiftRpc PlannedShiftRpc { get; set; } = null!;

        private bool IsVisible { get; set; }
        private AsFluentValidator Validator { get; set; } = null!;

        #endregion

		#region Methods

        /// <summary>
        /// Runs as an async void handler, so exceptions from validation or the RPC calls are not
        /// returned to any caller. Nothing is sent unless the validator accepts the current model.
        /// </summary>
        private async void ConfirmDialog()
	    {
		    var isValid =
			    await this.Validator.ValidateAsync();
	        
		    if (!isValid) return;

            DateTime startDate;
            DateTime endDate;
            switch (this.Model.PlanningPeriodTypeSelected)
            {
                // Month span starts on the first day of the selected month and ends in the month
                // MonthsCount - 1 later, via GetEndOfMonth. With March and MonthsCount 3,
                // AddMonths(2) reaches May 1 before that call.
                case PlanningPeriodType.Month:
                    startDate = new (this.Model.YearSelected, this.Model.MonthSelected, 1);
                    endDate = startDate.AddMonths(this.Model.MonthsCount - 1).GetEndOfMonth();
                    break;
                // Week span is inclusive. For 4 weeks, 4 * 7 - 1 = 27 days are added, so a Monday
                // start ends on the Sunday of the fourth week. DayStartingWeek is read as non-null
                // because the model constructor sets it.
                case PlanningPeriodType.Week:
                    startDate = this.Model.DayStartingWeek!.Value;
                    var daysCount = this.Model.WeeksToPlan * 7 - 1;
                    endDate = startDate.AddDays(daysCount);
                    break;
                // Any other period type value ends the confirm with an exception.
                default:
                    throw new InvalidOperationException();
            }

            if (this.Model.CreateAsProcessTask)
            {
                // The process-task call takes a list of units. In multi-unit mode it holds every
                // id given to ShowForPlanningTaskGeneration. When the user chose a process task
                // from real-time mode, it holds only the single unit.
                var idPlannningUnits = new List<long>();
                if (this.Model.GenerateTasksForPlanningUnits) idPlannningUnits.AddRange(this.Model.IdPlanningUnits);
                else idPlannningUnits.Add(this.Model.IdPlanningUnit!.Value);
                
                await this.PlannedShiftRpc.GeneratePlanningProcessTaskAsync(this.AppCommons.AppContext.IdCompany,
                                                                            startDate, endDate,
                                                                            this.Model.IdPlanningSimulation,
                                                                            idPlannningUnits,
                                                                            this.Model.IdSelectedPlanningConfiguration!.Value);
                
                this.CloseAndNotifyForPlanningTaskGeneration(DialogClosedResult.Cancel);
            }
            else
            {
                // Real-time generation works on one unit and the selected shift model, and its
                // result is passed on to the caller's callback.
                var taskGenerationResult =
                    await this.PlannedShiftRpc.GenerateRealTimePlanningAsync(this.AppCommons.AppContext.IdCompany,
                                                                             startDate, endDate,
                                                                             this.Model.IdPlanningSimulation,
                                                                             this.Model.IdPlanningUnit!.Value,
                                                                             this.Model.IdSelectedPlanningConfiguration!.Value,
                                                                             this.Model.IdSelectedShiftModel!.Value);

                this.CloseAndNotifyForRealTimePlanning(DialogClosedResult.Saved, taskGenerationResult);
            }
        }

        /// <summary>
        /// Which callback fires depends on CreateAsProcessTask at cancel time, not on which show
        /// method opened the dialog, because real-time mode lets the user switch that option on.
        /// </summary>
        private void CancelDialog() 
        {
            if (this.Model.CreateAsProcessTask) this.CloseAndNotifyForPlanningTaskGeneration(DialogClosedResult.Cancel);
            else this.CloseAndNotifyForRealTimePlanning(DialogClosedResult.Cancel, null);
        }

        /// <summary>
        /// Hides first, then notifies. The callback may be null when the caller passed none.
        /// </summary>
        private void CloseAndNotifyForRealTimePlanning(DialogClosedResult result, TaskGenerationResult? taskGenerationResult)
        { 
            this.Hide();
            this._closedCallbackForRealTimePlanning?.Invoke(result, taskGenerationResult);
        }

        private void CloseAndNotifyForPlanningTaskGeneration(DialogClosedResult result)
        { 
            this.Hide();
            this._closedCallbackForPlanningTaskGeneration?.Invoke(result);
        }

        /// <summary>
        /// Requests a re-render so the window closes at once.
        /// </summary>
        private void Hide()
        {
            this.IsVisible = false;
            this.StateHasChanged();
        }

		/// <summary>
		/// Fills the option lists and picks defaults. It must run after the model is replaced,
		/// since it reads IdPlanningUnit and GenerateTasksForPlanningUnits from that model.
		/// </summary>
		private async Task LoadModelDataAsync()
        {
            long? idDefaultPlanningConfigurationForPlanningUnit = default;
            var planningConfigurations =
                (await this.PlanningConfigurationsState.GetEntitiesAsync()).ToArray();
            this.Model.PlanningConfigurations = planningConfigurations.ToValueLabels();
            if (this.Model.IdPlanningUnit != null)
            {
                var planningUnit = await this.PlanningUnitsState.GetEntityAsync(this.Model.IdPlanningUnit!.Value);
                if (planningUnit != null) idDefaultPlanningConfigurationForPlanningUnit = planningUnit.IdDefaultPlanningConfiguration;
            }
            // The unit's own default configuration wins, otherwise the first loaded configuration
            // is chosen. With no configurations the selection stays null and the validator rejects
            // the confirm.
            if (planningConfigurations.Any()) this.Model.IdSelectedPlanningConfiguration = idDefaultPlanningConfigurationForPlanningUnit ?? planningConfigurations.First().Id;

            if (this.Model.GenerateTasksForPlanningUnits)
            {
                var shiftModels =
                    (await this.ShiftModelsState.GetEntitiesAsync()).Where(o => o.Id == this.Model.IdPlanningUnit).ToArray();
                this.Model.ShiftModels = shiftModels.ToValueLabels();
                // Picks the first matching shift model. If none match, IdSelectedShiftModel stays
                // null, which the validator allows in this mode.
                if (this.Model.ShiftModels.Length != 0) this.Model.IdSelectedShiftModel = this.Model.ShiftModels.First().Value;
            }
            else
            {
                // Real-time mode offers one fixed entry with value 1, labelled from a resource
                // string and preselected.
                var shiftModels = new List<LongValueLabel>() { new (1, AppStrings.Planning_ShiftDefaultForPlanningUnit) };
                this.Model.ShiftModels = shiftModels.ToArray();
                this.Model.IdSelectedShiftModel = 1;
            }
        }

        /// <summary>
        /// Loads data before setting IsVisible so the window opens with its lists filled. Because
        /// this is async void, the show methods return before loading finishes.
        /// </summary>
        private async void Show()
        {
	        await this.LoadModelDataAsync();
            this.IsVisible = true;
            this.StateHasChanged();
        }

        public void ShowForRealTimePlanning(long idPlanningUnit, 
	                                        long? idPlanningSimulation,
                                            int year,
                                            int month,
                                            Action<DialogClosedResult, TaskGenerationResult?>? closedCallback = null)
        {
            this._closedCallbackForRealTimePlanning = closedCallback;
            // A new model per call drops every earlier selection. The year and month given preset
            // the month span.
            this.Model = new PlanningGenerationDialogModel(generateTasksForPlanningUnits: false)
                         {
                             IdPlanningUnit = idPlanningUnit,
                             IdPlanningSimulation = idPlanningSimulation,
                             YearSelected = year,
                             MonthSelected = month,
                         };
            this.Show();
        }

        public void ShowForPlanningTaskGeneration(long[] idPlanningUnits, 
                                                  long? idPlanningSimulation,
	                                              Action<DialogClosedResult>? closedCallback = null)
        {
            this._closedCallbackForPlanningTaskGeneration = closedCallback;
            // Multi-unit mode leaves IdPlanningUnit null, so no unit default configuration is
            // looked up, and CreateAsProcessTask starts true.
            this.Model = new PlanningGenerationDialogModel(generateTasksForPlanningUnits: true)
                         {
                             IdPlanningSimulation = idPlanningSimulation,
                             IdPlanningUnits = idPlanningUnits,
                         };
            this.Show();
        }
        #endregion

        #region  Fields

        /// <summary>
        /// Set by the show methods and read when the dialog closes. Each show method replaces only
        /// its own field, so the other keeps its earlier value.
        /// </summary>
        private Action<DialogClosedResult, TaskGenerationResult?>? _closedCallbackForRealTimePlanning = null!;
        private Action<DialogClosedResult>? _closedCallbackForPlanningTaskGeneration = null!;

        #endregion
    }

    /// <summary>
    /// Form state bound by the dialog. The constructor argument fixes the mode and makes the
    /// process-task choice default to it.
    /// </summary>
    public class PlanningGenerationDialogModel
    {
        #region Properties

	    public long[] IdPlanningUnits { get; set; } = Array.Empty<long>();
	    public long? IdPlanningSimulation { get; set; }
	    /// <summary>
	    /// Defaults are four weeks for a week span and one month for a month span.
	    /// </summary>
	    public int WeeksToPlan { get; set; } = 4;
	    public int MonthsCount { get; set; } = 1;
	    public LongValueLabel[] PlanningConfigurations { get; set; } = Array.Empty<LongValueLabel>();
	    public long? IdSelectedPlanningConfiguration { get; set; }
        public LongValueLabel[] ShiftModels { get; set; } = Array.Empty<LongValueLabel>();
	    public long? IdSelectedShiftModel { get; set; }
        public TypedValueLabelItem<PlanningPeriodType>[] PlanningPeriodTypes { get; set; } = UtilAppLocalization.GetEnumTranslationLabels<PlanningPeriodType>(null);

        #endregion

	    #region Constructor

	    public PlanningGenerationDialogModel(bool generateTasksForPlanningUnits)
	    {
		    this.GenerateTasksForPlanningUnits = generateTasksForPlanningUnits;

		    var today = UtilDateTime.Today;
            // The loop walks forward from the first day of next month to a Monday. If that first
            // day is a Wednesday, five days are added. If it is already a Monday, it is kept.
            var firstDayNextMonth = new DateTime(today.Year, today.Month, 1).AddMonths(1);
            var firstDayToNextWeek = firstDayNextMonth; while (firstDayToNextWeek.DayOfWeek != DayOfWeek.Monday) firstDayToNextWeek = firstDayToNextWeek.AddDays(1);
            
		    this.DayStartingWeek = firstDayToNextWeek;
		    // The month preset is next month, so from December it rolls over to January of the
		    // following year.
		    this.YearSelected = UtilDateTime.Today.AddMonths(1).Year;
		    this.MonthSelected = UtilDateTime.Today.AddMonths(1).Month;
		    this.CreateAsProcessTask = generateTasksForPlanningUnits;
	    }

	    #endregion

        #region Properties

        public bool GenerateTasksForPlanningUnits { get; set; }

        public long? IdPlanningUnit { get; set; }

	    public PlanningPeriodType PlanningPeriodTypeSelected { get; set; }
	    public DateTime? DayStartingWeek { get; set; }
	    public int YearSelected { get; set; }
	    public int MonthSelected { get; set; }

	    public bool CreateAsProcessTask { get; set; }
	    /// <summary>
	    /// Only real-time mode lets the user choose. Multi-unit mode always creates process tasks.
	    /// </summary>
	    public bool CanSetProcessTaskOption => !this.GenerateTasksForPlanningUnits;

        #endregion
    }


    /// <summary>
    /// Rules checked through the dialog's validator before any generation call. A null
    /// configuration selection fails the first rule.
    /// </summary>
    public class PlanningGenerationDialogModelValidator : AbstractValidator<PlanningGenerationDialogModel>
    {
	    public PlanningGenerationDialogModelValidator()
		{
			this.RuleFor(o => o.IdSelectedPlanningConfiguration).NotEmpty()
			    .WithMessage(AppStrings.Validation_GenericFieldRequired);
			// A shift model is required only in real-time mode. Multi-unit task generation passes
			// without one.
			this.RuleFor(o => o.IdSelectedShiftModel).Must((model, _) => model.IdSelectedShiftModel.HasValue || model.GenerateTasksForPlanningUnits)
			    .WithMessage(AppStrings.Validation_GenericFieldRequired);
        }
    }
}
