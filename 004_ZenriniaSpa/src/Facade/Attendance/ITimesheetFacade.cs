/*
 * Declares the asynchronous timesheet facade: loading timesheet data models, editing clockings,
 * assigning timetables, switching working days between manual and automatic handling, storing
 * manual results and forcing day computation. Several mutating calls take a compute flag so the
 * caller chooses whether a recalculation follows the change. The force-compute calls instead
 * return a ForceComputeDaysResult.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Grpc.Core;
using Telerik.Blazor.Components;
using Zenrinia.DomainModel.Metadata;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Attendance.Timesheet;
using Zenrinia.Spa.Facade.Attendance.Data;
using Zenrinia.Spa.Model.Attendance.Timesheet;
using Zenrinia.Spa.Rpc.Attendance.AbsenceProof;
using Zenrinia.Spa.Rpc.Attendance.Clocking;
using Zenrinia.Spa.Rpc.Attendance.Timesheet;

namespace Zenrinia.Spa.Facade.Attendance
{
    public interface ITimesheetFacade
    {
        /// <summary>
        /// The same idTimetable applies to every date in days, and the nullable type lets it be
        /// null.
        /// </summary>
        Task AssignTimetableToDaysAsync(long idCompany, long idEmployee, long? idTimetable, IEnumerable<DateTime> days, bool compute);

        Task<TimesheetDataModel> GetDailyTimesheetDataModelAsync(GetDailyTimesheetDataModelArgs args);

        Task<TimesheetDataModel> GetTimesheetDataModelAsync(GetTimesheetDataModelArgs args);

        Task SaveClockingAndReplaceIfNotManualAsync(Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 clocking, bool compute);
        
        Task DeleteOrHideClockingAsync(Gallerio.Zenrinia.DomainModel.Attendance.Clocking2 clocking, bool compute);

        /// <summary>
        /// Takes one date where ForceComputeDaysAsync takes a sequence. Both return
        /// ForceComputeDaysResult, and recordComputationLog is chosen per call.
        /// </summary>
        Task<ForceComputeDaysResult> ForceComputeDayAsync(long idCompany, long idEmployee,
            DateTime dayDate, bool recordComputationLog);
        
        Task<ForceComputeDaysResult> ForceComputeDaysAsync(long idCompany, long idEmployee,
            IEnumerable<DateTime> dayDates,  bool recordComputationLog);

        /// <summary>
        /// Unlike the other two working-day mode setters, this one takes dates as well as
        /// working-day ids.
        /// </summary>
        Task SetWorkingDaysAsManual(long idCompany, long idEmployee,
            IEnumerable<long> idWorkingDays, IEnumerable<DateTime> dates);
        
        Task SetManualWorkingDayAsNotRecalculated(long idCompany, long idEmployee,
            IEnumerable<long> idWorkingDays);
        
        Task SetWorkingDaysAsAutomatic(long idCompany, long idEmployee,
            IEnumerable<long> idWorkingDays);

        Task DeleteManualResult(long idCompany, long idCurrentResult);

        Task SaveManualResult(long idCompany, IEnumerable<long> idEmployees, IEnumerable<DateTime> dates,
            Gallerio.Zenrinia.DomainModel.Attendance.CurrentResult2 currentResult);
        
        Task CreateOvertimeAuthorizedRequestAndComputeAsync(long idCompany, long idEmployee, IEnumerable<DateTime> dates,
            TimeSpan maxTimeToAuthorize, TimeSpan forceTime);
    }
}
