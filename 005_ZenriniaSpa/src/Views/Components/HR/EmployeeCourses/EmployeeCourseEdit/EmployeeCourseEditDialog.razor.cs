/*
 * Edits an employee course and its sessions in a modal dialog. Show clears the focus flag and the
 * id provider, loads the model (plus the source course and renewals when there is one) under a
 * loading indicator, stores the per-show callback and then makes the dialog visible. After that
 * render, the minutes input gets focus once. Confirm validates, resets negative session ids, saves
 * through the shared state and closes; Cancel asks first when the form is modified. Closing hides
 * the dialog, then tells both the Closed parameter and the stored callback, passing the model's
 * course.
 */
#region Usings

using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Views.Components.Dialogs;

#endregion

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseEdit
{
    public partial class EmployeeCourseEditDialog
    {
        #region Private properties

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private CoursesSharedStateService CoursesSharedState { get; set; }

        [Inject]
        private EmployeeCoursesSharedStateService EmployeeCourseState { get; set; }

        [Inject]
        private IEmployeeCourseRpc EmployeeCourseRpc { get; set; }
        #endregion

        #region Component parameters

        [Parameter]
        public Action<DialogClosedResult, EmployeeCourse2> Closed { get; set; }

        #endregion

        #region Private fields

        /// <summary>
        /// Starts empty and is replaced as a whole by LoadModelDataAsync on each Show.
        /// </summary>
        private EmployeeCourseEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Replaced on every Show and invoked after Closed, not instead of it.
        /// </summary>
        private Action<DialogClosedResult, EmployeeCourse2> _closedCallback;
        
        // Component rendering

        private bool IsVisible { get; set; }

        private Bases.Validation.AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Cleared in Show, so focus is set once per opening rather than on every render.
        /// </summary>
        private bool _defaultFocusSet;

        #endregion

        #region Component rendering

        private Components.Application.Dialogs.AttachmentsManagementDialog AttachmentsManagementDialog { get; set; }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // OnAfterRender runs after every render; the flag limits the focus call to the first
            // render after Show cleared it, so later renders leave focus where the user put it.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;

                // Focus on the first control
                CommonsJs.FocusInputFromBlazor('#' + this.IdProvider.GetId("minutes"), true);
            }
        }

        #endregion
        
        #region Dialog commands

        /// <summary>
        /// Validation runs before any save, so an invalid form never reaches the shared state.
        /// </summary>
        private async void ConfirmDialog()
        {
            // First, be sure form has no errors
            if (!this.Validator.Context.Validate())
            {
                // If any errors, exit
                return;
            }
            
            // Save data

            var saveError = await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                    {
                        // Set new detail IDs to 0
                        foreach (var employeeCourseSession in this.Model.Sessions)
                        {
                            // For example, sessions with ids -1, -2 and 15 are sent as 0, 0 and
                            // 15.
                            if (employeeCourseSession.Id < 0)
                            {
                                employeeCourseSession.Id = 0;
                            }
                        }

                        await this.EmployeeCourseState.SaveEntityAsync(this.Model.EmployeeCourse, this.Model.Sessions);
                    });

            // A non-null result means the wrapper caught a failure; the dialog then stays open
            // with the user's edits intact.
            if (saveError != null)
            {
                return;
            }

            this.CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // An unmodified form closes at once; a modified one closes only through the
            // confirmation's callback.
            if (this.Validator.Context.IsModified())
            {
                this.AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                    () => this.CloseAndNotify(DialogClosedResult.Cancel));
            }
            else
            {
                this.CloseAndNotify(DialogClosedResult.Cancel);
            }
        }

        private async void HandleAttachmentsButtonClicked()
        {
            // Builds a label such as the localized course word followed by the quoted course name,
            // shown by the attachments dialog.
            var courseDescriptiveInfo = $"{DataStrings.EmployeeCourse} '{this.Model.EmployeeCourse.Name}'";

            // The course id is passed as a string, together with the current domain, company and
            // companies group from the app context.
            await this.AttachmentsManagementDialog.ShowAsync(this.AppCommons.AppContext.IdDomain,
                this.AppCommons.AppContext.IdCompany, 
                this.AppCommons.AppContext.IdCompaniesGroup,
                this.Model.EmployeeCourse.Id.ToString(), 
                AttachmentTargetType.EmployeeCourse, 
                courseDescriptiveInfo,
                false,
                null, 
                false);
        }

        #endregion
        
        #region Event handlers
        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hiding first means listeners run after the dialog has been marked invisible.
            Hide();

            // Raise closed event

            Closed?.Invoke(result,
                this.Model.EmployeeCourse);
            
            // Run close callback

            _closedCallback?.Invoke(result,
                this.Model.EmployeeCourse);
        }
        #endregion

        #region Local methods

        private void Hide()
        {
            // StateHasChanged is called explicitly because Hide is reached from async callbacks
            // and confirmation callbacks, not only from markup events.
            IsVisible = false;
            StateHasChanged();
        }
        #endregion

        #region Data management methods

        private async Task LoadModelDataAsync(EmployeeCourse2 employeeCourse,
            IEnumerable<EmployeeCourseSession2> employeeCourseSessions)
        {
            // With no source course bound, this stays null and renewals stay empty when the model
            // is built.
            Course2 sourceCourse = null;

            var renewals = Enumerable.Empty<EmployeeCourseRenewal2>();

            if (employeeCourse.IdSourceCourse.HasValue)
            {
                // Load source course only of the employee course is bound to a course.

                sourceCourse =
                    await this.CoursesSharedState.GetEntityAsync(employeeCourse.IdSourceCourse.Value, false);

                // Renewals are fetched only in TrainingTime mode; every other mode keeps the empty
                // sequence.
                if (sourceCourse.RenewalMode == CourseRenewalMode.TrainingTime)
                {
                    // If the course is configured with auto-renewal mode, load employee renewals

                    renewals = await this.EmployeeCourseRpc.GetEmployeeCourseRenewalsAsync(employeeCourse.Id);
                }
            }

            // Load model

            this.Model = new EmployeeCourseEditDialogModel(employeeCourse, employeeCourseSessions, renewals, sourceCourse);
        }
        #endregion

        #region Component API

        public async void Show(EmployeeCourse2 employeeCourse,
            IEnumerable<EmployeeCourseSession2> employeeCourseSessions,
            Action<DialogClosedResult, EmployeeCourse2> closedCallback = null)
        {
            // Reset ids provider

            _defaultFocusSet = false;
            // Reset before loading so the ids rendered for the new model, including the minutes
            // input, come from a fresh provider.
            IdProvider.Reset();

            // Load data

            await this.AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.LoadingData,
                async () =>
                    {
                        await LoadModelDataAsync(employeeCourse, employeeCourseSessions);
                    }
            );

            // Stored only after loading has finished, replacing any callback from an earlier Show.
            _closedCallback = closedCallback;

            // The dialog becomes visible only here, after the loading call has returned.
            IsVisible = true;
            StateHasChanged();
        }

        #endregion
    }
}
