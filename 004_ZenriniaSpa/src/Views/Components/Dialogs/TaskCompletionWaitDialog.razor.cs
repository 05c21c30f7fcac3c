using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.Data;
using Zenrinia.Spa.Rpc.Application.Tasks;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Dialogs
{
	/// <summary>
	/// Dialog for waiting the completion of a long running task.
	/// </summary>
	public sealed class TaskCompletionWaitDialog : ComponentBase, IDisposable
    {
        /// <summary>
        /// Callback used for returning the success of the operation.
        /// </summary>
        private Action<bool> _confirmationCallback;

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private ITaskRpc TaskRpc { get; set; }

        /// <summary>
        /// Visibility of the dialog.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Internal state of the dialog.
        /// </summary>
        private enum ProcessingState
        {
            /// <summary>
            /// Start state, actual start of the process.
            /// </summary>
            Waiting,
            /// <summary>
            /// Processing actually started on remote server.
            /// </summary>
            Processing,
            /// <summary>
            /// Successful finish of the process.
            /// </summary>
            Success,
            /// <summary>
            /// Error finishing the process.
            /// </summary>
            Error,
            /// <summary>
            /// Used for having a notification step after canceling the wait.
            /// </summary>
            CancelledWaiting
        }

        /// <summary>
        /// Get the state description.
        /// </summary>
        private string StateDescription
        {
            get
            {
                switch (DialogState)
                {
                    case ProcessingState.Waiting:
                        return $"Elaborazione in attesa...";
                    case ProcessingState.Processing:
                        return $"Elaborazione in corso...";
                    case ProcessingState.Success:
                        return "Completata";
                    case ProcessingState.Error:
                        return "Errore";
                    case ProcessingState.CancelledWaiting:
                        return "";
                    default:
                        return string.Empty;
                }
            }
        }
        /// <summary>
        /// State of the wait dialog.
        /// Note: do NOT call StateHasChanged or other directly.
        /// </summary>
        private ProcessingState DialogState { get; set; }

        /// <summary>
        /// Current elapsed time.
        /// </summary>
        private TimeSpan ElapsedTime => UtilDateTime.Now - _waitStarted;

        /// <summary>
        /// Elapsed threshold after which to check for remote completion.
        /// </summary>
        private const int RemoteCheckIntervalSeconds = 6;
        // Moment of the last remote check.
        private DateTime _lastRemoteCheckTime = UtilDateTime.ZeroDateTime;
        // Moment waiting started.
        private DateTime _waitStarted = UtilDateTime.Now;

        // Id of the task.
        private long _idTask;
        // Timer: ticks while the dialog is shown (Show starts it, a final state stops it).
        private readonly TimerHelper _timer = new TimerHelper(TimeSpan.FromMilliseconds(250), repeat: true, startTimerImmediately: false);
        // Description of the currently running task.
        private string TaskDescription { get; set; } = string.Empty;

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // The handler is attached once per component and detached in Dispose.
            _timer.Elapsed += HandleTimerElapsed;
        }

        /// <summary>
        /// The clock text is computed at render time from the current time, so the StateHasChanged
        /// at the end is what makes the displayed elapsed time advance.
        /// </summary>
        private async void HandleTimerElapsed()
        {
            UpdateClock();
            await CheckTaskStateAsync();
            StateHasChanged();
        }

        private void HandleCancelButtonClicked()
        {
            // The timer stops before the state changes, so a later tick cannot overwrite
            // CancelledWaiting with a state read from the server.
            _timer.Stop();
            DialogState = ProcessingState.CancelledWaiting;
            ProcessStateUpdate();
        }

        private void UpdateClock()
        {
        }

        /// <summary>
        /// Check task state with the remote server.
        /// </summary>
        private async Task CheckTaskStateAsync()
        {
            // Check the remote task state only once the interval has elapsed.
            if ((UtilDateTime.Now - _lastRemoteCheckTime).TotalSeconds < RemoteCheckIntervalSeconds)
            {
                return;
            }
            // Example: after a check at time t, a tick at t+5 s returns early and a tick at t+6 s
            // queries the server.
            TaskStateDto taskState = await TaskRpc.GetTaskStateAsync(_idTask);
            // The timestamp is taken after the await, so the interval counts from when the answer
            // arrived, not from when the request was sent.
            _lastRemoteCheckTime = UtilDateTime.Now;
            TaskDescription = taskState.Description;
            // Server states not listed here leave DialogState unchanged.
            switch (taskState.State)
            {
                case TaskState2.Pending:
                    DialogState = ProcessingState.Waiting;
                    break;
                case TaskState2.Processing:
                    DialogState = ProcessingState.Processing;
                    break;
                case TaskState2.Stopped:
                    DialogState = ProcessingState.Error;
                    break;
                case TaskState2.Completed:
                    DialogState = ProcessingState.Success;
                    break;
            }
            // This runs on every query. For Waiting and Processing it does nothing.
            ProcessStateUpdate();
        }

        /// <summary>
        /// Process state update to provide output or change the Dialog status if required.
        /// </summary>
        private void ProcessStateUpdate()
        {
            // Terminal states stop the timer before showing the message, so no further tick
            // queries the server or shows a second message. Closing and the callback happen only
            // when the user dismisses the message.
            if (DialogState == ProcessingState.Success)
            {
                _timer.Stop();
                AppCommons.GlobalDialogsState.ShowInfo("Elaborazione completata.", string.Empty, () => { CloseAndNotify(true); });
                return;
            }
            if (DialogState == ProcessingState.Error)
            {
                _timer.Stop();
                AppCommons.GlobalDialogsState.ShowError("Errore durante l'elaborazione.", string.Empty, () => { CloseAndNotify(false); });
                return;
            }
            if (DialogState == ProcessingState.CancelledWaiting)
            {
                _timer.Stop();
                AppCommons.GlobalDialogsState.ShowInfo(
                    "Attesa completamento elaborazione interrotta.\r\nSarà possibile verificare lo stato dell'elaborazione dalla coda elaborazioni.", string.Empty, () => { CloseAndNotify(false); });
            }
        }

        /// <summary>
        /// Close dialog and notify the caller of the closing state.
        /// </summary>
        private void CloseAndNotify(bool result)
        {
            Hide();
            _confirmationCallback?.Invoke(result);
            // The callback is cleared after use, so it runs at most once per Show. A repeated
            // close finds it null.
            _confirmationCallback = null;
            _idTask = 0;
        }

        /// <summary>
        /// Hide the dialog without notifying the caller.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "BL0005:Component parameter should not be set outside of its component.")]
        public async void Show(long idTask, Action<bool> callback)
        {
            _idTask = idTask;
            _confirmationCallback = callback;
            // Force an immediate result.
            _lastRemoteCheckTime = UtilDateTime.ZeroDateTime;
            _waitStarted = UtilDateTime.Now;
            // State is reset to Waiting so that a state left over from a previous showing does not
            // persist when the first query returns an unmapped server state.
            DialogState = ProcessingState.Waiting;
            // The first query is awaited before the timer restarts and before the dialog becomes
            // visible, so the dialog opens already showing the server's description and state.
            // A first query that ends the wait has shown its message: the dialog stays hidden.
            await CheckTaskStateAsync();
            if (DialogState == ProcessingState.Success || DialogState == ProcessingState.Error)
            {
                return;
            }
            _timer.StartOrReset();
            IsVisible = true;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
            {
                return;
            }
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "task-completion-wait-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(5, AppStrings.TaskCompletionWaitDialog_Title);
            }));
            builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// Content of the dialog: task description, state, clock and cancel button.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "task-completion-wait-dialog__container");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "task-completion-wait-dialog__task-description");
            builder.AddContent(11, TaskDescription);
            builder.CloseElement();
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "task-completion-wait-dialog__state-description");
            builder.AddContent(15, StateDescription);
            builder.CloseElement();
            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "task-completion-wait-dialog__clock");
            // "hh" is only the hours component, so days are dropped. Example: 1 day 2 h 3 min 4 s
            // shows as 02:03:04.
            builder.AddContent(19, ElapsedTime.ToString(@"hh\:mm\:ss"));
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenComponent<DefaultWindowButtons>(21);
            builder.AddAttribute(22, "OnClickCancel", EventCallback.Factory.Create(this, HandleCancelButtonClicked));
            builder.AddAttribute(23, "CancelLabel", AppStrings.Commons_Cancel);
            // Only Cancel is offered. Completion is reported through the message shown by
            // ProcessStateUpdate.
            builder.AddAttribute(24, "OkButtonVisible", false);
            builder.CloseComponent();
        }

        #region IDisposable

        private bool _disposed;

        public void Dispose()
        {
            // Repeated Dispose calls do nothing. The handler is detached before the timer is
            // disposed.
            if (_disposed)
            {
                return;
            }
            _timer.Elapsed -= HandleTimerElapsed;
            _timer.Dispose();
            _disposed = true;
        }

        #endregion
    }
}
