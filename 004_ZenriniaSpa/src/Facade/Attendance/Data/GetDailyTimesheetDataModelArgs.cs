using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Facade.Attendance.Data;

/// <summary>
/// One day of the listed employees, with the voices and causals that decide which results and
/// clockings the rows show.
/// </summary>
public class GetDailyTimesheetDataModelArgs
{
    public GetDailyTimesheetDataModelArgs(DateTime date, long idCompaniesGroup, long idCompany, IEnumerable<long> idEmployees,
        IReadOnlyDictionary<long, BaseVoice2> baseVoices, IEnumerable<ClockingCausal2> clockingCausals)
    {
        Date = date;
        IdCompaniesGroup = idCompaniesGroup;
        IdCompany = idCompany;
        IdEmployees = idEmployees;
        BaseVoices = baseVoices;
        ClockingCausals = clockingCausals;
    }

    public DateTime Date { get; }

    public long IdCompaniesGroup { get; }

    public long IdCompany { get; }

    public IEnumerable<long> IdEmployees { get; }

    public IReadOnlyDictionary<long, BaseVoice2> BaseVoices { get; }

    public IEnumerable<ClockingCausal2> ClockingCausals { get; }
}
