/*
 * Shows the current user's queued tasks in a grid and lets the user delete tasks or download a
 * task's output. On init, LoadTasksAsync asks ITaskRpc for the tasks of the company and user held
 * in AppContext, then rebuilds DataItems as TaskDataView rows and notifies the view. DeleteItems
 * asks for confirmation, listing each selected task, and on confirmation starts PerformDeleteItems
 * without awaiting it. ProcessDownloadTaskOutput builds a download URL against the gRPC server
 * root path and passes it to the URL service.
 */
using System.Collections.ObjectModel;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Application.Tasks;
using Zenrinia.Spa.Services.Application;
using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Spa.State;

namespace Zenrinia.Spa.ViewModels.Application.TasksQueueComponent
{
    public class TasksQueueComponentViewModel : BaseViewModel {

        private readonly IAppCommonsService _commons;
        private readonly ITaskRpc _taskRpc;
        private readonly IUrlService _urlService;
        
        public ObservableCollection<TaskDataView> DataItems { get; set; } = new ObservableCollection<TaskDataView>();

        /// <summary>
        /// Constructor.
        /// </summary>
        public TasksQueueComponentViewModel(
            IAppCommonsService commons,
            ITaskRpc taskRpc,
            IUrlService urlService
        ) {
            _commons = commons;
            _taskRpc = taskRpc;
            _urlService = urlService;
        }

        // Work functions

        protected override async Task OnInitAsync() {
            await InitAndLoadDataAsync();
        }

        /// <summary>
        /// Deletes the tasks one at a time inside RunWaitAndCatchAsync. If that call returns
        /// non-null, the whole list is reloaded from the server. Otherwise each id is removed from
        /// DataItems locally, and Single throws when an id matches no row or more than one row.
        /// </summary>
        private async void PerformDeleteItems(IEnumerable<long> idItemsToDelete) {
            var ok = await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
                foreach (var id in idItemsToDelete) {
                    await _taskRpc.DeleteAsync(id);
                }
            });
            if (ok != null) {
                await LoadTasksAsync();
            }
            else {
                foreach (var id in idItemsToDelete) {
                    var rowToRemove = DataItems.Where(o => o.Id == id).Single();
                    DataItems.Remove(rowToRemove);
                }
                await NotifyDataChangedAsync();
            }
        }
        private async Task InitAndLoadDataAsync() {
            await LoadTasksAsync();
        }
        #region Loading data

        /// <summary>
        /// Replaces every row instead of merging, so the grid always mirrors the last server
        /// response.
        /// </summary>
        private void LoadGridRows(IEnumerable<TaskUserInfo> tasks) {
            var rows = tasks.Select(o => new TaskDataView(o)).ToArray();
            DataItems.Clear();
            DataItems.AddRange(rows);
            NotifyDataChangedAsync(); // Fire-and-forget notification
        }
        #endregion
        #region Process task output

        /// <summary>
        /// Runs under the Processing wait state. A null or empty URL ends the operation without
        /// starting a download.
        /// </summary>
        public async void ProcessDownloadTaskOutput(string taskTicketId) {
            await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => {
                var grpcServerUrl = _urlService.GetGrpcServerWebAppRootPath();
                var pdfUrl = await _taskRpc.GetTaskOutputDownloadUrlAsync(taskTicketId, grpcServerUrl);
                if (string.IsNullOrEmpty(pdfUrl)) {
                    return;
                }
                if (pdfUrl.EndsWith(".pdf", StringComparison.InvariantCultureIgnoreCase) || pdfUrl.EndsWith(".xlsx", StringComparison.InvariantCultureIgnoreCase)) {
                    _urlService.DownloadFromUrl(pdfUrl);
                }
                else {
                    _urlService.DownloadFromUrl(pdfUrl);
                }
            });
        }
        #endregion
        #region Delete tasks

        public void DeleteItems(IEnumerable<long> idItemsToDelete) {

            // Builds the confirmation labels ordered by creation time, each as "Description [date
            // with time]". Ids with no matching row get no label but are still passed on for
            // deletion.
            var itemsToDelete = DataItems.Where(o => idItemsToDelete.Contains(o.Id)).OrderBy(o => o.CreationTime).Select(o => o.Description + " [" + UtilFormat.DateWithTime(o.CreationTime) + "]");

            _commons.GlobalDialogsState.ShowConfirmDelete(itemsToDelete, result => {
                if (result) {
                    PerformDeleteItems(idItemsToDelete); // Nowait
                }
            });
        }
        #endregion
        #region Reloading data

        /// <summary>
        /// Public so the view can refresh the queue. Rows are always rebuilt from the server result
        /// for the company and user in AppContext.
        /// </summary>
        public async Task LoadTasksAsync() {
            var tasks = await _taskRpc.GetCompanyUserTasks(_commons.AppContext.IdCompany, _commons.AppContext.IdUser);
            LoadGridRows(tasks);
        }
        #endregion
    }
}
