/*
 * A modal Blazor dialog for creating, editing or viewing a free-type employee request, with its
 * whole UI built in code through RenderTreeBuilder. A public Show overload loads the current
 * company and builds a FreeRequestModel, then the shared private Show attaches the base voices
 * flagged for free requests and makes the dialog visible. The form writes edits straight into the
 * model. On OK the validator checks the form, CreateEmployeeRequestToSave maps the model onto an
 * EmployeeRequest2, and the RPC saves it for the company in the app context. The caller's callback
 * gets Ok after a successful save or Cancel on cancel or close.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Telerik.Blazor.Components;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Controls.Specialized;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Rpc.Attendance.EmployeeRequest;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;


namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.FreeRequest
{
    public sealed class FreeRequestDialog : ComponentBase
    {
        /// <summary>
        /// Set by each public Show overload and invoked once the dialog finishes: with Ok after a
        /// save, or with Cancel. It may be null, which is why every call goes through ?.Invoke.
        /// </summary>
        private Action<DialogClosedEventArgs> _callback;
        /// <summary>
        /// The caller's read-only request; CanEdit combines it with the model's own IsReadOnly, so
        /// either one can lock the form.
        /// </summary>
        private bool _showReadOnly;
        /// <summary>
        /// Forwarded unchanged to SaveEmployeeRequestAsync. The new-request overload passes the
        /// caller's value; the edit overload always passes null.
        /// </summary>
        private long? _operatingAsIdEmployeeResponsible;
        /// <summary>
        /// The employee the saved request belongs to. CreateEmployeeRequestToSave writes it over
        /// any IdEmployee carried by a copied source request.
        /// </summary>
        private long _idTargetEmployee;


        /// <summary>
        /// Reset at the start of every Show, then asked for one element id per form field while the
        /// form renders.
        /// </summary>
        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IEmployeeRequestRpc EmployeeRequestRpc { get; set; }

        [Inject]
        private CompaniesSharedStateService CompaniesState { get; set; }

        [Inject]
        private BaseVoicesSharedStateService BaseVoicesState { get; set; }



        /// <summary>
        /// Null until the first Show. BuildRenderTree returns early while the dialog is hidden, so
        /// the members that dereference Model only run after Show has assigned it.
        /// </summary>
        private FreeRequestModel Model { get; set; }

        /// <summary>
        /// Assigned by the component reference capture in BuildForm, so it exists only after the
        /// form has rendered at least once. ConfirmDialog and CancelDialog both dereference it.
        /// </summary>
        private AsFluentValidator Validator { get; set; }


        private bool IsVisible { get; set; }

        /// <summary>
        /// A missing model gives null == false, which is false, so the form stays disabled until a
        /// model is set.
        /// </summary>
        private bool CanEdit => !_showReadOnly && Model?.IsReadOnly == false;

        /// <summary>
        /// An empty base-voice list hides the subtype dropdown and with it the voice and minutes
        /// fields.
        /// </summary>
        private bool ShowSubTypes => Model.BaseVoices.Any();

        /// <summary>
        /// The window is 80 units taller when the subtype row is shown, to make room for the extra
        /// fields.
        /// </summary>
        private string Height
        {
            get
            {
                if (!ShowSubTypes)
                {
                    return "500";
                }

                return "580";
            }
        }



        /// <summary>
        /// This method is async void because it is bound as a button callback. A failed save is
        /// caught here, shows an error toast, and leaves the dialog open without invoking the
        /// callback. A failed validation returns silently, so the validator's own messages are the
        /// only feedback.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!Validator.Context.Validate())
            {
                return;
            }

            try
            {
                await SaveRequestAsync();
                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_Requests_EmployeeRequestSaved, ToastMessageType.Success);
                // The callback fires before Hide, so the caller sees Ok while the dialog is still
                // marked visible.
                _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok));
                Hide();
            }
            catch
            {
                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Error_OperationFailed, ToastMessageType.Error);
            }
        }

        /// <summary>
        /// This path reports Cancel whatever the user changed; nothing is saved.
        /// </summary>
        private void CancelDialog()
        {
            Validator.Context.IsModified();
            _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel));
            Hide();
        }

        /// <summary>
        /// Setting IsVisible to false makes BuildRenderTree emit nothing, and StateHasChanged
        /// forces that render right away.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task SaveRequestAsync()
        {
            var request = CreateEmployeeRequestToSave();

            // The company id comes from the app context at save time, not from the company that
            // was loaded when the dialog opened.
            await EmployeeRequestRpc.SaveEmployeeRequestAsync(AppCommons.AppContext.IdCompany, request, _operatingAsIdEmployeeResponsible);
        }

        /// <summary>
        /// When editing, the request starts as a shallow copy of the source request, so fields this
        /// method does not touch (such as its Id) carry over to the save. A new request starts
        /// empty. DateStart must have a value here, because .Value on a null DateTime? throws
        /// InvalidOperationException.
        /// </summary>
        public EmployeeRequest2 CreateEmployeeRequestToSave()
        {
            var request = Model.SourceRequest == null ? new EmployeeRequest2 { IdEmployee = _idTargetEmployee, RequestType = EmployeeRequestType2.FreeRequest } : Model.SourceRequest.ShallowCopy();
            request.IdEmployee = _idTargetEmployee;
            request.DateTime1 = Model.DateStart.Value;
            request.DateTime2 = Model.DateEnd ?? UtilDateTime.ZeroDateTime;
            request.Notes = Model.Notes;
            request.RequestType = EmployeeRequestType2.FreeRequest;

            // The day and time pickers are separate values, so the time of day is added onto the
            // picked day. A day at 00:00 plus a start time of 08:15 gives 08:15 on that day. If
            // the day already carried a time, the two would be summed.
            request.DateTime1 = request.DateTime1.Add(Model.TimeStart.TimeOfDay);
            request.DateTime2 = request.DateTime2.Add(Model.TimeEnd.TimeOfDay);

            // IdVoice and Minutes are zeroed first so that a copied source request cannot keep
            // stale values when the subtype is not GenerateAttendanceResult.
            request.RequestSubtype = (int)Model.RequestSubtype;
            request.IdVoice = 0;
            request.Minutes = 0;
            if (Model.RequestSubtype == FreeRequestSubtype.GenerateAttendanceResult)
            {
                request.IdVoice = UtilNumber.ZeroIfNull(Model.IdVoice);
                // decimal.ToInt32 truncates toward zero, so 90.75 becomes 90, and it throws
                // OverflowException for values outside the int range.
                request.Minutes = decimal.ToInt32(Model.Minutes);
            }

            return request;
        }

        /// <summary>
        /// This is the shared path for both public overloads. The model is assigned and made
        /// visible only after the base voices are awaited, so the first render already has them.
        /// Reset runs first so the element ids are issued afresh for this opening.
        /// </summary>
        private async void Show(long idEmployee, FreeRequestModel model, bool readOnly, long? operatingAsIdEmployeeResponsible)
        {
            IdProvider.Reset();
            _idTargetEmployee = idEmployee;
            _operatingAsIdEmployeeResponsible = operatingAsIdEmployeeResponsible;
            _showReadOnly = readOnly;
            // Only voices with UseForFreeRequests are offered; when none match, ShowSubTypes is
            // false.
            model.BaseVoices = (await BaseVoicesState.GetEntitiesAsync()).Where(o => o.UseForFreeRequests).ToValueLabels();

            Model = model;
            IsVisible = true;
            StateHasChanged();
        }

        /// <summary>
        /// This overload opens a blank request built from the current company. The caller cannot
        /// make it read-only, though the model's IsReadOnly can still lock it.
        /// </summary>
        public async void Show(long idEmployee, Action<DialogClosedEventArgs> callback = null, long? operatingAsIdEmployeeResponsible = null)
        {
            _callback = callback;
            Company2 company = await CompaniesState.GetEntityAsync(AppCommons.AppContext.IdCompany);
            Show(idEmployee, new FreeRequestModel(company), false, operatingAsIdEmployeeResponsible);
        }

        /// <summary>
        /// This overload opens an existing request for editing or viewing. It never passes an
        /// operating-as responsible id.
        /// </summary>
        public async void Show(long idEmployee, EmployeeRequest2 request, Action<DialogClosedEventArgs> callback, bool readOnly)
        {
            _callback = callback;
            Company2 company = await CompaniesState.GetEntityAsync(AppCommons.AppContext.IdCompany);
            Show(idEmployee, new FreeRequestModel(company, request), readOnly, null);
        }

        /// <summary>
        /// Nothing is rendered while the dialog is hidden, which also keeps every Model-dependent
        /// member from running before Show. The sequence numbers are fixed per source position, so
        /// Blazor can diff successive renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "Height", Height);
            builder.AddAttribute(3, "CssClass", "free-request-dialog as-window-flex-content");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            // When the window closes itself, this updates IsVisible directly and does not invoke
            // the caller's callback.
            builder.AddAttribute(5, "IsVisibleChanged", EventCallback.Factory.Create<bool>(this, value => IsVisible = value));
            builder.AddAttribute(6, "Title", (RenderFragment)(title => title.AddContent(7, AppStrings.FreeRequestDialog_Title)));
            builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// The output is the cancelled sticker (shown only for cancelled requests), then the tab
        /// strip, then the buttons.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            if (Model.IsCancelled)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "employee-request__cancelled-sticker");
                builder.OpenElement(2, "label");
                builder.AddContent(3, AppStrings.EmployeeRequests_RequestCancelled.ToUpper());
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenComponent<TelerikTabStrip>(4);
            builder.AddAttribute(5, "Class", "as-tab-strip");
            builder.AddAttribute(6, "ChildContent", (RenderFragment)BuildTabs);
            builder.CloseComponent();

            // The button choice follows CanEdit. In read-only mode the close button runs
            // CancelDialog, so callers receive Cancel.
            if (!CanEdit)
            {
                builder.OpenComponent<CloseWindowButton>(7);
                builder.AddAttribute(8, "OnClick", EventCallback.Factory.Create(this, CancelDialog));
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<DefaultWindowButtons>(9);
            builder.AddAttribute(10, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(11, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        /// <summary>
        /// The request-data tab is always present.
        /// </summary>
        private void BuildTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(0);
            builder.AddAttribute(1, "Title", AppStrings.Commons_RequestData);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(tab =>
            {
                tab.OpenComponent<AsEditForm>(3);
                tab.AddAttribute(4, "Model", (object)Model);
                tab.AddAttribute(5, "ChildContent", (RenderFragment)BuildForm);
                tab.CloseComponent();
            }));
            builder.CloseComponent();

            // The state tab appears only for a request that has a positive Id. A new request has a
            // null SourceRequest, so null > 0 is false and the tab is omitted.
            if (Model.SourceRequest?.Id > 0L)
            {
                builder.OpenComponent<TabStripTab>(6);
                builder.AddAttribute(7, "Title", AppStrings.Commons_State);
                builder.AddAttribute(8, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<RequestStateView>(9);
                    tab.AddAttribute(10, "EmployeeRequest", Model.SourceRequest);
                    tab.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// The validator component is rendered first so its reference is captured. Each field binds
        /// Value and ValueChanged, so edits land in Model immediately, and each Validate expression
        /// ties its field to the model property being checked.
        /// </summary>
        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "free-request-dialog__form grid-form");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "free-request-dialog__from-day");
            builder.OpenComponent<AsDatePicker<DateTime?>>(6);
            builder.AddAttribute(7, "Id", IdProvider.GetId("date-start"));
            builder.AddAttribute(8, "IsEnabled", CanEdit);
            builder.AddAttribute(9, "Label", AppStrings.FreeRequestDialog_StartDay);
            builder.AddAttribute(10, "Validate", (Expression<Func<DateTime?>>)(() => Model.DateStart));
            builder.AddAttribute(11, "Value", Model.DateStart);
            builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.DateStart = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "free-request-dialog__to-day");
            builder.OpenComponent<AsDatePicker<DateTime?>>(15);
            builder.AddAttribute(16, "Id", IdProvider.GetId("date-end"));
            builder.AddAttribute(17, "IsEnabled", CanEdit);
            builder.AddAttribute(18, "Label", AppStrings.FreeRequestDialog_EndDay);
            builder.AddAttribute(19, "Validate", (Expression<Func<DateTime?>>)(() => Model.DateEnd));
            builder.AddAttribute(20, "Value", Model.DateEnd);
            builder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.DateEnd = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "free-request-dialog__from-time");
            builder.OpenComponent<AsTimePicker<DateTime>>(24);
            builder.AddAttribute(25, "Id", IdProvider.GetId("time-start"));
            builder.AddAttribute(26, "IsEnabled", CanEdit);
            builder.AddAttribute(27, "Label", AppStrings.FreeRequestDialog_StartTime);
            builder.AddAttribute(28, "Validate", (Expression<Func<DateTime>>)(() => Model.TimeStart));
            builder.AddAttribute(29, "Value", Model.TimeStart);
            builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.TimeStart = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "free-request-dialog__to-time");
            builder.OpenComponent<AsTimePicker<DateTime>>(33);
            builder.AddAttribute(34, "Id", IdProvider.GetId("time-end"));
            builder.AddAttribute(35, "IsEnabled", CanEdit);
            builder.AddAttribute(36, "Label", AppStrings.FreeRequestDialog_EndTime);
            builder.AddAttribute(37, "Validate", (Expression<Func<DateTime>>)(() => Model.TimeEnd));
            builder.AddAttribute(38, "Value", Model.TimeEnd);
            builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.TimeEnd = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "free-request-dialog__remarks");
            builder.OpenComponent<AsTextArea>(42);
            builder.AddAttribute(43, "Id", IdProvider.GetId("notes"));
            builder.AddAttribute(44, "IsEnabled", CanEdit);
            builder.AddAttribute(45, "Label", AppStrings.Commons_Notes);
            builder.AddAttribute(46, "Validate", (Expression<Func<string>>)(() => Model.Notes));
            builder.AddAttribute(47, "Value", Model.Notes);
            builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Notes = value));
            builder.CloseComponent();
            builder.CloseElement();

            // The subtype dropdown replaces the stored subtype on change. The re-render that
            // follows shows or hides the voice and minutes fields below it.
            if (ShowSubTypes)
            {
                builder.OpenElement(49, "div");
                builder.AddAttribute(50, "class", "free-request-dialog__request-subtype");
                builder.OpenComponent<AsDropDownList<TypedValueLabelItem<FreeRequestSubtype>, FreeRequestSubtype>>(51);
                builder.AddAttribute(52, "Id", IdProvider.GetId("request-subtype"));
                builder.AddAttribute(53, "Data", Model.RequestSubtypes);
                builder.AddAttribute(54, "IsEnabled", CanEdit);
                builder.AddAttribute(55, "Label", AppStrings.FreeRequestDialog_RequestSubtype);
                builder.AddAttribute(56, "Value", Model.RequestSubtype);
                builder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<FreeRequestSubtype>(this, value => Model.RequestSubtype = value));
                builder.CloseComponent();
                builder.CloseElement();

                // These fields appear only for GenerateAttendanceResult. That matches
                // CreateEmployeeRequestToSave, which copies IdVoice and Minutes only for this
                // subtype.
                if (Model.RequestSubtype == FreeRequestSubtype.GenerateAttendanceResult)
                {
                    builder.OpenElement(58, "div");
                    builder.AddAttribute(59, "class", "free-request-dialog__id-voice");
                    builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(60);
                    builder.AddAttribute(61, "Id", IdProvider.GetId("id-voice"));
                    builder.AddAttribute(62, "Data", Model.BaseVoices);
                    builder.AddAttribute(63, "IsEnabled", CanEdit);
                    builder.AddAttribute(64, "Label", AppStrings.Commons_BaseVoice);
                    builder.AddAttribute(65, "Validate", (Expression<Func<long?>>)(() => Model.IdVoice));
                    builder.AddAttribute(66, "Value", Model.IdVoice);
                    builder.AddAttribute(67, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdVoice = value));
                    builder.CloseComponent();
                    builder.CloseElement();

                    builder.OpenElement(68, "div");
                    builder.AddAttribute(69, "class", "free-request-dialog__minutes");
                    builder.OpenComponent<BaseVoiceValueEditor>(70);
                    builder.AddAttribute(71, "Id", IdProvider.GetId("minutes"));
                    // The unit type comes from the model's SelectedVoiceUnitType, which the value
                    // editor receives as a parameter.
                    builder.AddAttribute(72, "UnitType", Model.SelectedVoiceUnitType);
                    builder.AddAttribute(73, "Validate", (Expression<Func<decimal>>)(() => Model.Minutes));
                    builder.AddAttribute(74, "Value", Model.Minutes);
                    builder.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.Minutes = value));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }

            // Closes the fieldset opened at the start of the form, after the optional subtype
            // rows.
            builder.CloseElement();
        }
    }
}
