using System;

namespace Gallerio.Zenrinia.Dto.Company;

/// <summary>
/// The DTO's start date and possibly end date of an employee relation.
/// </summary>
/// <param name="StartDate">Start date of the period.</param>
/// <param name="EndDate">End date of the period. May be null.</param>
public record EmployeePeriodDTO(long IdEmployee, DateTime StartDate, DateTime? EndDate);
