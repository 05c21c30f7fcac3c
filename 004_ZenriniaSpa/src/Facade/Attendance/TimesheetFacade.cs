/*
 * Turns the server's timesheet data into grid rows and passes timesheet and clocking writes on to
 * the two Rpcs. The two read methods fill gaps so that every asked employee or day has a row, then
 * build each row through CreateRow, which filters and orders clockings and results by the causals
 * and voices the caller passed. A write with a compute flag calls ForceComputeDaysAsync only after
 * its own call has completed, so the computation sees the change. For a clocking, the day computed
 * is the date part of its final clocking time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Facade.Attendance.Data;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Attendance.Clocking;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Rpc.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Jobs.Data;

namespace Zenrinia.Spa.Facade.Attendance
{
    /// <summary>
    /// Timesheet operations over the timesheet and clocking Rpcs. A write that takes a compute flag
    /// computes the touched days of the employee again after the change.
    /// </summary>
    public class TimesheetFacade : ITimesheetFacade
    {
        private readonly ITimesheetRpc _timesheetRpc;
        private readonly IClockingRpc _clockingRpc;

        public TimesheetFacade(ITimesheetRpc timesheetRpc, IClockingRpc clockingRpc)
        {
            _timesheetRpc = timesheetRpc;
            _clockingRpc = clockingRpc;
        }

        public async Task AssignTimetableToDaysAsync(long idCompany, long idEmployee, long? idTimetable, IEnumerable<DateTime> days, bool compute)
        {
            // The days are read into an array once, so the assignment and the computation get the
            // same dates. False keeps no computation log.
            var dates = days.ToArray();
            await _timesheetRpc.AssignTimetableToDaysAsync(idEmployee, idTimetable, dates);

            if (compute)
                await ForceComputeDaysAsync(idCompany, idEmployee, dates, false);
        }

        /// <summary>
        /// One row per employee, for the one day asked; an employee the server sent no data for gets
        /// an empty row, as a day does in the monthly timesheet.
        /// </summary>
        public async Task<TimesheetDataModel> GetDailyTimesheetDataModelAsync(GetDailyTimesheetDataModelArgs args)
        {
            // The server may answer with several blocks, each with its own days, jobs and totals;
            // the steps below merge them.
            var results = await _timesheetRpc.GetDailyTimesheetDataAsync(new GetDailyTimesheetDataArgs
            {
                IdCompaniesGroup = args.IdCompaniesGroup,
                IdCompany = args.IdCompany,
                IdEmployees = args.IdEmployees,
                Date = args.Date
            });

            // Example: employees 1, 2 and 3 asked and days sent for 1 and 3; employee 2 is added
            // with an empty day dated args.Date, after the server's rows.
            var daysData = results.SelectMany(o => o.DaysData).ToList();
            daysData.AddRange(args.IdEmployees.Except(daysData.Select(o => o.IdEmployee))
                .Select(o => new TimesheetDayData { Date = args.Date, IdEmployee = o }));
            var model = new TimesheetDataModel
            {
                Rows = daysData
                    .Select(o => CreateRow(o.Date, o, args.BaseVoices, args.ClockingCausals, false))
                    .ToArray(),
                JobListItems = MergeJobs(results.SelectMany(o => o.JobsList))
            };
            // Totals of the same key are added across blocks; a key not yet seen starts from its
            // default. Example: 30 in one block and 15 in another give 45.
            foreach (var total in results.SelectMany(o => o.Totals))
                model.Totals[total.Key] = model.Totals.GetValueOrDefault(total.Key) + total.Value;

            return model;
        }

        /// <summary>
        /// One row per day from FromDate to ToDate; a day the server sent no data for gets an empty
        /// row.
        /// </summary>
        public async Task<TimesheetDataModel> GetTimesheetDataModelAsync(GetTimesheetDataModelArgs args)
        {
            var result = await _timesheetRpc.GetTimesheetDataAsync(new GetTimesheetDataArgs
            {
                IdCompaniesGroup = args.IdCompaniesGroup,
                IdCompany = args.IdCompany,
                IdEmployee = args.IdEmployee,
                FromDate = args.FromDate,
                ToDate = args.ToDate
            });

            // Days are keyed by their date part. If the server sends two entries for one date, the
            // first is kept instead of ToDictionary throwing.
            var daysByDate = result.DaysData.GroupBy(o => o.Date.Date).ToDictionary(o => o.Key, o => o.First());

            var rows = new List<TimesheetRowModel>();
            // Only the date parts count, and both ends are included: 1st to 3rd gives three rows.
            // A ToDate before FromDate gives no rows.
            for (var date = args.FromDate.Date; date <= args.ToDate.Date; date = date.AddDays(1))
            {
                if (!daysByDate.TryGetValue(date, out var dayData))
                    dayData = new TimesheetDayData { Date = date, IdEmployee = args.IdEmployee };

                rows.Add(CreateRow(date, dayData, args.BaseVoices, args.ClockingCausals, args.IsEmployeeUser));
            }

            var model = new TimesheetDataModel
            {
                Rows = rows,
                JobListItems = MergeJobs(result.JobsList)
            };
            // With a single result there is nothing to add up, so each total is copied as it is.
            foreach (var total in result.Totals)
                model.Totals[total.Key] = total.Value;

            return model;
        }

        /// <summary>
        /// A clocking that came from a terminal, an import or a request is kept: the edited values
        /// replace it with a new clocking. A manual clocking, or a new one, is saved as it is.
        /// </summary>
        public async Task SaveClockingAndReplaceIfNotManualAsync(Clocking2 clocking, bool compute)
        {
            // An Id above zero marks a stored clocking; zero or less is a new one, which is always
            // saved, whatever its source.
            if (clocking.Id > 0 && clocking.Source != ClockingSourceType2.Manual)
                await _clockingRpc.ReplaceClockingAsync(clocking.Id, clocking);
            else
                await _clockingRpc.SaveClockingAsync(clocking);

            if (compute)
                await ForceComputeDayAsync(clocking.IdCompany, clocking.IdAssociatedEmployee, clocking.FinalDateTimeClocking.Date, false);
        }

        public async Task DeleteOrHideClockingAsync(Clocking2 clocking, bool compute)
        {
            // The day to compute again comes from the clocking object passed in, not from the
            // server after the deletion.
            await _clockingRpc.DeleteOrHideClockingAsync(clocking.Id);

            if (compute)
                await ForceComputeDayAsync(clocking.IdCompany, clocking.IdAssociatedEmployee, clocking.FinalDateTimeClocking.Date, false);
        }

        /// <summary>
        /// The single day goes through the same path as several days.
        /// </summary>
        public Task<ForceComputeDaysResult> ForceComputeDayAsync(long idCompany, long idEmployee, DateTime dayDate, bool recordComputationLog)
        {
            return ForceComputeDaysAsync(idCompany, idEmployee, new[] { dayDate }, recordComputationLog);
        }

        public async Task<ForceComputeDaysResult> ForceComputeDaysAsync(long idCompany, long idEmployee, IEnumerable<DateTime> dayDates, bool recordComputationLog)
        {
            // The call is made for this one employee only. The log is copied whether or not it was
            // asked for; without it, it is whatever the server returns.
            var result = await _timesheetRpc.ForceComputeDatesAsync(idCompany, new[] { idEmployee }, dayDates, true, recordComputationLog);

            return new ForceComputeDaysResult { ComputationLog = result.ComputationLog };
        }

        /// <summary>
        /// This method and the four below forward to the Rpc as they are, with no computation after
        /// them.
        /// </summary>
        public Task SetWorkingDaysAsManual(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays, IEnumerable<DateTime> dates)
        {
            return _timesheetRpc.SetWorkingDaysAsManual(idCompany, idEmployee, idWorkingDays, dates);
        }

        public Task SetManualWorkingDayAsNotRecalculated(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays)
        {
            return _timesheetRpc.SetManualWorkingDayAsNotRecalculated(idCompany, idEmployee, idWorkingDays);
        }

        public Task SetWorkingDaysAsAutomatic(long idCompany, long idEmployee, IEnumerable<long> idWorkingDays)
        {
            return _timesheetRpc.SetWorkingDaysAsAutomatic(idCompany, idEmployee, idWorkingDays);
        }

        public Task DeleteManualResult(long idCompany, long idCurrentResult)
        {
            return _timesheetRpc.DeleteManualResult(idCompany, idCurrentResult);
        }

        public Task SaveManualResult(long idCompany, IEnumerable<long> idEmployees, IEnumerable<DateTime> dates, CurrentResult2 currentResult)
        {
            return _timesheetRpc.SaveManualResult(idCompany, idEmployees, dates, currentResult);
        }

        /// <summary>
        /// The server records the authorization and computes the days in the same call.
        /// </summary>
        public Task CreateOvertimeAuthorizedRequestAndComputeAsync(long idCompany, long idEmployee, IEnumerable<DateTime> dates,
            TimeSpan maxTimeToAuthorize, TimeSpan forceTime)
        {
            return _timesheetRpc.AuthorizeOvertimeAsync(idCompany, idEmployee, dates, maxTimeToAuthorize, forceTime, true);
        }

        /// <summary>
        /// Clockings of causals hidden on the timesheet are left out, the others are in time order.
        /// Results follow the voice codes; an employee user does not see internal use voices.
        /// </summary>
        private static TimesheetRowModel CreateRow(DateTime date, TimesheetDayData dayData,
            IReadOnlyDictionary<long, BaseVoice2> baseVoices, IEnumerable<ClockingCausal2> clockingCausals, bool isEmployeeUser)
        {
            // The set of hidden causal ids is built again for each row.
            var hiddenCausals = clockingCausals.Where(o => o.DoNotShowOnTimeSheet).Select(o => o.Id).ToHashSet();

            var row = new TimesheetRowModel { Date = date, DayData = dayData };

            row.Clockings.AddRange(dayData.ValidClockings
                .Where(o => !hiddenCausals.Contains(o.IdClockingCausal))
                .OrderBy(o => o.FinalDateTimeClocking));

            // A result whose voice is missing from baseVoices is kept even for an employee user.
            // It sorts under an empty code, so it comes before the known voices; codes compare
            // ordinally, so "B1" comes before "a1".
            row.Results.AddRange(dayData.Results
                .Where(o => !isEmployeeUser || !baseVoices.TryGetValue(o.IdVoice, out var voice) || !voice.ForInternalUse)
                .OrderBy(o => baseVoices.TryGetValue(o.IdVoice, out var voice) ? voice.Code : string.Empty, StringComparer.Ordinal));

            return row;
        }

        /// <summary>
        /// GroupBy keeps the order in which each id first appears, so the merged list keeps the
        /// first copy of each job in its first position.
        /// </summary>
        private static JobListItemData[] MergeJobs(IEnumerable<JobListItemData> jobs) =>
            jobs.GroupBy(o => o.Id).Select(o => o.First()).ToArray();
    }
}
