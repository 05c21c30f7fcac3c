/*
 * Implements a modal Blazor window, built by hand in BuildRenderTree, for creating or viewing a
 * request that cancels an existing employee request. Either ShowAsync overload loads the request
 * to cancel over RPC, wraps it with the company in a CancellationRequestModel and calls Show,
 * which stores the target employee, read-only flag and acting responsible and then renders.
 * Nothing is rendered while IsVisible is false, so the validator reference is only captured once
 * the window is shown. Confirming validates, builds the request with CreateEmployeeRequestToSave,
 * saves it and reports Ok to the caller's callback; cancelling only reports Cancel and hides.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.CancellationRequest
{
    public sealed class CancellationRequestDialog : ComponentBase
    {
        /// <summary>
        /// Caller-supplied notification, replaced on every ShowAsync call and invoked with Ok after
        /// a successful save or with Cancel on dismissal; it may be null.
        /// </summary>
        private Action<DialogClosedEventArgs> _callback;
        /// <summary>
        /// Employee the new cancellation request is written for; it is only read when building a
        /// request without a SourceRequest.
        /// </summary>
        private long _idTargetEmployee;
        private bool _showReadOnly;
        /// <summary>
        /// Forwarded unchanged to SaveEmployeeRequestAsync; the viewing overload of ShowAsync
        /// always sets it to null.
        /// </summary>
        private long? _operatingAsIdEmployeeResponsible;

        [Inject]
        private ILogger<CancellationRequestDialog> Logger { get; set; }
        [Inject]
        private IdProviderService IdProvider { get; set; }
        [Inject]
        private IAppCommonsService AppCommons { get; set; }
        [Inject]
        private IEmployeeRequestRpc EmployeeRequestRpc { get; set; }
        [Inject]
        private CompaniesSharedStateService CompaniesState { get; set; }

        /// <summary>
        /// Callback necessaria per poter aprire la richiesta originaria che contiene il dettaglio degli orari da annullare.<br/>
        /// </summary>
        [Parameter]
        public EventCallback<EmployeeRequest2> OpenOriginalRequestCallback { get; set; }


        private bool IsVisible { get; set; }
        /// <summary>
        /// True only when the caller did not force read-only, a model exists and it reports
        /// IsReadOnly false. A new request has no SourceRequest, so IsReadOnly is false and CanEdit
        /// is true unless readOnly was passed; a null Model gives null == false, so CanEdit is
        /// false.
        /// </summary>
        private bool CanEdit => !_showReadOnly && Model?.IsReadOnly == false;

        private CancellationRequestModel Model { get; set; }
        /// <summary>
        /// Set by the component reference capture in BuildRequestForm, so it stays null until the
        /// form has rendered at least once.
        /// </summary>
        private AsFluentValidator Validator { get; set; }


        /// <summary>
        /// Esegue la validazione dei campi contenuti nella finestra,<br/>
        /// salva e chiude la finestra solo se la validazione ha esito positivo.
        /// </summary>
        private async void ConfirmDialog()
        {
            // A validation failure leaves the window open with its messages and skips saving.
            if (!Validator.Context.Validate())
                return;

            // On a save error the window stays open and the callback is not invoked, so the user
            // can confirm again.
            try
            {
                await SaveRequestAsync();

                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_Requests_EmployeeRequestSaved, ToastMessageType.Success);
                _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok));
                Hide();
            }
            catch (Exception x)
            {
                Logger.LogError(x, "Save request failed");
                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            }
        }


        /// <summary>
        /// La finestra viene nascosta.
        /// </summary>
        private void CancelDialog()
        {
            Validator.Context.IsModified();
            // Cancel is reported whether or not the form was edited, and nothing is saved.
            _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel));
            Hide();
        }


        /// <summary>
        /// Only flips visibility and re-renders; Model and the stored fields are kept until the
        /// next Show overwrites them.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }


        /// <summary>
        /// Hands the loaded request to cancel, not the cancellation request itself, to the parent's
        /// callback.
        /// </summary>
        private Task OpenOriginalRequestButtonClicked() => OpenOriginalRequestCallback.InvokeAsync(Model.RequestToCancel);


        /// <summary>
        /// Crea una sola istanza <see cref="EmployeeRequest2"/> con le sole proprietà necessarie alla conservazione e
        /// alla generazione delle richieste necessarie all'azienda.
        /// </summary>
        public EmployeeRequest2 CreateEmployeeRequestToSave()
        {
            EmployeeRequest2 employeeRequestToSave;

            // Without a SourceRequest a new Cancellation request is built from the request to
            // cancel; DateTime1 and DateTime2 keep only the date part, so a DateTime1 at 14:30 on
            // a given day becomes midnight of that day.
            if (Model.SourceRequest == null)
            {
                employeeRequestToSave = new EmployeeRequest2
                {
                    IdEmployee = _idTargetEmployee,
                    IdEmployeeRequestToCancel = Model.RequestToCancel.Id,
                    DateTime1 = Model.RequestToCancel.DateTime1.Date,
                    DateTime2 = Model.RequestToCancel.DateTime2.Date,
                    RequestType = EmployeeRequestType2.Cancellation
                };
            }
            else
            {
                // An existing request is taken from SourceRequest.ShallowCopy(); only Notes is
                // overwritten below.
                employeeRequestToSave = Model.SourceRequest.ShallowCopy();
            }

            // Notes always comes from the model, the only field the form edits.
            employeeRequestToSave.Notes = Model.Notes;
            return employeeRequestToSave;
        }


        private async Task SaveRequestAsync()
        {
            var requestToSave = CreateEmployeeRequestToSave();
            // The company id comes from the application context rather than the idCompany passed
            // to ShowAsync.
            await EmployeeRequestRpc.SaveEmployeeRequestAsync(AppCommons.AppContext.IdCompany, requestToSave, _operatingAsIdEmployeeResponsible);
        }


        private async Task<EmployeeRequest2> LoadEmployeeRequestAsync(long idEmployeeRequest)
        {
            // SingleOrDefault gives null when the RPC returns no match and throws if it returns
            // more than one.
            return (await EmployeeRequestRpc.GetEmployeeRequestsAsync(new[] { idEmployeeRequest })).SingleOrDefault();
        }


        private void Show(long idEmployee, CancellationRequestModel model, bool readOnly, long? operatingAsIdEmployeeResponsible)
        {
            // Reset runs before the render that calls GetId("notes"), so each opening requests its
            // ids from a freshly reset provider.
            IdProvider.Reset();

            _idTargetEmployee = idEmployee;
            _operatingAsIdEmployeeResponsible = operatingAsIdEmployeeResponsible;
            _showReadOnly = readOnly;

            Model = model;
            IsVisible = true;
            StateHasChanged();
        }


        /// <summary>
        /// Apre la finestra per la compilazione della nuova richiesta di annullamento di un orario giornaliero.<br/>
        /// </summary>
        /// <param name="idRequestToCancel">
        /// Id de letimbrature/richiesta che si vogliono annullare.<br/>
        /// Viene caricata l'istanza della richiesta necessaria alla generazione della nuova richiesta.
        /// </param>
        /// <param name="callback">
        /// Aggiornamento stati e tooltip interfaccia.
        /// </param>
        public async Task ShowAsync(long idCompany, long idEmployee, long idRequestToCancel, Action<DialogClosedEventArgs> callback = null, long? operatingAsIdEmployeeResponsible = null)
        {
            // Stored before loading, so a lookup that finds nothing still replaces any previous
            // callback.
            _callback = callback;

            var requestToCancel = await LoadEmployeeRequestAsync(idRequestToCancel);
            // If the request to cancel is not found, the dialog silently stays closed and the
            // callback is never invoked.
            if (requestToCancel != null)
            {
                var company = await CompaniesState.GetEntityAsync(idCompany, false);
                // A new cancellation request is always opened with readOnly false.
                Show(idEmployee, new CancellationRequestModel(company, requestToCancel), false, operatingAsIdEmployeeResponsible);
            }
        }


        /// <summary>
        /// Apre la finestra per la visualizzazione della richiesta di annullamento di un orario giornaliero.<br/>
        /// </summary>
        /// <param name="request">
        /// Richiesta di annullamento di un orario giornaliero.
        /// </param>
        /// <param name="callback">
        /// Aggiornamento stati e tooltip interfaccia.
        /// </param>
        /// <param name="readOnly">
        /// Rende la finestra in sola lettura indipendentemente dallo stato della richiesta.
        /// </param>
        public async Task ShowAsync(long idCompany, long idEmployee, EmployeeRequest2 request, Action<DialogClosedEventArgs> callback, bool readOnly)
        {
            _callback = callback;

            // Value throws InvalidOperationException when the request has no
            // IdEmployeeRequestToCancel, so callers must pass a cancellation request.
            var requestToCancel = await LoadEmployeeRequestAsync(request.IdEmployeeRequestToCancel.Value);
            if (requestToCancel != null)
            {
                var company = await CompaniesState.GetEntityAsync(idCompany, false);
                // Passes null as the acting responsible, so saves started from this path send null
                // to the RPC.
                Show(idEmployee, new CancellationRequestModel(company, request, requestToCancel), readOnly, null);
            }
        }


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Rendering nothing while hidden drops the whole window, form and validator from the
            // tree.
            if (!IsVisible)
                return;

            // Sequence numbers are fixed constants so Blazor's diff can match frames between
            // renders; they only need to be stable, not contiguous.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "cancellation-request-dialog as-window-flex-content");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            // Keeps IsVisible in sync when the window closes itself, without going through Hide or
            // the callback.
            builder.AddAttribute(4, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisible = value));
            builder.AddAttribute(5, "Title", (RenderFragment)(title => title.AddContent(6, AppStrings.CancellationRequestDialog_Title)));
            builder.AddAttribute(7, "Content", (RenderFragment)BuildWindowContent);
            builder.CloseComponent();
        }


        private void BuildWindowContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikTabStrip>(8);
            builder.AddAttribute(9, "Class", "as-tab-strip");
            builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildTabs);
            builder.CloseComponent();

            // The button choice follows CanEdit, so a caller-forced read-only view shows only the
            // close button.
            if (!CanEdit)
            {
                builder.OpenComponent<CloseWindowButton>(54);
                builder.AddAttribute(55, "OnClick", EventCallback.Factory.Create(this, CancelDialog));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<DefaultWindowButtons>(56);
                builder.AddAttribute(57, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                builder.AddAttribute(58, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                builder.CloseComponent();
            }
        }


        private void BuildTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(11);
            builder.AddAttribute(12, "Title", AppStrings.Commons_RequestData);
            builder.AddAttribute(13, "ChildContent", (RenderFragment)BuildRequestDataTab);
            builder.CloseComponent();

            // The state tab only appears for a saved request: a null SourceRequest or an Id of 0
            // makes the comparison false.
            if (Model.SourceRequest?.Id > 0)
            {
                builder.OpenComponent<TabStripTab>(49);
                builder.AddAttribute(50, "Title", AppStrings.Commons_State);
                builder.AddAttribute(51, "ChildContent", (RenderFragment)(stateTab =>
                {
                    stateTab.OpenComponent<RequestStateView>(52);
                    stateTab.AddAttribute(53, "EmployeeRequest", Model.SourceRequest);
                    stateTab.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }


        private void BuildRequestDataTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(14);
            builder.AddAttribute(15, "Model", Model);
            builder.AddAttribute(16, "ChildContent", (RenderFragment)BuildRequestForm);
            builder.CloseComponent();
        }


        private void BuildRequestForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(17);
            // Captures the validator instance that ConfirmDialog and CancelDialog reach through
            // Validator.Context.
            builder.AddComponentReferenceCapture(18, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(20, "fieldset");
            builder.AddAttribute(21, "class", "cancellation-request-dialog__form grid-form");

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "cancellation-request-dialog__description");
            builder.OpenElement(24, "label");
            builder.AddContent(25, AppStrings.CancellationRequestDialog_RequestToCancel);
            builder.AddMarkupContent(26, "<span>:</span>");
            builder.CloseElement();
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "cancellation-request-dialog__description-text");
            builder.AddContent(30, Model.RequestDescription);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "cancellation-request-dialog__remarks");
            builder.OpenComponent<AsTextArea>(34);
            builder.AddAttribute(35, "Id", IdProvider.GetId("notes"));
            // Notes can only be typed in when CanEdit holds; the rest of the form is display only.
            builder.AddAttribute(36, "IsEnabled", CanEdit);
            builder.AddAttribute(37, "Label", AppStrings.Commons_Notes);
            // The expression ties the text area to Model.Notes so validation messages for Notes
            // appear with it.
            builder.AddAttribute(38, "Validate", (Expression<Func<string>>)(() => Model.Notes));
            builder.AddAttribute(39, "Value", Model.Notes);
            builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Notes = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "cancellation-request-dialog__show-original-request-button");
            builder.OpenComponent<AsButton>(44);
            builder.AddAttribute(45, "IconClass", "fas fa-file-alt");
            // The show-original button is rendered in every mode, since it only raises
            // OpenOriginalRequestCallback.
            builder.AddAttribute(46, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenOriginalRequestButtonClicked));
            builder.AddAttribute(47, "ChildContent", (RenderFragment)(button => button.AddContent(48, AppStrings.CancellationRequestDialog_ShowOriginalRequest)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
