/*
 * Shows one employee's totalizer values at a chosen date in a modal window, as a list of
 * TotalizerCard components sorted by definition label. A caller opens it with ShowAsync. That call
 * stores the employee, reads the company setting that hides expected values, fills the shared
 * definition labels and fetches values through the RPC service, and only then makes the window
 * visible. Changing or clearing the date fetches again, while changing the time format rebuilds
 * the rows from the last fetched result without another call. The text filter never refetches or
 * removes rows: it only gives non-matching cards a hidden CSS class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Totalizers;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Window;
using Telerik.Blazor.Components;
using Employee = Gallerio.Zenrinia.DomainModel.Companies.Employee2;

namespace Zenrinia.Spa.Views.Components.Attendance.Totalizers.Dialogs
{
    public sealed class SingleEmployeeTotalizersDialog : ComponentBase, IDisposable
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private TotalizerDefinitionsSharedStateService TotalizerDefinitionsState { get; set; }

        [Inject]
        private ITotalizersRpc TotalizersRpc { get; set; }

        [Inject]
        private CompanySettingsSharedStateService CompanySettingsSharedState { get; set; }

        /// <summary>
        /// Items for the time format dropdown, built once in OnInitialized from the translated
        /// TimeFormat values.
        /// </summary>
        private List<TypedValueLabelItem<TimeFormat>> TimeFormats { get; set; } = new();

        /// <summary>
        /// Null before the first fetch and while a fetch is running, when the list area renders
        /// empty; otherwise holds the rows sorted by definition label.
        /// </summary>
        private IEnumerable<TotalizerResultDataView> TotalizersData { get; set; } = null;

        /// <summary>
        /// Date sent to the RPC call; the picker's clear sets it to today, while the clear button
        /// resets it to _defaultDate.
        /// </summary>
        private DateTime? ShowAtDate { get; set; } = UtilDateTime.Today;

        /// <summary>
        /// Target of the clear button: today, unless ShowAsync received a date, which then replaces
        /// it for later clears.
        /// </summary>
        private DateTime? _defaultDate = UtilDateTime.Today;

        private Employee _employee;

        private string Filter { get; set; } = string.Empty;

        private string EmployeeFullName { get; set; } = string.Empty;

        /// <summary>
        /// Only ShowAsync sets it to true; while it is false BuildRenderTree renders nothing.
        /// </summary>
        private bool IsVisible { get; set; } = false;

        /// <summary>
        /// Inverse of the company's HideTimesheetTotalizersExpectedValue setting, read in ShowAsync
        /// and passed to every card.
        /// </summary>
        private bool ShowExpectedValues { get; set; } = true;

        /// <summary>
        /// Copied into each row when rows are built, so a new value only shows once the rows are
        /// rebuilt.
        /// </summary>
        private TimeFormat SelectedTimeFormat { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            TimeFormats = UtilAppLocalization.GetEnumTranslations<TimeFormat>().AsTypedValueLabelItems(new[] { TimeFormat.Hours });
        }

        /// <summary>
        /// Resets the date to _defaultDate and refetches, even when the date already holds that
        /// value.
        /// </summary>
        private async Task ClearDateClick()
        {
            ShowAtDate = _defaultDate;
            await LoadTotalizerValuesAsync();
        }

        /// <summary>
        /// Rebuilds the rows from the cached result with the new format, so no RPC call is made.
        /// </summary>
        private void TimeFormatChanged(TimeFormat timeFormat)
        {
            SelectedTimeFormat = timeFormat;
            ReloadLocalRowsAsync();
        }

        private async Task ShowAtDateChanged(DateTime? value)
        {
            // A cleared picker sends null, which is treated as today, so ShowAtDate never becomes
            // null through this handler.
            value ??= UtilDateTime.Today;
            ShowAtDate = value;
            await LoadTotalizerValuesAsync();
        }

        /// <summary>
        /// Case-insensitive substring match on the definition label, done by upper-casing both
        /// sides, so the filter "hol" matches "Holidays". An empty or whitespace-only filter shows
        /// every row.
        /// </summary>
        private bool IsRowVisible(TotalizerResultDataView row)
        {
            if (string.IsNullOrWhiteSpace(Filter)) return true;
            return row.TotalizerDefinitionLabel.ToUpperInvariant().Contains(Filter.ToUpperInvariant());
        }

        private async Task LoadTotalizerValuesAsync()
        {
            AppCommons.ApplicationStateFacade.ShowSpinner();
            // Clearing the rows and rendering before the await empties the list while the spinner
            // shows, so cards for the previous date are not left on screen.
            TotalizersData = null;
            StateHasChanged();

            try
            {
                // Needs _employee, which only ShowAsync sets; the group id comes from the
                // application context.
                var result = await TotalizersRpc.GetTotalizersValuesForEmployeeAsync(_employee.Id, _employee.IdCompany, AppCommons.AppContext.IdCompaniesGroup, ShowAtDate);
                await LoadRowsAsync(result);
                // Cached only after the rows were built without error, so a time format change
                // rebuilds from a result that loaded fully.
                _lastLoadedResults = result;
                StateHasChanged();
            }
            finally
            {
                // Runs even when the RPC call or row building throws; TotalizersData then stays
                // null and the list remains empty.
                AppCommons.ApplicationStateFacade.HideSpinner();
            }
        }

        private async Task ReloadLocalRowsAsync()
        {
            // Nothing has been fetched yet, e.g. the format changed before ShowAsync, so there is
            // nothing to rebuild.
            if (_lastLoadedResults == null) return;
            await LoadRowsAsync(_lastLoadedResults);
            StateHasChanged();
        }

        /// <summary>
        /// Joins each assigned totalizer with its definition and its future values, and wraps them
        /// together with the current time format.
        /// </summary>
        private async Task LoadRowsAsync(Rpc.Attendance.Data.GetTotalizersValuesResult result)
        {
            var rows = new List<TotalizerResultDataView>();
            // Keyed by definition Id; ToDictionary throws if two definitions share an Id.
            var definitions = (await TotalizerDefinitionsState.GetEntitiesAsync())
                .ToDictionary(o => o.Id);

            foreach (var assigned in result.AssignedTotalizers)
            {
                // Both lookups use the indexer, so if an assigned totalizer's definition id or its
                // own Id is missing, KeyNotFoundException is thrown and the whole load fails.
                var row = new TotalizerResultDataView(assigned,
                    definitions[assigned.IdTotalizerDefinition],
                    result.FutureValues[assigned.Id],
                    SelectedTimeFormat);

                rows.Add(row);
            }

            // Materialized to an array so the sort runs once instead of on every render.
            TotalizersData = rows.OrderBy(o => o.TotalizerDefinitionLabel).ToArray();
        }

        /// <summary>
        /// Last RPC result, reused by ReloadLocalRowsAsync and cleared by Dispose.
        /// </summary>
        private Rpc.Attendance.Data.GetTotalizersValuesResult _lastLoadedResults;

        public async Task ShowAsync(Employee employee, DateTime? showAtDate = null)
        {
            _employee = employee;
            EmployeeFullName = employee.GetFullName();

            // Without a date, the previous _defaultDate and ShowAtDate are kept, so reopening for
            // another employee starts at the date shown last.
            if (showAtDate != null)
            {
                _defaultDate = showAtDate;
                ShowAtDate = showAtDate;
            }

            var companySettings = await CompanySettingsSharedState.GetEntityAsync();
            ShowExpectedValues = !companySettings.HideTimesheetTotalizersExpectedValue;

            // Fills the static label map on TotalizerResultDataView, shared by every instance,
            // before the load below builds any row.
            TotalizerResultDataView.TotalizerDefinitionsLabels = (await TotalizerDefinitionsState.GetEntitiesAsync())
                .ToValueLabels()
                .ToDictionary(o => o.Value.Value, o => o.Label);
            await LoadTotalizerValuesAsync();
            // Set only after the first load returns, so the window opens with its data; if the
            // load throws, the dialog stays hidden.
            IsVisible = true;
            StateHasChanged();
        }

        public void Dispose() => _lastLoadedResults = null;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Nothing at all is rendered until ShowAsync has completed.
            if (!IsVisible) return;

            // Title and content are passed as render fragments, so each window render reads the
            // current field values.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "single-employee-totalizers-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "ShowClose", true);
            builder.AddAttribute(5, "Title", (RenderFragment)RenderTitle);
            builder.AddAttribute(6, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }

        private void RenderTitle(RenderTreeBuilder builder)
        {
            builder.AddContent(0, AppStrings.SingleEmployeeTotalizersDialog_Title);
            builder.AddContent(1, " - ");
            builder.AddContent(2, EmployeeFullName);
        }

        private void RenderContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "single-employee-totalizers-dialog__content");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "single-employee-totalizers-dialog__header as-form");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "single-employee-totalizers-dialog__filter");
            builder.OpenElement(6, "label");
            builder.AddContent(7, AppStrings.Commons_Filter);
            builder.CloseElement();
            builder.OpenComponent<TelerikTextBox>(8);
            builder.AddAttribute(9, "PlaceHolder", AppStrings.Commons_FilterPlaceholder);
            builder.AddAttribute(10, "Value", Filter);
            // Typing only updates Filter; the re-render after the callback applies IsRowVisible to
            // every card again.
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Filter = value));
            builder.AddAttribute(12, "ValueExpression", (Expression<Func<string>>)(() => Filter));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "single-employee-totalizers-dialog__time-format");
            builder.OpenElement(15, "label");
            builder.AddContent(16, AppStrings.Commons_TimeFormat);
            builder.CloseElement();
            builder.OpenComponent<TelerikDropDownList<TypedValueLabelItem<TimeFormat>, TimeFormat>>(17);
            builder.AddAttribute(18, "Data", TimeFormats);
            builder.AddAttribute(19, "Value", SelectedTimeFormat);
            builder.AddAttribute(20, "ValueExpression", (Expression<Func<TimeFormat>>)(() => SelectedTimeFormat));
            builder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<TimeFormat>(this, TimeFormatChanged));
            builder.AddAttribute(22, "ValueField", "Value");
            builder.AddAttribute(23, "TextField", "Label");
            builder.AddAttribute(24, "Width", "120px");
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "single-employee-totalizers-dialog__show-at-date");
            builder.OpenElement(27, "label");
            builder.AddContent(28, AppStrings.Totalizers_ShowAtDate);
            builder.CloseElement();
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "single-employee-totalizers-dialog__show-at-date-content");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(31);
            builder.AddAttribute(32, "Value", ShowAtDate);
            builder.AddAttribute(33, "ValueExpression", (Expression<Func<DateTime?>>)(() => ShowAtDate));
            builder.AddAttribute(34, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, ShowAtDateChanged));
            builder.CloseComponent();
            builder.OpenComponent<TelerikButton>(35);
            builder.AddAttribute(36, "IconClass", "fas fa-times");
            builder.AddAttribute(37, "Class", "as-icon-button");
            builder.AddAttribute(38, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearDateClick));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "single-employee-totalizers-dialog__list");
            // Skipped while a fetch is running; null entries are ignored.
            if (TotalizersData != null)
            {
                foreach (var totalizer in TotalizersData)
                {
                    if (totalizer == null) continue;

                    builder.OpenComponent<TotalizerCard>(41);
                    builder.AddAttribute(42, "Data", totalizer);
                    builder.AddAttribute(43, "ShowExpectedValues", ShowExpectedValues);
                    // Non-matching cards stay in the render tree and are hidden only by their CSS
                    // class.
                    builder.AddAttribute(44, "Class", IsRowVisible(totalizer) ? "" : "as-hidden");
                    builder.CloseComponent();
                }
            }
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
