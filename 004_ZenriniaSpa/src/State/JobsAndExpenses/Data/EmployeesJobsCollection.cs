/*
 * Indexes jobs per employee in two views, jobs assigned and jobs in use. Each view has a map from
 * employee id to job ids plus a map from job id to job. AddInNewInstance builds a new collection
 * with fresh employee maps but adds the jobs to the current job maps and shares them, so both
 * instances see them. The TryGet methods turn an employee's ids back into job objects.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.State.JobsAndExpenses.Data;

public class EmployeesJobsCollection
{
    private readonly Dictionary<long, Job2> _jobsAssignedById = new();
    private readonly Dictionary<long, Job2> _jobsInUseById = new();
    private readonly Dictionary<long, IEnumerable<long>> _idJobsAssignedByIdEmployee = new();
    private readonly Dictionary<long, IEnumerable<long>> _idJobsInUseByIdEmployee = new();

    public EmployeesJobsCollection()
    {
    }

    /// <summary>
    /// The job maps stay empty here, so any id in these lists makes the TryGet methods throw until
    /// a job with that id has been added.
    /// </summary>
    public EmployeesJobsCollection(Dictionary<long, IEnumerable<long>> idJobsAssignedByIdEmployee, Dictionary<long, IEnumerable<long>> idJobsInUseByIdEmployee)
    {
        _idJobsAssignedByIdEmployee = idJobsAssignedByIdEmployee;
        _idJobsInUseByIdEmployee = idJobsInUseByIdEmployee;
    }

    private EmployeesJobsCollection(Dictionary<long, IEnumerable<long>> idJobsAssignedByIdEmployee,
                                    Dictionary<long, Job2> jobsAssignedById,
                                    Dictionary<long, IEnumerable<long>> idJobsInUseByIdEmployee,
                                    Dictionary<long, Job2> jobsInUseById)
    {
        _idJobsAssignedByIdEmployee = idJobsAssignedByIdEmployee;
        _jobsAssignedById = jobsAssignedById;
        _idJobsInUseByIdEmployee = idJobsInUseByIdEmployee;
        _jobsInUseById = jobsInUseById;
    }

    public EmployeesJobsCollection AddInNewInstance(long idEmployee,
                                                    IEnumerable<Job2> jobsAssigned,
                                                    IEnumerable<Job2> jobsInUse)
    {
        var idJobsAssignedByIdEmployee = new Dictionary<long, IEnumerable<long>>();
        foreach (var keyValue in _idJobsAssignedByIdEmployee)
        {
            idJobsAssignedByIdEmployee.Add(keyValue.Key, keyValue.Value);
        }
        // The ids are a deferred Select over jobsAssigned and are enumerated again on each lookup;
        // an existing entry for idEmployee is replaced.
        idJobsAssignedByIdEmployee[idEmployee] = jobsAssigned.Select(o => o.Id);

        var idJobsInUseByIdEmployee = new Dictionary<long, IEnumerable<long>>();
        foreach (var keyValue in _idJobsInUseByIdEmployee)
        {
            idJobsInUseByIdEmployee.Add(keyValue.Key, keyValue.Value);
        }
        idJobsInUseByIdEmployee[idEmployee] = jobsInUse.Select(o => o.Id);

        // These writes change the current instance's job maps, which the returned instance shares.
        foreach (var job in jobsAssigned)
        {
            _jobsAssignedById[job.Id] = job;
        }
        foreach(var job in jobsInUse)
        {
            _jobsInUseById[job.Id] = job;
        }
        return new EmployeesJobsCollection(idJobsAssignedByIdEmployee, _jobsAssignedById, idJobsInUseByIdEmployee, _jobsInUseById);
    }

    /// <summary>
    /// Example: after adding employee 7 with assigned jobs 10 and 11, this returns true with jobs
    /// 10 and 11 in that order. For an unknown employee 8 it returns false and null.
    /// </summary>
    public bool TryGetJobsAssigned(long idEmployee, out IEnumerable<Job2>? result)
    {
        result = null;
        if (_idJobsAssignedByIdEmployee.ContainsKey(idEmployee))
        {
            var idJobs = _idJobsAssignedByIdEmployee[idEmployee];
            var jobs = new List<Job2>();
            foreach (var idJob in idJobs)
            {
                // Throws if no job with this id has been stored.
                jobs.Add(_jobsAssignedById[idJob]);
            }
            result = jobs;
            return true;
        }
        return false;
    }

    public bool TryGetJobsInUse(long idEmployee, out IEnumerable<Job2>? result)
    {
        result = null;
        if (_idJobsInUseByIdEmployee.ContainsKey(idEmployee))
        {
            var idJobs = _idJobsInUseByIdEmployee[idEmployee];
            var jobs = new List<Job2>();
            foreach (var idJob in idJobs)
            {
                jobs.Add(_jobsInUseById[idJob]);
            }
            result = jobs;
            return true;
        }
        return false;
    }

    public bool ContainsIdEmployeeKey(long idEmployee)
    {
        // Only the assigned map is checked, so an employee present only among jobs in use gives
        // false.
        return _idJobsAssignedByIdEmployee.ContainsKey(idEmployee);
    }

}
