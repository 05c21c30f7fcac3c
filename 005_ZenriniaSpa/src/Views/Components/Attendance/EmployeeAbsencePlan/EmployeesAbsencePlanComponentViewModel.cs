/*
 * Holds the state behind a monthly absence plan grid, with one row per employee and one column per
 * day of the selected month. Initialization creates fresh data and column headers, then loads
 * employees, base voices and holidays into local lookups. Changing the year or month empties the
 * rows and rebuilds the columns, so a new search is needed. The search requests the month's
 * absence data over RPC and turns each day's entry into a short cell text and an HTML tooltip
 * using those lookups. The export requests a file for a month range and passes the response's
 * Ticket to the URL service for download.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Attendance.AbsencePlan;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.Absence;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;

#nullable enable

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeAbsencePlan
{
    /// <summary>
    /// ViewModel for <see cref="EmployeesAbsencePlanComponent"/>.
    /// </summary>
    public class EmployeesAbsencePlanComponentViewModel : BaseViewModel
    {
        private readonly BaseVoicesSharedStateService _baseVoicesState;

        private readonly EmployeesSharedStateService _employeesState;
        
        private readonly HolidaysSharedStateService _holidaysSharedState;
        
        private readonly IAppCommonsService _commons;
        private readonly IAbsenceRpc _absenceRpc;
        private readonly IUrlService _urlService;
        private readonly ILogger<EmployeesAbsencePlanComponentViewModel> _logger;
        
        /// <summary>
        /// Recreated in OnInit; Data reads this field on every access, so callers always see the
        /// current instance.
        /// </summary>
        private EmployeesAbsencePlanComponentData _data = new();
        /// <summary>
        /// Filled in OnInitAsync, where ToDictionary throws if two entities share an Id. Until then
        /// lookups find nothing, so rows get empty names and absence cells are skipped.
        /// </summary>
        private Dictionary<long, Employee2> _employeesById = new();
        private Dictionary<long, BaseVoice2> _baseVoicesById = new();

        /// <summary>
        /// The same list is kept and refilled in place by OnInitAsync.
        /// </summary>
        private readonly List<Holiday2> _holidays = new();

         #pragma warning disable CS8618
        public EmployeesAbsencePlanComponentViewModel(
            ILogger<EmployeesAbsencePlanComponentViewModel> logger,
            BaseVoicesSharedStateService baseVoicesStateService,
            HolidaysSharedStateService holidaysSharedState,
            IAppCommonsService commons,
            EmployeesSharedStateService employeesStateService,
            IAbsenceRpc absenceRpc,
            IUrlService urlService
        )
        {
            _logger = logger;
            _baseVoicesState = baseVoicesStateService;
            _holidaysSharedState = holidaysSharedState;
            _commons = commons;
            _employeesState = employeesStateService;
            _absenceRpc = absenceRpc;
            _urlService = urlService;
        }
        #pragma warning restore CS8618
        
        /// <summary>
        /// Gets the view model data.
        /// </summary>
        public IEmployeesAbsencePlanComponentData Data => _data;

        /// <inheritdoc/>
        protected override void OnInit()
        {
            base.OnInit();

            _data = new EmployeesAbsencePlanComponentData();
            
            UpdateColumns();
        }

        /// <inheritdoc/>
        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();
            
            var employees = await _employeesState.GetEntitiesAsync();
            _employeesById = employees.ToDictionary(o => o.Id);

            var baseVoices = await _baseVoicesState.GetEntitiesAsync();
            _baseVoicesById = baseVoices.ToDictionary(o => o.Id);

            var holidays = await _holidaysSharedState.GetEntitiesAsync();
            _holidays.Clear();
            _holidays.AddRange(holidays);
        }

        /// <summary>
        /// Tells whether the monthDay is a holidays.
        /// </summary>
        /// <param name="monthDay">The month day.</param>
        public bool IsHoliday(int monthDay)
        {
            // monthDay must exist in the selected month, or the DateTime constructor throws
            // ArgumentOutOfRangeException.
            var date = new DateTime(_data.SelectedYear, _data.SelectedMonth, monthDay);
            // Sundays count as holidays whatever the holiday list holds.
            if (date.DayOfWeek == DayOfWeek.Sunday)
            {
                return true;
            }

            // Each holiday's date is computed for the selected year and compared with the full
            // date.
            return _holidays.Any(o => o.ComputeDateInYear(_data.SelectedYear) == date);
        }

        /// <summary>
        /// Sets the current selected year.
        /// </summary>
        /// <param name="year">The year.</param>
        public void SetCurrentYear(int year)
        {
            _data.SelectedYear = year;
            // Rows from the previous period are dropped, and the grid stays empty until the next
            // search.
            _data.AbsencePlanRows = Array.Empty<AbsencePlanRowModel>();
            UpdateColumns();
        }

        /// <summary>
        /// Sets the current selected month.
        /// </summary>
        /// <param name="month">The month.</param>
        public void SetCurrentMonth(int month)
        {
            _data.SelectedMonth = month;
            _data.AbsencePlanRows = Array.Empty<AbsencePlanRowModel>();
            UpdateColumns();
        }

        /// <summary>
        /// Performs the search.
        /// </summary>
        /// <param name="idEmployees">Selected employees Identifiers</param>
        public async Task PerformSearchAsync(IEnumerable<long> idEmployees)
        {
            // Clearing first means a failed RPC call leaves an empty grid rather than the previous
            // result.
            _data.AbsencePlanRows = Array.Empty<AbsencePlanRowModel>();
            UpdateColumns();

            var fromDate = new DateTime(_data.SelectedYear, _data.SelectedMonth, 1);
            // The range covers the whole selected month, from its first day to the date given by
            // GetEndOfMonth.
            var toDate = fromDate.GetEndOfMonth();

            var args = new GetAbsencePlanDataArgs()
            {
                IdCompany = _commons.AppContext.IdCompany,
                IdEmployees = idEmployees,
                FromDate = fromDate,
                ToDate = toDate,
            };

            var response = await _absenceRpc.GetAbsencePlanDataAsync(args);

            var absenceRows = new List<AbsencePlanRowModel>();

            foreach (var absencePerEmployee in response.PerEmployeeAbsenceData)
            {
                // An unknown employee id still produces a row, just with an empty name.
                _employeesById.TryGetValue(absencePerEmployee.Key, out var employee);

                var absenceRow = new AbsencePlanRowModel()
                {
                    EmployeeId = absencePerEmployee.Key,
                    EmployeeName = employee?.GetLastFirstName() ?? string.Empty,
                };

                absenceRows.Add(absenceRow);

                // Days are numbered by position: the first entry in the employee's list is day 1,
                // the second day 2, and so on. The list must therefore start on the first of the
                // month and skip no day.
                var day = 0;
                foreach (var dayData in absencePerEmployee.Value)
                {
                    day++;

                    // An IdVoice of 0 marks a day without absence. The counter has already
                    // advanced, so that day's cell stays empty.
                    if (dayData.IdVoice == 0)
                    {
                        continue;
                    }

                    if (!_baseVoicesById.TryGetValue(dayData.IdVoice, out var baseVoice))
                    {
                        _logger.LogWarning("Cell not rendered because of a missing base voice ID: {IdVoice}.", dayData.IdVoice);
                        continue;
                    }

                    var cellValue = CreateCellValue(dayData, baseVoice);
                    absenceRow.SetDay(day, cellValue);

                    // Tooltips are set only for cells that show text.
                    if (!string.IsNullOrWhiteSpace(cellValue))
                    {
                        var cellTooltip = CreateCellTooltip(dayData);
                        absenceRow.SetDayDescription(day, cellTooltip);
                    }
                }
            }

            _data.AbsencePlanRows = absenceRows;
        }

        /// <summary>
        /// Exports employees' absences to Excel.
        /// </summary>
        public async Task ExportToExcelFileAsync(int fromYear, int toYear, int fromMonth, int toMonth, IEnumerable<long> idEmployees)
        {
            var response = await _absenceRpc.ExportAbsencePlanToExcelAsync(new ExportAbsencePlanToExcelArgs()
            {
                FromDate = new DateTime(fromYear, fromMonth, 1),
                IdCompany = _commons.AppContext.IdCompany,
                IdEmployees = idEmployees,
                ToDate = new DateTime(toYear, toMonth, 1),
            });

            _urlService.DownloadFile(response.Ticket);
        }
        
        private void UpdateColumns()
        {
            UpdateVisibleColumns();
            UpdateColumnsHeaders();
        }

        private void UpdateVisibleColumns()
        {
            // Gives how many of the 31 day columns belong to the month, e.g. 29 for February 2024.
            _data.MonthDays = DateTime.DaysInMonth(_data.SelectedYear, _data.SelectedMonth);
        }

        private void UpdateColumnsHeaders()
        {
            var date = new DateTime(_data.SelectedYear, _data.SelectedMonth, 1);

            // All 31 headers are always written. In shorter months the trailing entries carry the
            // next month's dates, e.g. in a 30-day month header 31 shows the 1st of the following
            // month.
            for (var i = 0; i < 31; i++)
            {
                var currentDate = date.AddDays(i);
                // The abbreviated day name follows the current culture. Its first letter is
                // uppercased and the next two characters are kept, e.g. "mon" becomes "Mon".
                var day = string.Format("{0:ddd}", currentDate);
                day = string.Concat(day.Substring(0, 1).ToUpper(), day.AsSpan(1, 2));
                _data.DayColumnHeaders[i] = string.Format("{0} {1}", i + 1, day);
            }
        }
        
        private static string CreateCellValue(AbsenceInDayDto dayData, BaseVoice2 baseVoice)
        {
            var shortCode = string.Empty;
            // Example: code "ABCD" with 4 hours, not approved, gives "(AB) 4"; approved it gives
            // "AB 4"; approved with 24 hours it gives just "AB".
            if (dayData.Hours > 0 || dayData.IdVoice > 0)
            {
                shortCode = baseVoice.Code;
                // Codes longer than two characters are cut to their first two.
                if(shortCode.Length > 2)
                {
                    shortCode = shortCode.Substring(0, 2);
                }
            }

            string cellValueWithCode;
            if (dayData.IsApproved)
            {
                cellValueWithCode = shortCode;
            }
            else if(!string.IsNullOrWhiteSpace(shortCode))
            {
                cellValueWithCode = $"({shortCode})";
            }
            else
            {
                cellValueWithCode = shortCode;
            }
           
            string cellValue;
            // Hours of 24 or more are not shown. The #0.## format prints 4.5 as "4.5" and 4 as
            // "4".
            if (dayData.Hours is > 0 and < 24)
            {
                cellValue = $"{cellValueWithCode} {dayData.Hours:#0.##}";
            }
            else
            {
                cellValue = cellValueWithCode;
            }

            return cellValue;
        }

        private string CreateCellTooltip(AbsenceInDayDto mainDayData)
        {
            // The main absence comes first, followed by any other absences on the same day.
            var allAbsences = new List<AbsenceInDayDto>() {mainDayData};
            allAbsences.AddRange(mainDayData.AdditionalAbsencesInfo);

            var htmlBuilder = new HtmlStringBuilder();

            foreach (var absence in allAbsences)
            {
                var baseVoiceInfo = string.Empty;
                // A voice id missing from the lookup leaves the code and description empty, but
                // the rest of the entry is still written.
                if (_baseVoicesById.TryGetValue(absence.IdVoice, out var baseVoice))
                {
                    baseVoiceInfo = baseVoice.GetCodeAndDescription();
                }

                htmlBuilder.Append(baseVoiceInfo).AppendSpace();

                // Unlike the cell, the tooltip always shows two decimals, e.g. 4 hours as "4.00",
                // followed by the localized hours label in lower case.
                if (absence.Hours > 0 && absence.Hours < 24)
                {
                    htmlBuilder.AppendFormat("{0:0.00} {1} ", absence.Hours, AppStrings.Commons_Hours.ToLower());
                }

                htmlBuilder.AppendBreakLine();

                // The time range line is added only when the start and end times of day differ.
                if (absence.FromTime.TimeOfDay != absence.ToTime.TimeOfDay)
                {
                    htmlBuilder.Append(absence.FromTime.ToShortTimeString() + " - " + absence.ToTime.ToShortTimeString());
                    htmlBuilder.AppendBreakLine();
                }

                if (!string.IsNullOrWhiteSpace(absence.Remarks))
                {
                    htmlBuilder.AppendBreakLine(absence.Remarks);
                }

                htmlBuilder.AppendBreakLine();
            }

            var tooltip = htmlBuilder.ToString();
            // The last entry ends with a break line. When the text ends with "<br/>", that single
            // suffix is removed.
            if (tooltip.EndsWith("<br/>"))
            {
                tooltip = tooltip.Substring(0, tooltip.Length - "<br/>".Length);
            }

            return tooltip;
        }
    }
}
