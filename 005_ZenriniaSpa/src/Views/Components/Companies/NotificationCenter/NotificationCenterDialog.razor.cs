/*
 * Code-behind for a dialog that edits a company's notification settings: sending times, extra
 * recipient addresses, and, per assigned user, which due-date types that user is notified about.
 * Show loads the company and its users, then rebuilds the per-user due-date lists from the stored
 * settings. Selecting a user copies that user's list into the Active flags of the
 * notification-type items, and a checkbox change copies the flags back. Save copies the edited
 * state into the company and the settings and stores both. Close asks before discarding edits the
 * validator reports as modified.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Dto.Company;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Model.Companies.NotificationCenter;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Company;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.Companies.NotificationCenter
{
    public partial class NotificationCenterDialog
    {
        #region Dependency Injection

        [Inject]
        IAppCommonsService AppCommons { get; set; }

        [Inject]
        IdProviderService IdProvider { get; set; }

        [Inject]
        Rpc.Application.IAppRpc AppRpc { get; set; }

        [Inject]
        ICompanyRpc CompanyRpc { get; set; }

        [Inject]
        CompaniesSharedStateService CompaniesState { get; set; }

        [Inject]
        UserAssignedCompanySharedStateService UserAssignedCompanyState { get; set; }

        [Inject]
        UsersSharedStateService UsersState { get; set; }

        #endregion

        #region Local State

        NotificationCenterDialogModel Model { get; set; } = new();

        bool IsVisible { get; set; }

        AsFluentValidator Validator { get; set; }

        AsSimpleColumn[] SendingTimesSimpleGridColumns { get; set; } =
        {
            new(AppStrings.Commons_SendingTime),
        };
        AsSimpleGrid<TypedValueLabelItem<DateTime>> SendingTimesSimpleGrid { get; set; }
        AsSimpleColumn[] RecipientsSimpleGridColumns { get; set; } =
        {
            new(AppStrings.Commons_EmailAddress),
        };
        AsSimpleGrid<ValueLabelItem> RecipientsSimpleGrid { get; set; }
        /// <summary>
        /// A single column with an empty header.
        /// </summary>
        AsSimpleColumn[] GridEmptyColumns { get; } =
        {
            new(string.Empty),
        };
        LongValueLabel? _selectedCompanyUser = null;
        /// <summary>
        /// Assigning a user turns the shared notification-type items into a view of that user's
        /// list: every flag is cleared, then the user's stored types are set back. For example, if
        /// user 7 maps to [A, C] and the items are A, B and C, then A and C end up active and B
        /// does not.
        /// </summary>
        LongValueLabel? SelectedCompanyUser
        {
            get => _selectedCompanyUser;
            set
            {
                // Returns early, without resetting the flags, when ReferenceEquals reports the
                // same value.
                if (ReferenceEquals(_selectedCompanyUser, value))
                {
                    return;
                }
                _selectedCompanyUser = value;

                foreach (ValueLabelItem item in Model.NotificationTypesForSelectedUser)
                {
                    item.Active = false;
                }

                if (_selectedCompanyUser is not null && Model.DueDateTypesToNotifyByIdUser.TryGetValue(
                    _selectedCompanyUser.Value.Value,
                    out List<DueDateTypeForSearch> dueDateTypes))
                {
                    foreach (ValueLabelItem item in Model.NotificationTypesForSelectedUser)
                    {
                        var dueDateType = (DueDateTypeForSearch)item.Value;
                        if (dueDateTypes.Contains(dueDateType))
                        {
                            item.Active = true;
                        }
                    }
                }
            }
        }

        #endregion

        #region Handle Events

        /// <summary>
        /// Does the reverse of the SelectedCompanyUser setter: it writes the current checkbox state
        /// into the selected user's list, creating an empty entry first if the user has none yet.
        /// </summary>
        void HandleDueDateTypesForUserSelectionChanged()
        {
            if (SelectedCompanyUser is null)
            {
                return;
            }

            long idUser = SelectedCompanyUser.Value.Value;
            if (!Model.DueDateTypesToNotifyByIdUser.TryGetValue(idUser,
                out List<DueDateTypeForSearch> dueDateTypes))
            {
                dueDateTypes = new List<DueDateTypeForSearch>();
                Model.DueDateTypesToNotifyByIdUser.Add(idUser, dueDateTypes);
            }

            // The list is cleared and refilled in place, so the dictionary keeps the same list
            // instance and unchecked types are removed.
            dueDateTypes.Clear();

            foreach (ValueLabelItem item in Model.NotificationTypesForSelectedUser)
            {
                if (item.Active)
                {
                    dueDateTypes.Add((DueDateTypeForSearch)item.Value);
                }
            }
        }

        /// <summary>
        /// This is async void, so any exception from the RPC has to be caught here; it is shown as
        /// an error toast.
        /// </summary>
        async void HandleSendEmailButtonClicked()
        {
            if (!ValidateTestEmailRecipient())
            {
                return;
            }

            string email = Model.TestEmailRecipient.Trim();

            try
            {
                // Sends to a single trimmed address for the current company.
                await AppRpc.SendTestEmailAsync(AppCommons.AppContext.IdCompany, new[] { email });
                AppCommons.ApplicationStateFacade.ShowToastSuccess(MainStrings.NotificationCenterDialog_TestEmailSendExecuted);
            }
            catch (Exception ex)
            {
                AppCommons.ApplicationStateFacade.ShowToastError(ex);
            }
        }

        void HandleDeleteTimeButtonClicked()
        {
            TypedValueLabelItem<DateTime>? item = SendingTimesSimpleGrid?.SelectedItem;
            if (item is null)
            {
                return;
            }

            // Only the time of day of the selected row is used to find the entry to delete.
            Model.DeleteSendingTime(item.Value.TimeOfDay);

            Model.SortSendingTimes();
        }

        void HandleAddTimeButtonClicked()
        {
            if (Model.SendingTimeToAdd is null)
            {
                return;
            }

            // TimeOfDay drops the date part of the picked value, so only the clock time is stored.
            var timeToAdd = Model.SendingTimeToAdd.Value;
            Model.AddSendingTime(timeToAdd.TimeOfDay);

            Model.SortSendingTimes();

            StateHasChanged();
        }

        bool ValidateTestEmailRecipient()
        {
            // An empty or blank value is rejected silently. Only a malformed address produces the
            // warning toast.
            string email = Model.TestEmailRecipient?.Trim();

            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }

            if (!UtilValidation.ValidateEmail(email))
            {
                AppCommons.ApplicationStateFacade.ShowToastWarning(AppStrings.Validation_InvalidEmail);
                return false;
            }

            return true;
        }

        bool ValidateRecipientToAdd()
        {
            string email = Model.NotificationRecipientToAdd?.Trim();
            if (string.IsNullOrWhiteSpace(email))
            {
                return false;
            }
            if (!UtilValidation.ValidateEmail(email))
            {
                AppCommons.ApplicationStateFacade.ShowToastWarning(AppStrings.Validation_InvalidEmail);
                return false;
            }
            // Duplicates are rejected silently. The comparison is an exact, case-sensitive match
            // on the trimmed text.
            if (Model.NotificationRecipients.Any(o => (string)o.Value == email))
            {
                return false;
            }

            return true;
        }

        void HandleDeleteRecipientButtonClicked()
        {
            ValueLabelItem? item = RecipientsSimpleGrid?.SelectedItem;
            if (item is null)
            {
                return;
            }

            Model.DeleteNotificationRecipient((string)item.Value);
        }

        void HandleAddRecipientButtonClicked()
        {
            if (!ValidateRecipientToAdd())
            {
                return;
            }

            string recipient = Model.NotificationRecipientToAdd.Trim();

            Model.AddNotificationRecipient(recipient);

            Model.NotificationRecipientToAdd = string.Empty;

            StateHasChanged();
        }

        /// <summary>
        /// Both stores run inside RunWaitAndCatchAsync. A non-null result means the operation did
        /// not complete, and the dialog stays open.
        /// </summary>
        async void HandleSaveButtonClick()
        {
            if (!Validator.Context.Validate())
            {
                return;
            }

            var resultSave = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                {
                    // The UI state must be copied into Company and NotificationSettings before
                    // either one is saved.
                    Model.UpdateCompanySettings();
                    Model.UpdateNotificationSettings();

                    // Save both.
                    await CompaniesState.SaveEntityAsync(Model.Company);
                    // This runs only after the company save finishes, so if that save throws, the
                    // settings are not sent.
                    await CompanyRpc.SaveCompanyNotificationSettingsAsync(
                        AppCommons.AppContext.IdCompany,
                        Model.NotificationSettings);
                });

            if (resultSave is not null)
            {
                return;
            }

            CloseAndNotify(DialogResult.Ok);
        }
        void HandleCloseButtonClick()
        {
            // With no edits the dialog closes at once. Otherwise it closes only through the
            // confirm callback.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogResult.Cancel));
        }

        #endregion

        #region Local Methods

        void CloseAndNotify(DialogResult result)
        {
            Hide();
        }

        void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        async Task LoadModelDataAsync()
        {
            // The dialog edits a shallow copy, so changes reach the shared state only through
            // SaveEntityAsync.
            Company2 company = await CompaniesState.GetEntityAsync(AppCommons.AppContext.IdCompany, true);
            Model = new NotificationCenterDialogModel(UtilReflection.ShallowCopy(company, false));

            IEnumerable<UserAssignedCompany2> userAssignedCompanies = await UserAssignedCompanyState
                .GetForCompanyAsync(AppCommons.AppContext.IdCompany);
            // Only users assigned to this company become selectable, and only they get due-date
            // lists.
            long[] idUsers = userAssignedCompanies.Select(o => o.IdUser).ToArray();

            Model.CompanyUsers = (await UsersState.GetEntitiesAsync())
                .Where(o => idUsers.Contains(o.Id))
                .ToValueLabels();

            var notificationSettings = await CompanyRpc.GetCompanyNotificationSettingsAsync(
                AppCommons.AppContext.IdCompany);
            Model.NotificationSettings = notificationSettings;
            // Creates one empty list per distinct assigned user named anywhere in the settings.
            // Distinct keeps Add from seeing the same key twice.
            foreach (long idUser in notificationSettings.GetIdUsersToNotifyByDueDateValues()
                .SelectMany(o => o.Value)
                .Distinct().ToArray()
                .Where(id => idUsers.Contains(id)))
            {
                Model.DueDateTypesToNotifyByIdUser.Add(idUser, new List<DueDateTypeForSearch>());
            }

            // Turns the type-to-users map into a user-to-types map. Example: with {A:[1,2],
            // B:[2,9]} and assigned users {1,2}, the result is 1:[A] and 2:[A,B]; user 9 is
            // skipped because TryGetValue finds no entry for it.
            foreach (KeyValuePair<DueDateTypeForSearch, long[]> item in notificationSettings.GetIdUsersToNotifyByDueDateValues())
            {
                foreach (long idUser in item.Value)
                {
                    if (Model.DueDateTypesToNotifyByIdUser.TryGetValue(
                        idUser,
                        out List<DueDateTypeForSearch> values))
                    {
                        values.Add(item.Key);
                    }
                }
            }

            if (Model.CompanyUsers.Any())
            {
                // Selecting the first user runs the setter, so the checkboxes show that user's
                // types as soon as the dialog appears.
                SelectedCompanyUser = Model.CompanyUsers.First();
            }
        }

        #endregion

        #region Interface Methods

        public async void Show()
        {
            // IdProvider is reset before the model is rebuilt.
            IdProvider.Reset();
            await LoadModelDataAsync();
            // Visibility is set only after loading finishes, so the dialog never renders the old
            // or empty model.
            IsVisible = true;
            StateHasChanged();
        }

        #endregion
    }
}
