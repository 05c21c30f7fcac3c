/*
 * A Blazor dialog gathers a planning configuration, a band shift model profile and a month range,
 * then asks the server to generate planned band shifts for one planning unit. Show stores the
 * caller's callback and builds a fresh model from the shared state services inside a loading
 * wrapper, and only then makes the dialog visible. ConfirmDialog checks the validator, runs
 * generation, reports Ok to the callback and hides. CancelDialog reports Cancel and hides. The
 * model carries the option lists and the selections, and the validator requires a configuration, a
 * profile and a non-zero month count.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.PlanningWithBandShifts.PlannedBandShift;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.State.PlanningWithBandShifts;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.PlannedShiftsGeneration;

public sealed partial class PlannedShiftsGenerationDialog : ComponentBase
{
    /// <summary>
    /// Set by Show and invoked when the dialog closes, with Ok after a successful generation or
    /// Cancel from CancelDialog.
    /// </summary>
    private Action<DialogClosedEventArgs>? _callback;

    [Inject]
    private ILogger<PlannedShiftsGenerationDialog> Logger { get; set; } = null!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private PlanningUnitsSharedStateService PlanningUnitsState { get; set; } = null!;

    [Inject]
    private PlanningConfigurationsSharedStateService PlanningConfigurationsState { get; set; } = null!;

    [Inject]
    private BandShiftModelProfilesSharedStateService BandShiftModelProfilesState { get; set; } = null!;

    [Inject]
    private IPlannedBandShiftRpc PlannedBandShiftRpc { get; set; } = null!;

    private bool IsVisible { get; set; }

    private PlannedShiftsGenerationModel Model { get; set; } = new();

    private AsFluentValidator Validator { get; set; } = null!;

    /// <summary>
    /// Any failure during generation is caught here, logged and shown as an error toast. The dialog
    /// then stays open so the user can retry, and the callback is not invoked.
    /// </summary>
    private async void ConfirmDialog()
    {
        // Invalid input returns here without calling the server or closing the dialog.
        if (!Validator.Context.Validate())
        {
            return;
        }

        try
        {
            await GeneratedPlannedShiftsAsync();

            _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok));

            Hide();
        }
        catch (Exception e)
        {
            Logger.LogError(e, "Planned band shifts generation failed");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
        }
    }

    private void CancelDialog()
    {
        _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel));
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// The range starts on day 1 of SelectedMonth and ends at GetEndOfMonth applied to MonthsNumber
    /// - 1 months later. For example, month 11 with MonthsNumber 3 ends from month 1 of the
    /// following year.
    /// </summary>
    private async Task GeneratedPlannedShiftsAsync()
    {
        var fromDate = new DateTime(Model.SelectedYear, Model.SelectedMonth, 1);
        var toDate = fromDate.AddMonths(Model.MonthsNumber - 1).GetEndOfMonth();
        // Stays false unless the RPC call returns inside the wrapper.
        var generated = false;

        await AppCommons
            .ApplicationStateFacade
            .RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                {
                    await PlannedBandShiftRpc.GeneratePlannedBandShiftsAsync(
                            AppCommons.AppContext.IdCompany,
                            Model.IdPlanningUnit,
                            Model.IdPlanningSimulation,
                            Model.IdPlanningConfiguration!.Value,
                            Model.IdBandShiftModelProfile!.Value,
                            fromDate,
                            toDate);
                    generated = true;
                });

        // If the wrapper returns without the lambda having finished, this throws. ConfirmDialog
        // then treats the run as a failure instead of reporting Ok.
        if (!generated)
        {
            throw new InvalidOperationException("Planned band shifts generation did not complete");
        }

        await Task.CompletedTask;
    }

    private async Task SetupModelAsync(
        long idPlanningUnit,
        long? idPlanningSimulation,
        int year,
        int month)
    {
        // A new model replaces the previous one, so reopening the dialog discards earlier choices
        // and resets MonthsNumber to 1.
        Model = new PlannedShiftsGenerationModel
        {
            IdPlanningUnit = idPlanningUnit,
            IdPlanningSimulation = idPlanningSimulation,
            SelectedMonth = month,
            SelectedYear = year
        };

        // All the application configurations
        var planningConfigurations = await PlanningConfigurationsState.GetEntitiesAsync();
        Model.PlanningConfigurations = planningConfigurations
            .ToValueLabels();

        // Search planning unit configuration by default
        var planningUnit = await PlanningUnitsState
            .GetEntityAsync(idPlanningUnit, forceReload: false);

        // The planning unit's default configuration is preselected only when the unit is found and
        // has a default. Otherwise the id stays null and the user must choose one.
        if (planningUnit?.IdDefaultPlanningConfiguration != null)
        {
            Model.IdPlanningConfiguration = planningUnit.IdDefaultPlanningConfiguration.Value;
        }

        // All band shift profiles depending of planning unit id
        var bandShiftModelProfiles = await BandShiftModelProfilesState
            .GetEntitiesAsync();
        // Only profiles that belong to this planning unit are offered.
        Model.BandShiftModelProfiles = bandShiftModelProfiles
            .Where(o => o.IdPlanningUnit == idPlanningUnit)
            .ToValueLabels();

        // Selects the first band shift model profile of planning unit list
        if (Model.BandShiftModelProfiles.Any())
        {
            // Preselects the first listed profile. If there are none, the id stays null and
            // validation blocks confirmation.
            Model.IdBandShiftModelProfile = Model.BandShiftModelProfiles.First().Value;
        }
    }

    /// <summary>
    /// The callback is stored before loading begins. The dialog becomes visible only after the
    /// setup wrapper returns.
    /// </summary>
    public async void Show(
        long idPlanningUnit,
        long? idPlanningSimulation,
        int year,
        int month,
        Action<DialogClosedEventArgs> callback)
    {
        _callback = callback;

        await AppCommons
            .ApplicationStateFacade
            .RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () =>
                {
                    await SetupModelAsync(idPlanningUnit, idPlanningSimulation, year, month);
                });

        IsVisible = true;
        StateHasChanged();
    }
}

public class PlannedShiftsGenerationModel
{
    /// <summary>
    /// These defaults come from UtilDateTime.Today, but SetupModelAsync overwrites the year and
    /// month with the values passed to Show.
    /// </summary>
    public int SelectedYear { get; set; } = UtilDateTime.Today.Year;

    public int SelectedMonth { get; set; } = UtilDateTime.Today.Month;

    public IEnumerable<LongValueLabel> PlanningConfigurations { get; set; } = Enumerable.Empty<LongValueLabel>();

    public IEnumerable<LongValueLabel> BandShiftModelProfiles { get; set; } = Enumerable.Empty<LongValueLabel>();

    public int MonthsNumber { get; set; } = 1;

    public PlannedShiftsGenerationModel()
    {
    }

    /// <summary>
    /// This constructor leaves IdPlanningUnit at 0 and both option lists empty.
    /// </summary>
    public PlannedShiftsGenerationModel(
        long idPlanningConfiguration,
        long idBandShiftModelProfile,
        int year,
        int month)
    {
        SelectedYear = year;
        SelectedMonth = month;
        IdPlanningConfiguration = idPlanningConfiguration;
        IdBandShiftModelProfile = idBandShiftModelProfile;
    }

    public long? IdPlanningConfiguration { get; set; }

    public long? IdBandShiftModelProfile { get; set; }

    public long IdPlanningUnit { get; set; }

    public long? IdPlanningSimulation { get; set; }
}

/// <summary>
/// In FluentValidation, NotEmpty rejects both null and 0 for the nullable ids, and rejects 0 for
/// MonthsNumber.
/// </summary>
public class PlannedShiftsGenerationModelValidator : AbstractValidator<PlannedShiftsGenerationModel>
{
    public PlannedShiftsGenerationModelValidator()
    {
        RuleFor(o => o.IdPlanningConfiguration)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_GenericFieldRequired);

        RuleFor(o => o.IdBandShiftModelProfile)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_GenericFieldRequired);

        RuleFor(o => o.MonthsNumber)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
