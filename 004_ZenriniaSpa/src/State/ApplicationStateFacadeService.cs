/*
 * Gives components one place to run work under a spinner with error handling and to raise toast
 * notifications, passing each request on to the spinner and toast state services. RunAndCatch runs
 * a synchronous action, logs any failure and shows a generic failure toast. RunWaitAndCatchAsync
 * shows the spinner and lets the caller re-render, awaits the work, turns errors into toasts, then
 * hides the spinner and re-renders again. Both return the caught exception instead of rethrowing,
 * so callers test for null to learn whether the work succeeded. The ShowToast helpers pick a
 * resource string and message type, and every one of them ends in the toast state service.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia;
using Gallerio.Zenrinia.Util.Errors;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.State
{
    public class ApplicationStateFacadeService
    {
        private readonly ILogger<ApplicationStateFacadeService> _logger;
        private readonly SpinnerStateService _spinnerStateService;
        private readonly ToastStateService _toastStateService;

        public ApplicationStateFacadeService(
            ILogger<ApplicationStateFacadeService> logger,
            SpinnerStateService spinnerStateService,
            ToastStateService toastStateService)
        {
            _logger = logger;
            _spinnerStateService = spinnerStateService;
            _toastStateService = toastStateService;
        }

        #region Public methods

        /// <summary>
        /// Returns null on success, otherwise the caught exception; the exception is never
        /// rethrown, so the log entry and the toast are the only other trace of it.
        /// </summary>
        public Exception? RunAndCatch(Action action)
        {
            Exception? result = null;
            try
            {
                action();
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "RunAndCatch catched an error.");
                result = ex;
                ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            }
            return result;
        }

        public async Task<Exception?> RunWaitAndCatchAsync(RequestedOperationType operationType, Func<Task> action, Action? stateHasChanged = null)
        {
            Exception? result = null;

            ShowSpinner();
            // Invoked right after ShowSpinner so the calling component can re-render and display
            // the spinner before the awaited work begins.
            stateHasChanged?.Invoke();
            try
            {
                await action();
            }
            catch (UserException nex)
            {
                // User exceptions are shown with their own text built from the error resources and
                // are not logged; this clause has to stay ahead of the general Exception clause.
                result = nex;
                string ltext = nex.CreateErrorMessage(ErrorStrings.ResourceManager);
                ShowToast(ltext, ToastMessageType.Error);
            }
            catch (Exception ex)
            {
                result = ex;
                _logger.LogError(ex, "Error running requested function.");
                // For example, a failure with operationType LoadingData shows Error_LoadDataError,
                // and any other operation type shows Error_OperationFailed.
                string loadErrorText = operationType == RequestedOperationType.LoadingData
                    ? AppStrings.Error_LoadDataError
                    : AppStrings.Error_OperationFailed;
                ShowToast(loadErrorText, ToastMessageType.Error);
            }

            // Both catch clauses swallow the exception, so the spinner is hidden and the caller
            // re-rendered after success and after a handled failure alike.
            HideSpinner();
            stateHasChanged?.Invoke();

            return result;
        }

        public void ShowSpinner()
        {
            _spinnerStateService.Show();
        }

        public void HideSpinner()
        {
            _spinnerStateService.Hide();
        }

        /// <summary>
        /// This overload always sends an empty title; use the overload that takes messageTitle when
        /// a title is needed.
        /// </summary>
        public void ShowToast(string messageText, ToastMessageType messageType)
        {
            _toastStateService.ShowToast(string.Empty, messageText, messageType);
        }

        public void ShowToastSuccess(string messageText)
        {
            ShowToast(messageText, ToastMessageType.Success);
        }

        public void ShowToastInfo(string messageText)
        {
            ShowToast(messageText, ToastMessageType.Information);
        }

        public void ShowToastWarning(string messageText)
        {
            ShowToast(messageText, ToastMessageType.Warning);
        }

        public void ShowToastError(string messageText)
        {
            ShowToast(messageText, ToastMessageType.Error);
        }

        public void ShowToastError(Exception ex)
        {
            // For a UserException the UserMessageId is looked up in the error resources, and the
            // id itself is shown when no resource matches; any other exception shows the generic
            // OperationError text, so exception details never reach the toast.
            string messageText = ex is UserException uex
                ? ErrorStrings.ResourceManager.GetString(uex.UserMessageId) ?? uex.UserMessageId
                : ErrorStrings.OperationError;
            ShowToastError(messageText);
        }

        public void ShowToastDataSaved()
        {
            ShowToast(AppStrings.Message_DataSaved, ToastMessageType.Success);
        }

        public void ShowToastDataUpdated()
        {
            ShowToast(AppStrings.Message_DataUpdated, ToastMessageType.Success);
        }

        public void ShowToastValidationFailed()
        {
            ShowToast(AppStrings.Message_ValidationFailed, ToastMessageType.Warning);
        }

        public void ShowToastOperationComplete()
        {
            ShowToast(AppStrings.Message_OperationComplete, ToastMessageType.Success);
        }

        public void ShowToastOperationFailed()
        {
            ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
        }

        public void ShowToastLoadDataError()
        {
            ShowToast(AppStrings.Error_LoadDataError, ToastMessageType.Error);
        }

        public void ShowToast(string messageTitle, string messageText, ToastMessageType messageType)
        {
            _toastStateService.ShowToast(messageTitle, messageText, messageType);
        }

        public void ShowToastPrintingSentToQueue()
        {
            ShowToastSuccess(AppStrings.Alert_PrintingProcessAddedToProcessingQueue);
        }

        public void ShowToastComputationSentToQueue()
        {
            ShowToastSuccess(AppStrings.Alert_ComputationProcessAddedToProcessingQueue);
        }

        /// <summary>
        /// Show a toast to indicate that several documents were sent to the printing service.
        /// </summary>
        public void ShowToastPrintSentToQueue()
        {
            ShowToastSuccess(AppStrings.Alert_PrintingProcessAddedToProcessingQueue);
        }

        #endregion
    }
}
