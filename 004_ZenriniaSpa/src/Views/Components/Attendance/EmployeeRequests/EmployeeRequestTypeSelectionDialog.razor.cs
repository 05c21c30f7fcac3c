/*
 * Builds the list of request types a user can pick in this dialog and reports the chosen type to
 * the parent through OnDialogClosedCallback. On initialization, employee users subscribe to the
 * logged-in employee state so the list is rebuilt whenever that state changes, and the list is
 * built once immediately. The parent calls Show to make the dialog visible. A button click logs
 * the choice, sends it back with an Ok result and hides the dialog. For users who are not
 * employees, no portal settings are read, so every request type is offered.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Portal.State.Application;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests;

public sealed partial class EmployeeRequestTypeSelectionDialog
{
    /// <summary>
    /// One selectable entry: the icon and label shown on the button, plus the request type sent
    /// back when it is clicked.
    /// </summary>
    private class ItemData
    {
        public ItemData(string image, string text, EmployeeRequestType2 id)
        {
            Image = image;
            Text = text;
            Id = id;
        }

        public string Image { get; set; }

        public string Text { get; set; }

        public EmployeeRequestType2 Id { get; set; }
    }

    private List<ItemData> ListItems { get; set; } = new();

    [Inject]
    private ILogger<EmployeeRequestTypeSelectionDialog> Logger { get; set; } = null;

    [Inject]
    private IApplicationContextProvider AppContext { get; set; } = null;

    [Inject]
    private ILoggedInEmployeeStateService LoggedInEmployeeState { get; set; } = null;

    [Parameter]
    public EventCallback<DialogClosedEventArgs<EmployeeRequestType2?>> OnDialogClosedCallback { get; set; }

    private bool IsVisible { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();

        // Only employee users have employee state to follow; for others the list built below stays
        // fixed.
        if (AppContext.IsEmployeeUser)
        {
            LoggedInEmployeeState.StateChanged += LoggedInUserInfoState_StateChanged;
        }

        UpdateRequestsList();
    }

    private void LoggedInUserInfoState_StateChanged(ILoggedInEmployeeStateService e)
    {
        UpdateRequestsList();
    }

    private void ButtonClicked(EmployeeRequestType2 requestType)
    {
        Logger.LogInformation("Selected value: {RequestType}", requestType);

        Close(requestType);
    }

    /// <summary>
    /// Adds each request type unless the portal settings disable it. When portalSettings is null,
    /// `?.` yields null and `!= true` passes, so all five types are added. For example, settings
    /// with only PortalDisableOvertimeRequests set to true give four entries, with Overtime left
    /// out.
    /// </summary>
    private void UpdateRequestsList()
    {
        var res = new List<ItemData>();

        var portalSettings = default(Gallerio.Zenrinia.Helpers.EmployeePortalSettingsHelper);
        
        if (AppContext.IsEmployeeUser)
        {
            // Returning here leaves ListItems as it was (empty on the first call) until a later
            // StateChanged event rebuilds it.
            if (LoggedInEmployeeState.State.CurrentEmployeeInfo == null)
                return;

            portalSettings = LoggedInEmployeeState.State.ApplicablePortalSettings;
        }

        if (portalSettings?.PortalDisableAbsenceProofRequests != true)
            res.Add(
                new ItemData(
                    CommonsImages.AbsencePlan32,
                    Resources.AppStrings.Commons_AbsenceRequest,
                    EmployeeRequestType2.AbsenceProof));

        if (portalSettings?.PortalDisableOvertimeRequests != true)
            res.Add(
                new ItemData(
                    CommonsImages.TimeMap32,
                    Resources.AppStrings.Commons_OvertimeRequest,
                    EmployeeRequestType2.Overtime));

        if (portalSettings?.PortalDisableClockingsRequests != true)
            res.Add(
                new ItemData(
                    CommonsImages.Clock32,
                    Resources.AppStrings.Commons_ClockingRequest,
                    EmployeeRequestType2.Clocking));

        if (portalSettings?.PortalDisableAvailabilityRequest != true)
            res.Add(
                new ItemData(
                    CommonsImages.PlusGreen32,
                    Resources.AppStrings.Commons_AvailabilityRequest,
                    EmployeeRequestType2.Availability));

        if (portalSettings?.PortalDisableFreeRequest != true)
            res.Add(
                new ItemData(
                    CommonsImages.FreeRequest32,
                    Resources.AppStrings.Commons_FreeRequest,
                    EmployeeRequestType2.FreeRequest));

        // The list is replaced as a whole. StateHasChanged is needed because this also runs from
        // the state event, which is not a UI event, so Blazor would not re-render on its own.
        ListItems = res;
        
        StateHasChanged();
    }

    /// <summary>
    /// Every close made here reports DialogResult.Ok together with the selected type; visibility is
    /// cleared after the parent has been notified.
    /// </summary>
    private void Close(EmployeeRequestType2? result)
    {
        OnDialogClosedCallback.InvokeAsync(
            new DialogClosedEventArgs<EmployeeRequestType2?>(
                DialogResult.Ok, 
                result));

        IsVisible = false;
    }

    /// <summary>
    /// Called by the parent through a component reference, so StateHasChanged is needed to render
    /// the now visible dialog.
    /// </summary>
    public void Show()
    {
        Logger.LogInformation("Showing Employee request type selection dialog.");

        IsVisible = true;
        StateHasChanged();
    }
}
