/*
 * Shows the employee portal options as a list of checkboxes and sends each change back to the
 * parent through a two-way bound Value. OnInitialized wraps the incoming Value in an
 * EmployeePortalSettingsHelper. Each checkbox reads one boolean from that helper and writes back
 * to it through a setter lambda. When the helper raises SettingsUpdated, the settings object it
 * carries becomes the new Value and is passed to ValueChanged. Dispose removes the handler that
 * OnInitialized attached, so the two must stay paired.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Helpers;
using System;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Controls;

namespace Zenrinia.Spa.Views.Components.Companies.Employees.Control
{
    /// <summary>
    /// Listado de opciones del portal del empleado
    /// </summary>
    public sealed class EmployeePortalSettingsEditControl : ComponentBase, IDisposable
    {
        #region Inject

        /// <summary>
        /// Turns each checkbox name into the Id given to AsCheckBox. AddSettingCheckBox calls it on
        /// every render without checking, so it must be injected before the first render.
        /// </summary>
        [Inject]
        private IdProviderService IdProvider { get; set; }

        #endregion

        #region Parameters

        /// <summary>
        /// Read only in OnInitialized to build the helper. A different instance set by the parent
        /// later is not wrapped again by this code.
        /// </summary>
        [Parameter]
        public EmployeePortalSetting2 Value { get; set; }
        [Parameter]
        public EventCallback<EmployeePortalSetting2> ValueChanged { get; set; }

        /// <summary>
        /// Passed as Enabled to every checkbox, so one flag locks or unlocks the whole list. It
        /// stays true when the parent leaves it unset.
        /// </summary>
        [Parameter]
        public bool IsEnabled { get; set; } = true;

        #endregion

        #region Fields

        /// <summary>
        /// The helper built here with no arguments is replaced in OnInitialized. Only the
        /// replacement has the event handler attached and is read during rendering.
        /// </summary>
        public EmployeePortalSettingsHelper SettingsHelper { get; private set; } = new EmployeePortalSettingsHelper();

        #endregion

        #region Overrides

        protected override void OnInitialized()
        {
            // The helper is replaced before the subscription below, so the handler is attached to
            // the same instance that the checkboxes read from and write to.
            SettingsHelper = new EmployeePortalSettingsHelper(Value);

            // Dispose removes this subscription. Without that, the helper would keep a reference
            // to a disposed component through its event.
            SettingsHelper.SettingsUpdated += HandleSettingsHelperSettingsUpdated;
        }

        /// <summary>
        /// Forwards the helper's event data unchanged, so the object handed to the parent is the
        /// one the helper produced.
        /// </summary>
        private void HandleSettingsHelperSettingsUpdated(object sender, EmployeePortalSetting2 e)
        {
            NotifySettingsUpdated(e);
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Builds one root div with 18 checkboxes at even sequence numbers 2 to 36, with whitespace
        /// markup at the odd numbers between them. The numbers are literal constants so the diffing
        /// can match frames between renders. A new entry needs its own unused numbers at this
        /// level.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-employee-portal-settings-edit-control");

            // The name string is both the CSS class suffix and the seed for the element Id.
            // Renaming it changes both, and any styles or tests that rely on them.
            AddSettingCheckBox(builder, 2, "portal-disable-timeheet",
                ApplicationStrings.EmployeePortalSetting_PortalDisableTimeSheet,
                SettingsHelper.PortalDisableTimesheet, value => SettingsHelper.PortalDisableTimesheet = value);
            // Adds only whitespace between the checkbox blocks and has no effect on behavior.
            builder.AddMarkupContent(3, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 4, "portal-disable-absents-presents",
                ApplicationStrings.EmployeePortalSetting_PortalDisableAbsentsPresents,
                SettingsHelper.PortalDisableAbsentsPresents, value => SettingsHelper.PortalDisableAbsentsPresents = value);
            builder.AddMarkupContent(5, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 6, "portal-disable-documents",
                ApplicationStrings.EmployeePortalSetting_PortalDisableDocuments,
                SettingsHelper.PortalDisableDocuments, value => SettingsHelper.PortalDisableDocuments = value);
            builder.AddMarkupContent(7, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 8, "portal-disable-edit-expenses",
                ApplicationStrings.EmployeePortalSetting_PortalDisableEditExpenses,
                SettingsHelper.PortalDisableEditExpenses, value => SettingsHelper.PortalDisableEditExpenses = value);
            builder.AddMarkupContent(9, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 10, "portal-disable-planning",
                ApplicationStrings.EmployeePortalSetting_PortalDisablePlanning,
                SettingsHelper.PortalDisablePlanning, value => SettingsHelper.PortalDisablePlanning = value);
            builder.AddMarkupContent(11, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 12, "portal-disable-absences",
                ApplicationStrings.EmployeePortalSetting_PortalDisableAbsences,
                SettingsHelper.PortalDisableAbsences, value => SettingsHelper.PortalDisableAbsences = value);
            builder.AddMarkupContent(13, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 14, "portal-disable-query-requests",
                ApplicationStrings.EmployeePortalSetting_PortalDisableQueryRequests,
                SettingsHelper.PortalDisableQueryRequests, value => SettingsHelper.PortalDisableQueryRequests = value);
            builder.AddMarkupContent(15, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 16, "portal-disable-free-request",
                ApplicationStrings.EmployeePortalSetting_PortalDisableFreeRequest,
                SettingsHelper.PortalDisableFreeRequest, value => SettingsHelper.PortalDisableFreeRequest = value);
            builder.AddMarkupContent(17, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 18, "portal-disable-absence-proof-requests",
                ApplicationStrings.EmployeePortalSetting_PortalDisableAbsenceProofRequests,
                SettingsHelper.PortalDisableAbsenceProofRequests, value => SettingsHelper.PortalDisableAbsenceProofRequests = value);
            builder.AddMarkupContent(19, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 20, "portal-disable-availability-request",
                ApplicationStrings.EmployeePortalSetting_PortalDisableAvailabilityRequest,
                SettingsHelper.PortalDisableAvailabilityRequest, value => SettingsHelper.PortalDisableAvailabilityRequest = value);
            builder.AddMarkupContent(21, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 22, "portal-disable-overtime-requests",
                ApplicationStrings.EmployeePortalSetting_PortalDisableOvertimeRequests,
                SettingsHelper.PortalDisableOvertimeRequests, value => SettingsHelper.PortalDisableOvertimeRequests = value);
            builder.AddMarkupContent(23, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 24, "portal-disable-clockings-requests",
                ApplicationStrings.EmployeePortalSetting_PortalDisableClockingsRequests,
                SettingsHelper.PortalDisableClockingsRequests, value => SettingsHelper.PortalDisableClockingsRequests = value);
            builder.AddMarkupContent(25, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 26, "portal-disable-edit-job-entries",
                ApplicationStrings.EmployeePortalSetting_PortalDisableEditJobEntries,
                SettingsHelper.PortalDisableEditJobEntries, value => SettingsHelper.PortalDisableEditJobEntries = value);
            builder.AddMarkupContent(27, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 28, "portal-disable-clocking",
                ApplicationStrings.EmployeePortalSetting_PortalDisableClocking,
                SettingsHelper.PortalDisableClocking, value => SettingsHelper.PortalDisableClocking = value);
            builder.AddMarkupContent(29, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 30, "portal-disable-results-totals",
                ApplicationStrings.EmployeePortalSetting_PortalDisableResultsTotals,
                SettingsHelper.PortalDisableResultsTotals, value => SettingsHelper.PortalDisableResultsTotals = value);
            builder.AddMarkupContent(31, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 32, "portal-disable-query-expenses",
                ApplicationStrings.EmployeePortalSetting_PortalDisableQueryExpenses,
                SettingsHelper.PortalDisableQueryExpenses, value => SettingsHelper.PortalDisableQueryExpenses = value);
            builder.AddMarkupContent(33, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 34, "portal-disable-jobs-totals",
                ApplicationStrings.EmployeePortalSetting_PortalDisableJobsTotals,
                SettingsHelper.PortalDisableJobsTotals, value => SettingsHelper.PortalDisableJobsTotals = value);
            builder.AddMarkupContent(35, "\r\n\r\n    ");

            AddSettingCheckBox(builder, 36, "portal-disable-query-totalizers",
                ApplicationStrings.EmployeePortalSetting_PortalDisableQueryTotalizers,
                SettingsHelper.PortalDisableQueryTotalizers, value => SettingsHelper.PortalDisableQueryTotalizers = value);

            // Closes the root div opened at sequence 0. Every Open call above needs its matching
            // Close to keep the render tree balanced.
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps each checkbox in a region so sequence numbering starts again at 0. That lets every
        /// call reuse numbers 0 to 7 without clashing with the other calls or with the parent's
        /// numbers. For example, the name "portal-disable-clocking" gives the wrapper div the class
        /// "as-employee-portal-settings-edit-control__portal-disable-clocking".
        /// </summary>
        private void AddSettingCheckBox(RenderTreeBuilder builder, int sequence, string name, string label, bool value, Action<bool> setValue)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-employee-portal-settings-edit-control__" + name);

            builder.OpenComponent<AsCheckBox>(2);
            // The Id comes from the same name each time, so the checkbox gets an identifier tied
            // to its setting.
            builder.AddAttribute(3, "Id", IdProvider.GetId(name));
            builder.AddAttribute(4, "Enabled", IsEnabled);
            builder.AddAttribute(5, "Label", label);
            // The value passed in was read from the helper at render time. After a change, the
            // checkbox shows the new state only after this component renders again.
            builder.AddAttribute(6, "Value", value);
            // The callback is created with this component as receiver, so running setValue also
            // makes the component render again. The next render then reads the updated value back
            // from the helper.
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.CloseComponent();

            builder.CloseElement();

            builder.CloseRegion();
        }

        #endregion

        #region Events

        private void NotifySettingsUpdated(EmployeePortalSetting2 settings)
        {
            // Stores the new settings in the component's own parameter first, so it matches the
            // helper even before the parent passes the value back.
            Value = settings;

            // The task returned by the callback is not awaited, so this method returns to the
            // helper's event as soon as the callback starts.
            ValueChanged.InvokeAsync(settings);
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // SettingsHelper can only be reassigned inside this class, and only OnInitialized does
            // so. This removes the handler from the same instance it was added to.
            SettingsHelper.SettingsUpdated -= HandleSettingsHelperSettingsUpdated;
        }

        #endregion
    }
}
