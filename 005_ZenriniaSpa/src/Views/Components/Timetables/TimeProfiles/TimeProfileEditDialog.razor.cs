/*
 * Code-behind for a modal dialog that edits a time profile and its numbered items. Show resets the
 * element ids and focus flag, then loads timetables, timetable groups and custom computation
 * profiles into a fresh model. It merges timetables and groups into one numbered pick list and
 * maps each item's stored timetable or group id onto that list. Only after loading does it store
 * the close callback and make the dialog visible. Confirm validates and saves through the shared
 * profile state, while cancel may first ask about unsaved changes; both paths end in
 * CloseAndNotify, which hides the dialog and calls the callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.State.Timetables;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Timetables.TimeProfiles;

public partial class TimeProfileEditDialog
{
    /// <summary>
    /// Set by each Show call and invoked by CloseAndNotify with the result and the model's profile.
    /// </summary>
    private Action<DialogClosedResult, TimeProfile2>? _closedCallback;
    /// <summary>
    /// Cleared in Show so that the first render after each opening focuses the name input exactly
    /// once.
    /// </summary>
    private bool _defaultFocusSet;
    private TimeProfileEditDialogModel Model { get; set; } = new TimeProfileEditDialogModel();

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;
    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;
    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;
    [Inject]
    private CustomComputationProfilesSharedStateService CustomComputationProfilesState { get; set; } = null!;
    [Inject]
    private TimetablesSharedStateService TimetablesState { get; set; } = null!;
    [Inject]
    private TimetablesGroupsSharedStateService TimetablesGroupsState { get; set; } = null!;
    [Inject]
    private TimeProfilesSharedStateService TimeProfileState { get; set; } = null!;

    private bool IsVisible { get; set; }
    private AsFluentValidator Validator { get; set; } = default!;

    /// <inheritdoc />
    protected override void OnAfterRender(bool firstRender)
    {
        // OnAfterRender runs after every render, so this flag keeps the focus call from stealing
        // focus on later renders.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            // The selector uses IdProvider's id for "name", which Show resets before the model is
            // built.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
        }
    }

    /// <summary>
    /// This is async void, so nothing awaits it; save errors are caught by the facade, which
    /// returns them instead of throwing.
    /// </summary>
    private async void ConfirmDialog()
    {
        var valid = await Validator.ValidateAsync();

        if (!valid)
            return;

        async Task saveTask() => await SaveTimeProfileAsync();

        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync
            (RequestedOperationType.Processing, saveTask);

        // A failed save leaves the dialog open with the user's edits intact.
        if (exception != null)
            return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An untouched form closes at once; otherwise the dialog closes only if the user confirms
        // discarding changes.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges
            (() => CloseAndNotify(DialogClosedResult.Cancel));
    }

    private async Task SaveTimeProfileAsync()
    {
        var newItems = Model.GetNewProfileItems();
        await TimeProfileState.SaveEntityAsync(Model.TimeProfile, newItems);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // The dialog is hidden before the callback runs, and the callback receives the model's
        // profile even on Cancel.
        Hide();

        _closedCallback?.Invoke(result, Model.TimeProfile);
    }

    private void Hide()
    {
        IsVisible = false;

        StateHasChanged();
    }

    /// <summary>
    /// Linear search for the pick-list entry whose Tag is a timetable or group (as the flag
    /// selects) with the given id, returning that entry's numeric value or null when none matches.
    /// For example, if the group with id 42 is the fifth entry, the result is 5.
    /// </summary>
    private static long? GetTimeItemBySourceId(long itemId,
        IEnumerable<ValueLabelItem> timeItems, bool isTimetablesGroup)
    {
        foreach (var item in timeItems)
        {
            if (isTimetablesGroup)
            {
                if (item.Tag is TimetablesGroup2 timetablesGroup)
                {
                    if (timetablesGroup.Id == itemId)
                        return item.ValueAsLong;
                }
            }
            else
            {
                if (item.Tag is Timetable2 timetable)
                {
                    if (timetable.Id == itemId)
                        return item.ValueAsLong;
                }
            }
        }

        return null;
    }

    private void PopulateModelProfileItemsData(IEnumerable<TimeProfileItem2> timeProfileItems,
        IEnumerable<ValueLabelItem> timeItems)
    {
        var newProfileItemDataRows = new List<TimeProfileEditDialogModel.ProfileItemDataRow>();

        // Rows follow item Number order, whatever order the items arrive in.
        foreach (var item in timeProfileItems.OrderBy(o => o.Number))
        {
            var newRow = new TimeProfileEditDialogModel.ProfileItemDataRow
            {
                IdTimeProfileItem = item.Id,
                Number = item.Number
            };

            // For each day kind, a positive timetable id wins over the group id; if neither is
            // positive, the row's field keeps its default.
            if (item.IdTimetableWorkingDay > 0)
                newRow.IdTimeItemWorkingDay = GetTimeItemBySourceId(item.IdTimetableWorkingDay, timeItems, false);
            else if (item.IdTimetablesGroupWorkingDay > 0)
                newRow.IdTimeItemWorkingDay = GetTimeItemBySourceId(item.IdTimetablesGroupWorkingDay, timeItems, true);

            if (item.IdTimetableBeforeHoliday > 0)
                newRow.IdTimeItemBeforeHoliday = GetTimeItemBySourceId(item.IdTimetableBeforeHoliday, timeItems, false);
            else if (item.IdTimetablesGroupBeforeHoliday > 0)
                newRow.IdTimeItemBeforeHoliday = GetTimeItemBySourceId(item.IdTimetablesGroupBeforeHoliday, timeItems, true);

            if (item.IdTimetableHoliday > 0)
                newRow.IdTimeItemHoliday = GetTimeItemBySourceId(item.IdTimetableHoliday, timeItems, false);
            else if (item.IdTimetablesGroupHoliday > 0)
                newRow.IdTimeItemHoliday = GetTimeItemBySourceId(item.IdTimetablesGroupHoliday, timeItems, true);

            newProfileItemDataRows.Add(newRow);
        }

        Model.ProfileItemsDataRows = newProfileItemDataRows;
    }

    private async Task SetupModelAsync(TimeProfile2 timeProfile, IEnumerable<TimeProfileItem2> timeProfileItems)
    {
        Model = new TimeProfileEditDialogModel(timeProfile, timeProfileItems);

        var timetables = await TimetablesState.GetEntitiesAsync();
        var timetablesLabels = timetables.ToValueLabels(false);
        Model.Timetables = timetablesLabels;

        var groups = await TimetablesGroupsState.GetEntitiesAsync();
        var groupsItems = groups.ToValueLabels();

        // One counter spans both loops, so values are unique and start at 1. With three timetables
        // and two groups, the timetables get 1–3 and the groups get 4–5.
        long i = 0;
        var timeItems = new List<ValueLabelItem>();
        foreach (var timeTable in timetablesLabels)
        {
            i++;
            timeItems.Add(new ValueLabelItem(i, $"{timeTable.Label} {DataStrings.Timetable}", timeTable.Tag));
        }

        foreach (var group in groupsItems)
        {
            i++;
            timeItems.Add(new ValueLabelItem(i, $"{group.Label} {DataStrings.TimetablesGroup}", group.Tag));
        }

        Model.TimeItems = timeItems;
        // This must follow the list build, because rows store positions in timeItems rather than
        // the source ids.
        PopulateModelProfileItemsData(timeProfileItems, timeItems);

        var customComputationProfiles = await CustomComputationProfilesState.GetEntitiesAsync();
        Model.CustomComputationProfiles = customComputationProfiles.ToValueLabels();

        // An id of 0 marks a new profile, which gets default night detection and rows generated
        // from its turn days.
        if (timeProfile.Id == 0)
        {
            Model.TimeProfile.NightTimeDetectionMode = NightTimeDetectionMode2.DoNotDetect;
            Model.UpdateProfileRowItemsByTurnDays();
        }
    }

    /// <summary>
    /// Shows the component.
    /// </summary>
    public async void Show(TimeProfile2 timeProfile, IEnumerable<TimeProfileItem2> timeProfileItems,
        Action<DialogClosedResult, TimeProfile2>? closedCallback = null)
    {
        _defaultFocusSet = false;

        // Reset before setup so the ids used in the markup and by the focus call agree.
        IdProvider.Reset();

        await SetupModelAsync(timeProfile, timeProfileItems);

        // The callback and visibility are set only after the model has finished loading, so the
        // dialog never renders with stale data.
        _closedCallback = closedCallback;
        IsVisible = true;

        StateHasChanged();
    }
}
