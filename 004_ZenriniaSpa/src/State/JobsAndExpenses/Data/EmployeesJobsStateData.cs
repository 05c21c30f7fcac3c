/*
 * Wraps one EmployeesJobsCollection so it can be held as a single read-only state value.
 */
namespace Zenrinia.Spa.State.JobsAndExpenses.Data;

public class EmployeesJobsStateData
{
    public EmployeesJobsStateData(EmployeesJobsCollection employeesJobsCollection)
    {
        EmployeesJobs = employeesJobsCollection;
    }

    public EmployeesJobsCollection EmployeesJobs { get; }
}
