/*
 * Answers whether a month, or an exact date, falls inside the current company's data visibility
 * period. The employee rule or the user rule is chosen from the application context's
 * IsEmployeeUser flag. Each call loads the company for the context's company id from the shared
 * companies state and hands the check to the company entity.
 */
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Companies;

namespace Zenrinia.Spa.Services.Companies;

/**
 * Permite para un usuario o un empleado comprobar si un mes determinado está dentro del periodo de 
 * visibilidad para él, es decir si es posible ver datos laborales en ese periodo
 */
public class DataVisibilityPeriodCheckService : IDataVisibilityPeriodCheckService
{
    private readonly CompaniesSharedStateService _companiesState;
    private readonly IApplicationContextProvider _appContext;

    public DataVisibilityPeriodCheckService(IApplicationContextProvider appContext, CompaniesSharedStateService companiesState)
    {
        _appContext = appContext;
        _companiesState = companiesState;
    }

    public Task<bool> IsInDataVisibilityPeriodAsync(int year, int month)
    {
        // A month outside 1–12 makes the DateTime constructor throw before any lookup happens.
        return IsInDataVisibilityPeriodAsync(new DateTime(year, month, 1));
    }

    public async Task<bool> IsInDataVisibilityPeriodAsync(DateTime startPeriod)
    {
        var company = await _companiesState.GetEntityAsync(_appContext.IdCompany, false);

        if (_appContext.IsEmployeeUser)
        {
            // Only the year and month of startPeriod are used, so the day is ignored.
            return company.CheckIsInEmployeeDataVisibilityPeriod(startPeriod.Year, startPeriod.Month);
        }
        else
        {
            return company.CheckIsInUserDataVisibilityPeriod(startPeriod.Year, startPeriod.Month);
        }
    }

    public async Task<bool> IsExactDateInDataVisibilityPeriodAsync(DateTime dateToCheck)
    {
        var company = await _companiesState.GetEntityAsync(_appContext.IdCompany, false);

        if (_appContext.IsEmployeeUser)
        {
            return company.CheckIsInEmployeeDataVisibilityPeriod(dateToCheck);
        }
        else
        {
            return company.CheckIsInUserDataVisibilityPeriod(dateToCheck);
        }
    }
}
