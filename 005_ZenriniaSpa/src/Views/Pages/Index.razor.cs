/*
 * Serves as the authorized root page and hosts every dialog and context menu that the main menu
 * can open, building its render tree by hand and keeping a captured reference to each instance.
 * OnInitialized builds the two context menus' items and subscribes to main-menu selection and
 * logged-in-user changes; Dispose removes both subscriptions. A menu selection first tries to show
 * a tab page, and otherwise an id switch opens a dialog or a context menu. A change of current
 * company either checks for update notifications or, when there is no company, closes the tabs,
 * resets shared state and asks for a company. Update notifications are queued and shown one at a
 * time, oldest first, with each dialog close opening the next.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq;
using System;
using System.Collections.Generic;
using Zenrinia.Spa.Facade.Notifications;
using Zenrinia.Spa.Facade.Notifications.Data;
using Zenrinia.Spa.Helpers;
using Zenrinia.Spa.Model.Application.UserNotifications;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Model.JsInterop;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Application.Data;
using Zenrinia.Spa.Views.Components.Accesses.CompanyAccessesConfigurations;
using Zenrinia.Spa.Views.Components.Application.CalculatorComponent;
using Zenrinia.Spa.Views.Components.Application.Dialogs.DomainLicense;
using Zenrinia.Spa.Views.Components.Application.UserNotifications.UpdateNotification;
using Zenrinia.Spa.Views.Components.Application.VariableValues;
using Zenrinia.Spa.Views.Components.Attendance.ClosingDates;
using Zenrinia.Spa.Views.Components.Companies.CompanySelection;
using Zenrinia.Spa.Views.Components.Companies.CompanySettings;
using Zenrinia.Spa.Views.Components.Companies.NotificationCenter;
using Zenrinia.Spa.Views.Components.Companies.PrintSettings;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Documents.DocumentsUpload;
using Zenrinia.Spa.Views.Components.Export.Attendance.PayExport;
using Zenrinia.Spa.Views.Components.HR.Configuration;
using Zenrinia.Spa.Views.Components.Import.Attendance;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.CompanyJobsConfigurations;
using Zenrinia.Spa.Views.Components.Layout.MainPages;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanning;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.ExportPlanningTimeDistribution;
using Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitSelection;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.Dialogs.ExportBandShiftsPlanning;
using Zenrinia.Spa.Views.Components.Reporting.Accesses;
using Zenrinia.Spa.Views.Components.Reporting.Attendance;
using Gallerio.Zenrinia;
using Gallerio.Zenrinia.Data.Import.DataFileImport;
using Zenrinia.Spa.Views.Components.Timetables.BandCausals;
using Zenrinia.Spa.Views.Components.Timetables.BandCausalsVoices;
using Zenrinia.Spa.Views.Shared;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Model.Application;

namespace Zenrinia.Spa.Views.Pages
{
    [Authorize]
    [Layout(typeof(MainLayout))]
    [Route(template: "/")]
    public sealed class Index : ComponentBase, IDisposable
    {
        #region Properties

        [Inject]
        private ILogger<Index> Logger { get; set; }

        [Inject]
        private LoggedInUserStateService LoggedInUserState { get; set; }

        [Inject]
        private ICommonsJsInterop JsInterop { get; set; }

        [Inject]
        private MainMenuStateService MainMenuState { get; set; }

        [Inject]
        private DomainSharedStateService DomainSharedState { get; set; }

        [Inject]
        private ISharedStateRegistryService SharedStateRegistry { get; set; }

        [Inject]
        private IApplicationContextProvider ApplicationContextProvider { get; set; }

        [Inject]
        private IUserNotificationsFacade UserNotificationFacade { get; set; }

        [Inject]
        private IAppRpc AppRpc { get; set; }

        [Inject]
        private IUrlService UrlService { get; set; }

        /// <summary>
        /// Although declared as a parameter, this is overwritten by the reference capture in
        /// BuildRenderTree, so after the first render it holds the MainPagesComponent that this
        /// page rendered itself.
        /// </summary>
        [Parameter]
        public MainPagesComponent MainTabPages { get; set; }


        /// <summary>
        /// This and the other dialog and context-menu properties below are set only by reference
        /// captures in BuildRenderTree, so they are null until the first render completes; that is
        /// why every call site reaches them through the null-conditional operator.
        /// </summary>
        private CompanySelectionDialog CompanySelectionDialog { get; set; }

        private AccessesReportDialog AccessesReportDialog { get; set; }

        private AttendancesReportDialog AttendancesReportDialog { get; set; }

        private NotificationCenterDialog NotificationsCenterDialog { get; set; }

        private PrintSettingsEditDialog PrintSettingsDialog { get; set; }

        private PayExportDialog PayExportDialog { get; set; }

        private AttendanceDataImportDialog AttendanceDataImportDialog { get; set; }

        private HrConfigurationEditDialog HrConfigurationEditDialog { get; set; }
        
        private CompanyAccessesConfigurationEditDialog CompanyAccessesConfigurationEditDialog { get; set; }

        private CompanyJobsConfigurationEditDialog CompanyJobsConfigurationEditDialog { get; set; }

        private DocumentsUploadDialog DocumentsUploadDialog { get; set; }

        private ClosingDatesEditDialog ClosingDatesEditDialog { get; set; }

        private CompanySettingsEditDialog CompanySettingsEditDialog { get; set; }

        private UpdateNotificationDialog UpdateNotificationDialog { get; set; }


        private ExportBandShiftsPlanningDialog ExportBandShiftPlanningDialog { get; set; }

        private ExportPlanningDialog ExportPlanningDialog { get; set; }

        private ExportPlanningTimeDistributionDialog ExportPlanningTimeDistributionDialog { get; set; }

        private MultiplePlanningUnitsSelectionDialog MultiplePlanningUnitsSelectionDialog { get; set; }

        /// <summary>
        /// Built once in SetupImportMenuItems during OnInitialized and passed as Data to the first
        /// context menu on every render.
        /// </summary>
        private IEnumerable<ContextMenuItemModel> ImportMenuItems { get; set; }

        /// <summary>
        /// Captured from the rendered import menu; ShowImportMenu uses it to pop the menu up under
        /// the ribbon button.
        /// </summary>
        private Telerik.Blazor.Components.TelerikContextMenu<ContextMenuItemModel> ImportContextMenu { get; set; }

        private IEnumerable<ContextMenuItemModel> PlanningExportMenuItems { get; set; }

        private Telerik.Blazor.Components.TelerikContextMenu<ContextMenuItemModel> PlanningExportContextMenu { get; set; }


        private BandCausalsDialog BandCausalsDialog { get; set; }

        private BandCausalsVoicesEditDialog BandCausalsVoicesEditDialog { get; set; }

        private CalculatorDialog CalculatorDialog { get; set; }

        private VariableValuesEditDialog VariableValuesEditDialog { get; set; }

        private DomainLicenseDialog DomainLicenseDialog { get; set; }

        #endregion


        /// <summary>
        /// These values are stored as the integer CommandType of each import menu item and cast
        /// back in HandleImportContextMenuClicked, so changing a number here changes which dialog
        /// mode the matching item opens.
        /// </summary>
        private enum ImportMenuItemType
        {
            ImportEmployeesTimesExcel = 1,
            ImportIllnessCertificates = 2,
            ImportXmlData = 3,
        }

        /// <summary>
        /// Stored as CommandType on the planning export items and cast back in
        /// HandlePlanningExportContextMenuClicked; a value with no matching case does nothing.
        /// </summary>
        private enum PlanningExportMenuItemType
        {
            ExportPlanning = 1,
            ExportPlanningTimeDistribution = 2,
        }

        #region Overrides

        /// <summary>
        /// The menu items must exist before the first BuildRenderTree so both context menus receive
        /// their Data, and OnInitialized runs before that render. Each handler added here is
        /// removed in Dispose; without that, state services that outlive the page would keep
        /// calling into it.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            SetupImportMenuItems();
            SetupPlanningExportMenuItems();

            this.MainMenuState.MenuItemSelected += HandleMainMenuItemSelected;
            this.LoggedInUserState.StateChanged += HandleLoggedInUserStateChanged;
        }

        /// <summary>
        /// Runs only after the first render because the UpdateNotificationDialog reference exists
        /// only once the tree has been rendered. Exceptions thrown here are logged, not rethrown,
        /// so the page is not torn down.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            if (firstRender)
            {
                try
                {
                    this.CheckNewNotifications();
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc, "Checking new notifications after first rendere of Index.");
                }
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Sequence numbers come from a running counter rather than literals. The 23
        /// AddReferencedComponent calls use two numbers each (0 to 45), the update dialog takes 46
        /// to 48, GlobalDialogsComponent 49, the import menu 50 to 54 and the planning export menu
        /// 55 to 59. The tree has no conditional branches, so every render yields the same numbers
        /// and the diff can match components.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var sequence = 0;

            AddReferencedComponent<MainPagesComponent>(builder, ref sequence, c => this.MainTabPages = c);
            AddReferencedComponent<CompanySelectionDialog>(builder, ref sequence, c => this.CompanySelectionDialog = c);
            AddReferencedComponent<DomainLicenseDialog>(builder, ref sequence, c => this.DomainLicenseDialog = c);
            AddReferencedComponent<AccessesReportDialog>(builder, ref sequence, c => this.AccessesReportDialog = c);
            AddReferencedComponent<AttendancesReportDialog>(builder, ref sequence, c => this.AttendancesReportDialog = c);
            AddReferencedComponent<CalculatorDialog>(builder, ref sequence, c => this.CalculatorDialog = c);
            AddReferencedComponent<PayExportDialog>(builder, ref sequence, c => this.PayExportDialog = c);
            AddReferencedComponent<HrConfigurationEditDialog>(builder, ref sequence, c => this.HrConfigurationEditDialog = c);
            AddReferencedComponent<AttendanceDataImportDialog>(builder, ref sequence, c => this.AttendanceDataImportDialog = c);
            AddReferencedComponent<CompanySettingsEditDialog>(builder, ref sequence, c => this.CompanySettingsEditDialog = c);
            AddReferencedComponent<CompanyJobsConfigurationEditDialog>(builder, ref sequence, c => this.CompanyJobsConfigurationEditDialog = c);
            AddReferencedComponent<CompanyAccessesConfigurationEditDialog>(builder, ref sequence, c => this.CompanyAccessesConfigurationEditDialog = c);
            AddReferencedComponent<DocumentsUploadDialog>(builder, ref sequence, c => this.DocumentsUploadDialog = c);
            AddReferencedComponent<ClosingDatesEditDialog>(builder, ref sequence, c => this.ClosingDatesEditDialog = c);
            AddReferencedComponent<NotificationCenterDialog>(builder, ref sequence, c => this.NotificationsCenterDialog = c);
            AddReferencedComponent<PrintSettingsEditDialog>(builder, ref sequence, c => this.PrintSettingsDialog = c);
            AddReferencedComponent<BandCausalsDialog>(builder, ref sequence, c => this.BandCausalsDialog = c);
            AddReferencedComponent<BandCausalsVoicesEditDialog>(builder, ref sequence, c => this.BandCausalsVoicesEditDialog = c);
            AddReferencedComponent<VariableValuesEditDialog>(builder, ref sequence, c => this.VariableValuesEditDialog = c);
            AddReferencedComponent<ExportBandShiftsPlanningDialog>(builder, ref sequence, c => this.ExportBandShiftPlanningDialog = c);
            AddReferencedComponent<ExportPlanningDialog>(builder, ref sequence, c => this.ExportPlanningDialog = c);
            AddReferencedComponent<ExportPlanningTimeDistributionDialog>(builder, ref sequence, c => this.ExportPlanningTimeDistributionDialog = c);
            AddReferencedComponent<MultiplePlanningUnitsSelectionDialog>(builder, ref sequence, c => this.MultiplePlanningUnitsSelectionDialog = c);

            // This dialog is opened directly, not through AddReferencedComponent, because it also
            // needs its Closed callback wired to HandleUpdateNotificationDialogClosed, which moves
            // the notification queue forward.
            builder.OpenComponent<UpdateNotificationDialog>(sequence++);
            builder.AddAttribute(sequence++, "Closed", HandleUpdateNotificationDialogClosed);
            builder.AddComponentReferenceCapture(sequence++, o => this.UpdateNotificationDialog = (UpdateNotificationDialog)o);
            builder.CloseComponent();

            builder.OpenComponent<GlobalDialogsComponent>(sequence++);
            builder.CloseComponent();

            // The OnClick handler is wrapped by EventHelper.AsNonRendering before
            // EventCallback.Factory turns it into a callback bound to this component; the
            // reference capture is what ShowImportMenu later uses.
            builder.OpenComponent<Telerik.Blazor.Components.TelerikContextMenu<ContextMenuItemModel>>(sequence++);
            builder.AddAttribute(sequence++, "Data", this.ImportMenuItems);
            builder.AddAttribute(sequence++, "ImageUrlField", "IconImage");
            builder.AddAttribute(sequence++, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(HandleImportContextMenuClicked)));
            builder.AddComponentReferenceCapture(sequence++, o => this.ImportContextMenu = (Telerik.Blazor.Components.TelerikContextMenu<ContextMenuItemModel>)o);
            builder.CloseComponent();

            // Same shape as the import menu, but fed PlanningExportMenuItems and routed to
            // HandlePlanningExportContextMenuClicked.
            builder.OpenComponent<Telerik.Blazor.Components.TelerikContextMenu<ContextMenuItemModel>>(sequence++);
            builder.AddAttribute(sequence++, "Data", this.PlanningExportMenuItems);
            builder.AddAttribute(sequence++, "ImageUrlField", "IconImage");
            builder.AddAttribute(sequence++, "OnClick", EventCallback.Factory.Create<ContextMenuItemModel>(this, EventHelper.AsNonRendering<ContextMenuItemModel>(HandlePlanningExportContextMenuClicked)));
            builder.AddComponentReferenceCapture(sequence++, o => this.PlanningExportContextMenu = (Telerik.Blazor.Components.TelerikContextMenu<ContextMenuItemModel>)o);
            builder.CloseComponent();
        }

        /// <summary>
        /// Opens the component, captures its instance through the caller's setter and closes it,
        /// consuming two sequence numbers and advancing the caller's counter through the ref
        /// parameter. The cast cannot fail because the captured instance is the component just
        /// opened.
        /// </summary>
        private static void AddReferencedComponent<TComponent>(RenderTreeBuilder builder, ref int sequence, Action<TComponent> capture)
            where TComponent : IComponent
        {
            builder.OpenComponent<TComponent>(sequence++);
            builder.AddComponentReferenceCapture(sequence++, o => capture((TComponent)o));
            builder.CloseComponent();
        }

        #endregion

        #region State changed handlers

        /// <summary>
        /// Starts at -1 so the first state change is treated as a company change whatever its id
        /// is, including null or 0.
        /// </summary>
        private long? _idCurrentCompanyState = -1L;

        /// <summary>
        /// Runs on a service event, not a UI event, so any re-render has to be requested
        /// explicitly. When CurrentUser is null the method returns before updating the tracked id.
        /// For example, if company 5 arrives with no user, the tracker stays at -1, and the later
        /// change that adds the user is still processed as a switch to company 5.
        /// </summary>
        private async void HandleLoggedInUserStateChanged(LoggedInUserStateService state)
        {
            // When current company is changed
            if (_idCurrentCompanyState == state.State.IdCurrentCompany)
            {
                return;
            }
            else if (state.State.CurrentUser is null)
            {
                return;
            }

            _idCurrentCompanyState = state.State.IdCurrentCompany;

            // With a nullable long, null > 0 is false, so a null, zero or negative company id
            // takes the reset branch.
            if (_idCurrentCompanyState > 0)
            {
                try
                {
                    // Switching company without changing user shows nothing new, because
                    // CheckNewNotifications skips a user it has already handled.
                    this.CheckNewNotifications();
                }
                catch (Exception exc)
                {
                    Logger.LogError(exc, "Error showing update notifications.");
                }
            }
            else
            {
                // Tabs are closed before the shared state is reset. The context is cleared only
                // after the reset has finished, and only then is the company selection dialog
                // shown.
                this.MainTabPages?.CloseAll();

                // Reset states and clear context
                await this.SharedStateRegistry.ResetStateServicesAsync();
                this.ApplicationContextProvider.ClearContext();

                CompanySelectionDialog?.Show();

                // Needed because this handler is triggered by a state-service event, which Blazor
                // does not follow with an automatic render.
                StateHasChanged();
            }
        }

        #endregion

        #region Template events handlers

        /// <summary>
        /// The selected id is read from the menu state, not from the event arguments. Comparing
        /// with == true also covers a null MainTabPages, which falls through to the dialog switch.
        /// </summary>
        private void HandleMainMenuItemSelected(object sender, EventArgs e)
        {
            var itemId = this.MainMenuState.State.LastSelectedMenuItemId;

            if (this.MainTabPages?.TryShowPage(itemId) == true)
            {
                return;
            }

            this.TryHandleMainMenuItem(itemId);
        }

        /// <summary>
        /// The integer CommandType is cast to the enum; all three import entries open the same
        /// dialog, differing only in the DataFileImportType passed to Show.
        /// </summary>
        private void HandleImportContextMenuClicked(ContextMenuItemModel item)
        {
            switch ((ImportMenuItemType)item.CommandType)
            {
                case ImportMenuItemType.ImportEmployeesTimesExcel:
                    AttendanceDataImportDialog?.Show(DataFileImportType.EmployeesTimesPlanningExcel);
                    break;

                case ImportMenuItemType.ImportIllnessCertificates:
                    AttendanceDataImportDialog?.Show(DataFileImportType.IllnessCertificates);
                    break;

                case ImportMenuItemType.ImportXmlData:
                    AttendanceDataImportDialog?.Show(DataFileImportType.UnitifiedXmlData);
                    break;
            }
        }

        /// <summary>
        /// Planning export goes through planning-unit selection first, while the time-distribution
        /// export opens its dialog directly.
        /// </summary>
        private void HandlePlanningExportContextMenuClicked(ContextMenuItemModel item)
        {
            switch ((PlanningExportMenuItemType)item.CommandType)
            {
                case PlanningExportMenuItemType.ExportPlanning:
                    SelectPlanningUnitsAndExportPlanning();
                    break;

                case PlanningExportMenuItemType.ExportPlanningTimeDistribution:
                    ExportPlanningTimeDistribution();
                    break;
            }
        }

        /// <summary>
        /// Each close pulls the next queued notification, so the dialogs chain until the queue is
        /// empty.
        /// </summary>
        private void HandleUpdateNotificationDialogClosed()
        {
            this.OpenNextUpdateNotificationToShow();
        }

        /// <summary>
        /// The selection dialog reports its result through the callback; only a Saved result passes
        /// the chosen planning unit ids on to ExportPlanning.
        /// </summary>
        private void SelectPlanningUnitsAndExportPlanning()
        {
            MultiplePlanningUnitsSelectionDialog?.Show((res, idPlanningUnits) =>
            {
                if (res != Components.Dialogs.DialogClosedResult.Saved)
                {
                    return;
                }
                this.ExportPlanning(idPlanningUnits);
            });
        }

        private void ExportPlanningTimeDistribution()
        {
            ExportPlanningTimeDistributionDialog?.Show();
        }

        #endregion

        #region Update Notifications

        /// <summary>
        /// Holds the user whose notifications were last fetched, starting at -1 so any real user id
        /// differs; the list below is the queue of update notifications still to show.
        /// </summary>
        private long? _idLastNotifiedUser = -1L;
        private readonly List<UserNotificationInfo> _updateNotificationsToShow = new List<UserNotificationInfo>();

        /// <summary>
        /// The user id falls back to 0 when there is no current user, and 0 ends the method. The id
        /// is recorded before the await, so a second call made while the fetch is running returns
        /// early instead of fetching again.
        /// </summary>
        private async void CheckNewNotifications()
        {
            // If not authenticated, return
            if (!this.ApplicationContextProvider.IsAuthenticated)
            {
                return;
            }

            var idUser = this.LoggedInUserState.State.CurrentUser?.Id ?? 0L;

            // If no user or already notified, return
            if (idUser == 0L || idUser == _idLastNotifiedUser)
            {
                return;
            }

            _idLastNotifiedUser = idUser;

            var notificationInfo = await this.UserNotificationFacade.GetAppUserNotificationsInfoAsync(
                this.ApplicationContextProvider.IdUser);

            // With nothing to show, the method returns before touching the queue; otherwise the
            // queue is cleared and refilled, replacing anything left from earlier.
            if (notificationInfo.UpdateNotificationsToShow.Count == 0)
            {
                return;
            }

            _updateNotificationsToShow.Clear();
            _updateNotificationsToShow.AddRange(notificationInfo.UpdateNotificationsToShow);

            this.OpenNextUpdateNotificationToShow();
        }

        private void OpenNextUpdateNotificationToShow()
        {
            // MinBy picks the notification with the earliest Created value and yields null on an
            // empty list, which ends the chain. With three notifications created at times t1 < t2
            // < t3, t1 is shown first and each close shows the next.
            var updateNotification = _updateNotificationsToShow.MinBy(o => o.Notification.Created);

            if (updateNotification is null)
            {
                return;
            }

            // Removed before Show, so the Closed callback finds the next notification rather than
            // this one again.
            _updateNotificationsToShow.Remove(updateNotification);

            this.UpdateNotificationDialog?.Show(updateNotification);
        }

        #endregion

        #region Context menus

        /// <summary>
        /// Each item carries its enum value as CommandType, and its text is the resource string
        /// with an ellipsis appended; the array order is the order passed to the menu as Data.
        /// </summary>
        private void SetupPlanningExportMenuItems()
        {
            var exportPlanning = new ContextMenuItemModel
            {
                CommandType = (int)PlanningExportMenuItemType.ExportPlanning,
                IconClass = "fas fa-file-excel",
                Text = MainStrings.Planning_ExportPlanning + "...",
            };

            var exportTimeDistribution = new ContextMenuItemModel
            {
                CommandType = (int)PlanningExportMenuItemType.ExportPlanningTimeDistribution,
                IconClass = "fas fa-file-export",
                Text = MainStrings.Planning_ExportPlanningAttendanceTimeDistribution + "...",
            };

            this.PlanningExportMenuItems = new ContextMenuItemModel[]
            {
                exportPlanning,
                exportTimeDistribution,
            };
        }

        /// <summary>
        /// All three items share one icon class and differ only in CommandType and text.
        /// </summary>
        private void SetupImportMenuItems()
        {
            var employeeTimesExcelItem = new ContextMenuItemModel
            {
                CommandType = (int)ImportMenuItemType.ImportEmployeesTimesExcel,
                IconClass = "fas fa-file-import",
                Text = ApplicationStrings.DataFileImportType_EmployeesTimesPlanningExcel + "...",
            };

            var illnessCertificatesExcelItem = new ContextMenuItemModel
            {
                CommandType = (int)ImportMenuItemType.ImportIllnessCertificates,
                IconClass = "fas fa-file-import",
                Text = ApplicationStrings.DataFileImportType_IllnessCertificates + "...",
            };

            var xmlDataItem = new ContextMenuItemModel
            {
                CommandType = (int)ImportMenuItemType.ImportXmlData,
                IconClass = "fas fa-file-import",
                Text = ApplicationStrings.DataFileImportType_UnifiedXmlData + "...",
            };

            // The array lists the items in the reverse order of their creation (XML, illness
            // certificates, then employee times); this order, not the enum numbers, is what the
            // menu receives.
            this.ImportMenuItems = new ContextMenuItemModel[]
            {
                xmlDataItem,
                illnessCertificatesExcelItem,
                employeeTimesExcelItem,
            };
        }

        /// <summary>
        /// Reads the button's bounding rectangle through JS interop by its id string and opens the
        /// menu at the button's left edge, just below it. For example, X 100, Y 40 and Height 32
        /// place it at (100, 72). ShowAsync is not awaited.
        /// </summary>
        private void ShowImportMenu()
        {
            var btnBounds = this.JsInterop.GetBoundingClientRect("as-ribbon__button-import");

            this.ImportContextMenu?.ShowAsync(btnBounds.X, btnBounds.Y + btnBounds.Height);
        }

        /// <summary>
        /// Same placement rule as ShowImportMenu, anchored to the planning export button.
        /// </summary>
        private void ShowPlanningExportMenu()
        {
            var btnBounds = this.JsInterop.GetBoundingClientRect("as-ribbon__button-planning-export");

            this.PlanningExportContextMenu?.ShowAsync(btnBounds.X, btnBounds.Y + btnBounds.Height);
        }

        #endregion

        /// <summary>
        /// Reached only when no tab page matched the id. Ids must match exactly, and any other id
        /// does nothing. "planning-2-export" leads to the band-shift export, while
        /// "planning-export" and "import" open context menus rather than dialogs.
        /// </summary>
        private void TryHandleMainMenuItem(string itemId)
        {
            switch (itemId)
            {
                case "accesses-configuration":
                    this.CompanyAccessesConfigurationEditDialog?.Show();
                    break;

                case "access-report":
                    this.AccessesReportDialog?.Show();
                    break;

                case "attendances-report":
                    this.AttendancesReportDialog?.Show();
                    break;

                case "calculator":
                    this.CalculatorDialog?.Show();
                    break;

                case "configure-company":
                    this.CompanySettingsEditDialog?.Show();
                    break;

                case "documents-upload":
                    this.DocumentsUploadDialog?.Show();
                    break;

                case "employee-portal":
                    this.OpenEmployeePortalForLinkedEmployee();
                    break;

                case "planning-2-export":
                    SelectPlanningUnitsAndExportPlanning2();
                    break;

                case "hr-configuration":
                    this.HrConfigurationEditDialog?.Show();
                    break;

                case "import":
                    this.ShowImportMenu();
                    break;

                case "license":
                    this.DomainLicenseDialog?.Show();
                    break;

                case "jobs-configuration":
                    this.CompanyJobsConfigurationEditDialog?.Show();
                    break;

                case "notifications-center":
                    this.NotificationsCenterDialog?.Show();
                    break;

                case "pay-export":
                    this.PayExportDialog?.Show();
                    break;

                case "period-locking":
                    this.ClosingDatesEditDialog?.Show();
                    break;

                case "planning-export":
                    this.ShowPlanningExportMenu();
                    break;

                case "print-settings":
                    this.PrintSettingsDialog?.Show();
                    break;

                case "time-bands":
                    this.BandCausalsDialog?.Show();
                    break;

                case "timebands-to-basevoices":
                    this.BandCausalsVoicesEditDialog?.Show();
                    break;

                case "variable-values":
                    this.VariableValuesEditDialog?.Show();
                    break;
            }
        }

        /// <summary>
        /// Same flow as SelectPlanningUnitsAndExportPlanning, but a Saved result sends the ids to
        /// the band-shift planning export dialog.
        /// </summary>
        private void SelectPlanningUnitsAndExportPlanning2()
        {
            MultiplePlanningUnitsSelectionDialog?.Show((res, idPlanningUnits) =>
            {
                if (res != Components.Dialogs.DialogClosedResult.Saved)
                {
                    return;
                }
                this.ExportPlanning2(idPlanningUnits);
            });
        }

        /// <summary>
        /// The second argument to Show is passed as null.
        /// </summary>
        private void ExportPlanning(IEnumerable<long> idPlanningUnits)
        {
            this.ExportPlanningDialog?.Show(idPlanningUnits, null);
        }

        private void ExportPlanning2(IEnumerable<long> idPlanningUnits)
        {
            this.ExportBandShiftPlanningDialog?.Show(idPlanningUnits);
        }

        /// <summary>
        /// The current user must be present and must have a linked employee id, since
        /// Nullable.Value throws when it has none. A blank token from the RPC call stops the method
        /// before the domain is loaded. Otherwise the domain entity and the token are handed to
        /// UrlService to open the portal window.
        /// </summary>
        private async void OpenEmployeePortalForLinkedEmployee()
        {
            var user = this.LoggedInUserState.State.CurrentUser;
            var idLinkedEmployee = user.IdLinkedEmployee.Value;
            var authToken = await AppRpc.GetEmployeePortalAuthTokenAsync(idLinkedEmployee);
            if (string.IsNullOrWhiteSpace(authToken))
            {
                return;
            }

            var domain = await this.DomainSharedState.GetEntityAsync(user.IdDomain);

            this.UrlService.OpenEmployeePortalWindow(domain, authToken);
        }

        #region Disposing

        /// <summary>
        /// Removes exactly the two handlers added in OnInitialized.
        /// </summary>
        public void Dispose()
        {
            this.MainMenuState.MenuItemSelected -= HandleMainMenuItemSelected;
            this.LoggedInUserState.StateChanged -= HandleLoggedInUserStateChanged;
        }

        #endregion
    }
}
