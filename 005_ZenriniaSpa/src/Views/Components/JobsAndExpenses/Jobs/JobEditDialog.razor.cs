/*
 * Blazor dialog component for editing a job together with its sub-jobs. Show keeps a shallow copy
 * of the incoming job, loads the customer, employee, job type and job area choice lists, loads the
 * existing sub-jobs, builds a fresh model and makes the dialog visible. ConfirmDialog validates
 * the form and, when the job is being closed in this edit, asks for confirmation before saving.
 * Saving writes the parent job first, then reconciles its sub-jobs against the store, then hides
 * the dialog and passes the result and job to the callback. CancelDialog asks before discarding
 * only when the validation context reports modifications.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.JobsAndExpenses;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs
{
    public partial class JobEditDialog : ComponentBase
    {
        /// <summary>
        /// Set by each Show call and invoked by CloseAndNotify with the result and the edited job.
        /// </summary>
        private Action<DialogClosedResult, Job2>? _closedCallback;
        /// <summary>
        /// Reset by Show so that the render after each opening focuses the code input exactly once.
        /// </summary>
        private bool _defaultFocusSet;
        /// <summary>
        /// Snapshot of the job as it was passed to Show, used to detect an open-to-closed change;
        /// cleared when the dialog closes.
        /// </summary>
        private Job2? _jobOriginalData;

        [Inject]
        private IAppCommonsService AppCommons { get; set; } = default!;
        [Inject]
        private IdProviderService IdProvider { get; set; } = default!;
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; } = default!;

        [Inject]
        private JobsSharedStateService JobsState { get; set; } = default!;

        [Inject]
        private CustomersSharedStateService CustomersState { get; set; } = default!;

        [Inject]
        private EmployeesSharedStateService EmployeesState { get; set; } = default!;

        [Inject]
        private JobTypesSharedStateService JobTypesState { get; set; } = default!;

        [Inject]
        private JobAreasSharedStateService JobAreasState { get; set; } = default!;

        /// <summary>
        /// Replaced with a new instance on every Show, so edits from a previous opening never carry
        /// over.
        /// </summary>
        private JobEditDialogModel Model { get; set; } = new JobEditDialogModel();

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; } = default!;

        private AttachmentsManagementDialog AttachmentsManagementDialog { get; set; } = default!;

        #region Override
        /// <summary>
        /// The element id is built from IdProvider, which Show resets, so the "code" id matches the
        /// one the freshly rendered form uses.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("code"), true);
            }
        }
        #endregion

        #region Events
        private async void HandleAttachmentsButtonClicked()
        {
            // Attachments are linked to the job's stored id, so a job that has not been saved yet
            // cannot have any.
            if (Model.IsNewEntity)
                return;

            string title = AppStrings.Commons_Job + " '" + Model.Job.GetJobLabel() + "'";
            await AttachmentsManagementDialog.ShowAsync(AppCommons.AppContext.IdDomain, AppCommons.AppContext.IdCompany, AppCommons.AppContext.IdCompaniesGroup,
                                                        Model.Job.Id.ToString(), AttachmentTargetType.Job, title, false, null, false);
        }

        private async void ConfirmDialog()
        {
            if (!await Validator.ValidateAsync())
                return;

            FieldIdentifier closedFi = Validator.Context.Field(nameof(Model.Job.Closed));
            Validator.Context.IsModified(closedFi);
            Validator.Context.IsModified(() => Model.Job.Closed);
            // Prompts only on a transition: original Closed false and edited Closed true asks
            // first, while saving an already closed job goes straight through.
            if (Model.Job.Closed && _jobOriginalData!.Closed == false)
            {
                AppCommons.GlobalDialogsState.ShowConfirm(MainStrings.JobEditDialog_ConfirmClosingMessage, () =>
                {
                    PerformSaveAndCloseAsync();
                });
                return;
            }

            PerformSaveAndCloseAsync();
        }

        private async void PerformSaveAndCloseAsync()
        {
            // The wrapper returns the caught exception or null; on failure the dialog stays open
            // so the user keeps the edits.
            Exception? errorHandleResult = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
            {
                await SaveJobAndSubJobsChangesAsync();
            });

            if (errorHandleResult != null)
                return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // With nothing modified there is nothing to lose, so the dialog closes without a
            // prompt.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Ask for Confirmation
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }

        /// <summary>
        /// The parent must be saved first because new sub-jobs need its stored id as IdParent.
        /// </summary>
        private async Task SaveJobAndSubJobsChangesAsync()
        {
            Job2 job = await JobsState.SaveEntityAsync(Model.Job);

            // Guardar los cambios en los SubJobs
            Model.Job.Id = job.Id; // hacemos esta asignacion UI ya que no es mostrable en el formulario
            // Stored children of this job that no longer appear in the model grid were removed by
            // the user and are deleted here.
            Job2[]? oldSubJobs = (await JobsState.GetEntitiesAsync()).Where(o => o.IdParent == job.Id).ToArray();
            foreach (Job2 subJob in oldSubJobs)
            {
                if (!Model.SubJobs.Any(o => o.Id == subJob.Id))
                    await JobsState.DeleteEntityAsync(subJob.Id);
            }
            foreach (Job2 subJob in Model.SubJobs)
            {
                // Negative ids mark rows added in the grid; for example -1 becomes 0 so the store
                // treats it as a new record, and it is attached to the parent.
                if (subJob.Id < 0)
                {
                    subJob.Id = 0; // para que se considere una alta
                    subJob.IdParent = job.Id;
                }
                Job2 savedSubJob = await JobsState.SaveEntityAsync(subJob);
                // Copies the stored values, including the new id, back into the model row so a
                // second save updates instead of inserting again.
                UtilReflection.ShallowCopy(savedSubJob, subJob, false);
            }
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Cleared so ConfirmDialog cannot compare against a job from an earlier opening.
            _jobOriginalData = null;

            Hide();

            // Notifica result y el Job
            _closedCallback?.Invoke(result, Model.Job);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Declared async void, so callers cannot await loading; the dialog appears only after all
        /// lists are fetched.
        /// </summary>
        public async void Show(Job2 job, Action<DialogClosedResult, Job2>? closedCallback = null)
        {
            _defaultFocusSet = false;
            _jobOriginalData = UtilReflection.ShallowCopy(job, false);
            IdProvider.Reset();

            IReadOnlyList<Customer2> customersList = await CustomersState.GetEntitiesAsync();
            // Closed customers are hidden, except the ones this job already references, so the
            // current selection still has a label.
            IEnumerable<Customer2> customersListFiltered = customersList.Where(o => // añadimos a la lista el cliente puntual si esta cerrado
                                                                                    o.Closed == false ||
                                                                                    o.Id == job.IdCustomer ||
                                                                                    o.Id == job.IdSecondaryCustomer);
            IEnumerable<LongValueLabel> customers = customersListFiltered.ToValueLabels();

            IReadOnlyList<Employee2> employeesList = await EmployeesState.GetEntitiesAsync();
            // Likewise keeps an inactive employee when they are the job's responsible person.
            IEnumerable<Employee2> employeesListFiltered = employeesList.Where(o => // añadimos a la lista el empleado puntual si esta de baja
                                                                                     o.IsCurrentlyActiveInDate(UtilDateTime.Today) ||
                                                                                     o.Id == job.IdJobResponsible);
            IEnumerable<LongValueLabel> employees = employeesListFiltered.ToValueLabels(false);

            IReadOnlyList<JobType2> jobTypesList = await JobTypesState.GetEntitiesAsync();
            IEnumerable<LongValueLabel> jobTypes = jobTypesList.ToValueLabels();

            IReadOnlyList<JobArea2> jobAreasList = await JobAreasState.GetEntitiesAsync();
            IEnumerable<LongValueLabel> jobAreas = jobAreasList.ToValueLabels();

            IEnumerable<Job2> subJobs = Enumerable.Empty<Job2>();
            // A job with Id 0 or less is not stored yet and cannot have children; stored ones are
            // listed in Code order.
            if (job.Id > 0)
            {
                subJobs = (await JobsState.GetEntitiesAsync()).Where(o => o.IdParent == job.Id).OrderBy(o => o.Code);
            }

            // Registramos el modelo que rellenará la grid de subjobs dentro del dialogo
            Model = new JobEditDialogModel(job, customers, employees, jobTypes, jobAreas, subJobs);

            _closedCallback = closedCallback;

            IsVisible = true;
            // Visibility changes outside the component's own event handling, so a re-render is
            // requested explicitly.
            StateHasChanged();
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }
        #endregion
    }
}
