/*
 * A Blazor dialog that creates absence proofs for a list of employees or for an employee category,
 * over one or more dates. Each public Show overload funnels into the private ShowAsync. That
 * method resets the per-opening state, loads the model (initial dates, absence base voices and,
 * for a single employee, family members) and only then makes the dialog visible. Both assign
 * buttons validate the form and block re-entry through Executing. In Enqueue mode they ask for
 * confirmation when proofs already exist. They then send one RPC request. The dates recorded in
 * _changedDays, together with the _changedDaysComputed flag, are handed back to the caller through
 * Closed when the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;

using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Attendance.AbsenceProofs;
using Gallerio.Zenrinia.Data.Attendance.Totalizers;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.AbsenceProof;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.Dialogs.AbsenceProofsCreation;

public sealed partial class AbsenceProofsCreationDialog: ComponentBase
{
    private long _idCompany;
    /// <summary>
    /// Null when opened for explicit employees. In the category overload a value above zero is sent
    /// as a category filter, and exactly zero sets IncludeAllEmployees on the request.
    /// </summary>
    private long? _idEmployeeCategory;

    /// <summary>
    /// Cleared and refilled on every opening. When it holds exactly one id, family members are
    /// loaded for that employee.
    /// </summary>
    private readonly List<long> _idEmployees = new();

    /// <summary>
    /// Filled with the request dates just before the RPC call and emptied only when the dialog is
    /// opened again, so the list passed to Closed is this same live list.
    /// </summary>
    private readonly List<DateTime> _changedDays = new();
    private bool _changedDaysComputed;

    #region dependency injection

    [Inject] private ILogger<AbsenceProofsCreationDialog> Logger { get; set; }

    [Inject] private IdProviderService IdProvider { get; set; }

    [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

    [Inject] private IAppCommonsService AppCommons { get; set; }

    [Inject] private IAbsenceProofRpc AbsenceProofRpc { get; set; }

    [Inject] private TotalizerDefinitionsSharedStateService TotalizerDefinitionsState { get; set; }

    [Inject] private EmployeesSharedStateService EmployeesState { get; set; }

    [Inject] private EmployeeFamilyMembersSharedStateService EmployeeFamilyMembersState { get; set; }

    #endregion

    #region parameters

    [Parameter] public EventCallback<AbsenceProofsCreationDialogClosedArgs> Closed { get; set; }

    #endregion

    private AbsenceProofsCreationModel Model { get; set; } = new();

    /// <summary>
    /// The empty default is replaced in the constructor, which is allowed for a get-only
    /// auto-property.
    /// </summary>
    private IEnumerable<TypedValueLabelItem<AbsenceProofType2>> AbsenceProofTypes { get; } =
        Enumerable.Empty<TypedValueLabelItem<AbsenceProofType2>>();

    private AsFluentValidator Validator { get; set; }

    private DatesSelectionDialog DatesSelectionDialog { get; set; }

    private ConfirmDialog ConfirmDialog { get; set; }

    private bool IsVisible { get; set; }

    private bool Executing { get; set; }

    public AbsenceProofsCreationDialog()
    {
        // Of all the localized proof types, only these three are offered in the dialog.
        AbsenceProofTypes = UtilAppLocalization.GetEnumTranslationLabels<AbsenceProofType2>()
                                               .Where(o => o.Value is AbsenceProofType2.JustificationProof
                                                                   or AbsenceProofType2.StaffSpecificTime
                                                                   or AbsenceProofType2.Leave)
                                               .ToArray();
        
        SelectedCreationMode = AbsenceProofAssignMode.Enqueue;
        // Options are sorted by their localized label, so the display order depends on the
        // language, while the default selection stays Enqueue.
        CreationModes = new ValueLabelItem[]
                        {
                            new(AbsenceProofAssignMode.Enqueue, AppStrings.AbsenceProofCreationDialog_CreationModeAdd),
                            new(AbsenceProofAssignMode.Replace, AppStrings.AbsenceProofCreationDialog_CreationModeReplace),
                            new(AbsenceProofAssignMode.AssignIfMissing, AppStrings.AbsenceProofCreationDialog_CreationModeAddIfNotExists)
                        }.OrderBy(o => o.Label);
    }

    #region creation modes

    private IEnumerable<ValueLabelItem> CreationModes { get; set; }

    private AbsenceProofAssignMode SelectedCreationMode { get; set; }

    #endregion

    #region commands

    private string SelectedDatesLabel
    {
        get
        {
            // With, for example, three selected dates the format string receives the count 3; with
            // none the label is blank.
            if (!Model.SelectedDates.Any()) return string.Empty;
            return string.Format(AppStrings.AbsenceProofsCreationDialog_SelectedDatesLabel, Model.SelectedDates.Count);
        }
    }

    private void DatesSelectionButtonClicked()
    {
        // If the child dialog reference has not been captured yet, the null-conditional call makes
        // the button do nothing.
        DatesSelectionDialog?.Show(Model.SelectedDates, OnDatesSelectionCloseCallback);
        return;

        void OnDatesSelectionCloseCallback(DialogResult dlg, IEnumerable<DateTime> dates)
        {
            // Cancelling keeps the previous selection; any other result replaces it entirely with
            // the dates returned.
            if (dlg == DialogResult.Cancel)
                return;

            Model.SelectedDates.Clear();
            Model.SelectedDates.AddRange(dates);
        }
    }

    /// <summary>
    /// Creates the proofs without asking the server to compute the changed days. Here the RPC call
    /// ends up wrapped twice in the Processing wait, once in this method and once inside
    /// CreateAbsenceProofsForEmployeesAsync.
    /// </summary>
    private async Task AssignButtonClicked()
    {
        // Bloqueig per no processat repetidament
        if (Executing) return;

        if (!Validator.Context.Validate())
            return;

        var completed = false;
        Executing = true;
        // Re-renders immediately so the UI reflects Executing before the first await yields.
        StateHasChanged();

        try
        {
            // A false result, meaning the user declined the confirmation, skips creation, leaves
            // completed false and keeps the dialog open.
            if (await CheckExistingAbsenceProofsAndAskConfirmIfRequiredAsync())
            {
                await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                             async () => { completed = await CreateAbsenceProofsForEmployeesAsync(false); });
            }
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error creating absence proofs.");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_LoadDataError, ToastMessageType.Error);
        }
        finally
        {
            // Reset in finally so a thrown exception cannot leave the buttons permanently blocked.
            Executing = false;
        }

        // Closing happens outside the try block, and only after a confirmed, successful creation.
        if (completed)
            Close();
    }

    /// <summary>
    /// Same flow as AssignButtonClicked, except that computeChangedDays is true and there is no
    /// outer Processing wrapper around the creation call.
    /// </summary>
    private async Task AssignAndComputeButtonClicked()
    {
        // Bloqueig per no processat repetidament
        if (Executing) return;

        if (!Validator.Context.Validate())
            return;

        var completed = false;
        Executing = true;
        StateHasChanged();

        try
        {
            if (await CheckExistingAbsenceProofsAndAskConfirmIfRequiredAsync())
                completed = await CreateAbsenceProofsForEmployeesAsync(true);
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error creating absence proofs and computing.");
            AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_LoadDataError, ToastMessageType.Error);
        }
        finally
        {
            Executing = false;
        }

        if (completed)
            Close();
    }

    private void Close()
    {
        IsVisible = false;
        // Reports success and passes on the computed flag and the dates that were sent. The
        // callback is not awaited, so a failing handler does not surface here.
        Closed.InvokeAsync(new AbsenceProofsCreationDialogClosedArgs(true, _changedDaysComputed, _changedDays));
    }

    private void CancelButtonClicked()
    {
        IsVisible = false;
        // A cancel always reports no success, no computation and no dates, whatever happened
        // earlier in this opening.
        Closed.InvokeAsync(new AbsenceProofsCreationDialogClosedArgs(false, false, Array.Empty<DateTime>()));
    }

    #endregion

    #region private methods

    private List<long> GetEmployeeToGenerateAbsenceProofsFor()
    {
        // Returns a copy, so the request arguments do not share the dialog's list.
        return _idEmployees.ToList();
    }

    private async Task<bool> CreateAbsenceProofsForEmployeesAsync(bool computeChangedDays)
    {
        // The category list gets at most one entry, and only when the category id is positive.
        var idEmployees = GetEmployeeToGenerateAbsenceProofsFor();
        var idEmployeeCategories = new List<long>();
        if (_idEmployeeCategory > 0)
            idEmployeeCategories.Add(_idEmployeeCategory.Value);

        var dates = Model.GetDatesToGenerate();
        var args = new AbsenceProofsCreationArgs
                   {
                       AbsenceProofTemplate = Model.CreateAbsenceProof(),
                       AssignMode = SelectedCreationMode,
                       Dates = dates,
                       IdCompany = _idCompany,
                       IdEmployeeCategories = idEmployeeCategories,
                       IdEmployees = idEmployees,
                       IncludeAllEmployees = _idEmployeeCategory == 0,
                       ComputeChangedDays = computeChangedDays,
                       ParentalLeaveRef = Model.ParentalLeaveRef
                   };

        // Recorded before the call, so these dates are added even if the request later fails or is
        // cancelled by a limit violation.
        _changedDays.AddRange(args.Dates);
        _changedDaysComputed = computeChangedDays;

        // Fer la crida
        AbsenceProofsCreationResult creationResult = null;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                     async () =>
                                                                     {
                                                                         creationResult =
                                                                             await AbsenceProofRpc.CreateAbsenceProofsForEmployeesAsync(args);
                                                                     });

        // If the delegate never assigned a result, the method reports failure and the dialog stays
        // open.
        if (creationResult == null) return false;

        // Amb la creació sol·licitada, si s'ha superat un límit, es mostra un missatge perquè l'usuari ho conegui
        if (creationResult.CreationCancelled)
        {
            // Only the first limit violation is reported. Its totalizer definition and employee
            // are fetched to build the message text.
            var violation = creationResult.FirstTotalizerLimitViolation;
            var totalizerDef = await TotalizerDefinitionsState.GetEntityAsync(violation.IdTotalizerDefinition);
            var employee = await EmployeesState.GetEntityAsync(violation.IdEmployee);

            var lines = AttendanceMessagesBuilder.BuildTotalizerLimitViolationMessage(totalizerDef, violation);
            // When the builder returns blank text, execution falls through to the completion toast
            // and the method returns true.
            if (!string.IsNullOrWhiteSpace(lines))
            {
                // The text is joined with HTML line breaks because the info dialog receives it as
                // markup.
                var message = AppStrings.Message_NoAbsenceProofHasBeenCreated + "<br/>" +
                              string.Format(AppStrings.Totalizers_LimitsExceededForEmployee, employee.GetLastFirstName()) + "<br/><br/>";
                message += lines;

                AppCommons.GlobalDialogsState.ShowInfo(message, AppStrings.Commons_OperationCancelled);
                return false;
            }
        }

        AppCommons.ApplicationStateFacade.ShowToastOperationComplete();
        return true;
    }

    private async Task<bool> CheckExistingAbsenceProofsAndAskConfirmIfRequiredAsync()
    {
        // Replace and AssignIfMissing proceed without any check; only the additive Enqueue mode
        // can produce a second proof on the same day.
        if (SelectedCreationMode != AbsenceProofAssignMode.Enqueue)
            return true;

        // Comprovem si existeix algun justificant dels que es volen crear
        var idEmployees = GetEmployeeToGenerateAbsenceProofsFor();
        var dates = Model.GetDatesToGenerate();

        // When none of the employees has a proof on any of the dates, no confirmation is needed.
        if (!await AbsenceProofRpc.CheckAbsenceProofsExistAsync(idEmployees, dates)) return true;

        // Bridges the dialog's callback to an awaitable result, so this method suspends until the
        // user answers yes (true) or no (false).
        var tcs = new TaskCompletionSource<bool>();
        ConfirmDialog.ShowSyncCallback(AppStrings.Confirm_AbsenceProof_AddIfAlreadyExistsOnDay, OnConfirmCallback);

        return await tcs.Task;
        
        void OnConfirmCallback(bool result) => tcs.SetResult(result);
    }

    private async Task LoadModelDataAsync(IEnumerable<DateTime> dates)
    {
        // A fresh model on every opening discards values entered during the previous use.
        Model = new AbsenceProofsCreationModel();

        // One date gives an interval with the same start and end. Two or more go into the explicit
        // selection mode. With no dates, the model keeps its default mode.
        if (dates.Count() == 1)
        {
            Model.DateStart = dates.Single();
            Model.DateEnd = Model.DateStart;
            Model.SelectedIntervalSelectionMode = AbsenceProofsCreationModel.IntervalSelectionMode.DatesInterval;
        }
        else if (dates.Count() > 1)
        {
            Model.SelectedDates.AddRange(dates);
            Model.SelectedIntervalSelectionMode = AbsenceProofsCreationModel.IntervalSelectionMode.DatesSelection;
        }

        var baseVoices = await BaseVoicesState.GetEntitiesAsync();
        // Only base voices of type Absence are offered.
        Model.BaseVoices = baseVoices.Where(o => o.VoiceType == BaseVoiceType2.Absence).ToValueLabels();

        // Family members are loaded only when exactly one employee is targeted; with several
        // employees or a category the list is left as the model's default.
        if (_idEmployees.Count == 1)
        {
            var idEmployee = _idEmployees[0];
            var familyMembers = await EmployeeFamilyMembersState.GetEntitiesAsync(idEmployee);

            Model.FamilyMembers = familyMembers.ToValueLabelsByLegalIdentificationCode();
        }
    }

    private async Task ShowAsync(long idCompany, IEnumerable<long> idEmployees, long? idEmployeeCategory, IEnumerable<DateTime> dates)
    {
        _idCompany = idCompany;
        _idEmployees.Clear();

        // The category overload passes null here, which leaves the employee list empty.
        if (idEmployees != null)
            _idEmployees.AddRange(idEmployees);

        _idEmployeeCategory = idEmployeeCategory;
        _changedDays.Clear();
        _changedDaysComputed = false;

        // Reset before the model is rebuilt, so identifiers are handed out afresh on each opening.
        IdProvider.Reset();
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
                                                                     () => LoadModelDataAsync(dates));

        // Shown only after loading has finished, so the form never renders with the model half
        // filled.
        IsVisible = true;
        StateHasChanged();
    }

    #endregion

    #region public methods

    /// <summary>
    /// Mètode per obrir el diàleg per crear justificants d'absències per a una categoria de treballadors
    /// </summary>
    public Task ShowAsync(long idCompany, long idEmployeesCategory, DateTime? date = null)
    {
        // An optional single date becomes a one-element sequence, and a missing date becomes an
        // empty one.
        return ShowAsync(idCompany, null, idEmployeesCategory, date == null ? Enumerable.Empty<DateTime>() : new[] { date.Value });
    }

    /// <summary>
    /// Mètode per obrir el diàleg per crear justificants d'absències per als treballadors especificats
    /// </summary>
    public Task ShowAsync(long idCompany, IEnumerable<long> idTargetEmployees, DateTime? date = null)
    {
        // Here default is null for the long? parameter, so no category filter is applied.
        return ShowAsync(idCompany, idTargetEmployees, default, date == null ? Enumerable.Empty<DateTime>() : new[] { date.Value });
    }

    /// <summary>
    /// Mètode per obrir el diàleg per crear justificants d'absències per als treballadors especificats, abans s'ha de mostrar el diàleg
    /// per consultar el conjunt de data seleccionades.
    /// </summary>
    public Task ShowWithDatesSelectionAsync(long idCompany, IEnumerable<long> idTargetEmployees, IEnumerable<DateTime> dates)
    {
        // All supplied dates are passed on. With two or more, the dialog opens in explicit
        // date-selection mode.
        return ShowAsync(idCompany, idTargetEmployees, default, dates);
    }

    #endregion
}
