/*
 * Asynchronous checks of whether a date is in the data visibility period, given as a period start,
 * as a year and month, or as an exact date.
 */
using System;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Services.Companies;

public interface IDataVisibilityPeriodCheckService {
        
    Task<bool> IsInDataVisibilityPeriodAsync(DateTime startPeriod);

    Task<bool> IsInDataVisibilityPeriodAsync(int year, int month);

    Task<bool> IsExactDateInDataVisibilityPeriodAsync(DateTime dateToCheck);
}
