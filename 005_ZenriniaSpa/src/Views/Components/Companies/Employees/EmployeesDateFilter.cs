namespace Zenrinia.Spa.Views.Components.Companies.Employees;

/// <summary>
/// The employee date the employees grid filters by within the chosen period.
/// </summary>
public enum EmployeesDateFilter
{
    None,

    HiringDate,

    DismissalDate,

    BirthDate,

    CertificateDate,

    ProfessionalRegisterDate,

    ResidencePermitExpiry,

    ContractExpiry,

    TrialPeriodExpiry,

    ActiveEmployees,

    ExpensesClosingDate,

    JobsClosingDate
}
