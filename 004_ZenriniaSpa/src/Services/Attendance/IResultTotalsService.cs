/*
 * Produces result totals grid data for the given employees of one company and companies group,
 * between two dates, for a period type and time format, plus a total row over the named fields.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Data.Attendance;

namespace Zenrinia.Spa.Services.Attendance;

public interface IResultTotalsService {

    Task<Data.ResultTotalsDataForGrid> GetResultTotalsDataForGridAsync(
        long idCompaniesGroup,
        long idCompany, 
        IEnumerable<long> idEmployees,
        DateTime fromDate, DateTime untilDate, 
        ResultTotalPeriodType periodType, 
        TimeFormat timeFormat, 
        IEnumerable<string> fieldNamesForTotalRow);
}
