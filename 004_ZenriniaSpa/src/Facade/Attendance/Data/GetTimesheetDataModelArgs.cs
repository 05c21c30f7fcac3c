using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Facade.Attendance.Data;

/// <summary>
/// The days of one employee from FromDate to ToDate, both included, with the voices and causals
/// that decide which results and clockings the rows show.
/// </summary>
public class GetTimesheetDataModelArgs
{
    public GetTimesheetDataModelArgs(DateTime fromDate, DateTime toDate, long idCompaniesGroup, long idCompany,
        long idEmployee, IReadOnlyDictionary<long, BaseVoice2> baseVoices, IEnumerable<ClockingCausal2> clockingCausals,
        bool isEmployeeUser)
    {
        FromDate = fromDate;
        ToDate = toDate;
        IdCompaniesGroup = idCompaniesGroup;
        IdCompany = idCompany;
        IdEmployee = idEmployee;
        BaseVoices = baseVoices;
        ClockingCausals = clockingCausals;
        IsEmployeeUser = isEmployeeUser;
    }

    public DateTime FromDate { get; }

    public DateTime ToDate { get; }

    public long IdCompaniesGroup { get; }

    public long IdCompany { get; }

    public long IdEmployee { get; }

    public IReadOnlyDictionary<long, BaseVoice2> BaseVoices { get; }

    public IEnumerable<ClockingCausal2> ClockingCausals { get; }

    /// <summary>
    /// An employee looking at the own timesheet does not see the results of internal use voices.
    /// </summary>
    public bool IsEmployeeUser { get; }
}
