/*
 * Defines plain data holders for job queries: an employee's assigned and other in-use jobs, a flat
 * job list row built from its gRPC DTO, and the arguments for a job-entries info query.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Model.Jobs;

namespace Zenrinia.Spa.Rpc.Jobs.Data;

public class GetEmployeeJobsResult
{
    public IEnumerable<Job2> AssignedJobs { get; set; } = Enumerable.Empty<Job2>();
    public IEnumerable<Job2> OtherJobsInUse { get; set; } = Enumerable.Empty<Job2>();
}
public class JobListItemData 
{
    public long Id { get; set; }
    
    public string Label { get; set; } = string.Empty;
    
    public long? IdParent { get; set; }
    
    public int Level { get; set; }

    public bool Closed { get; set; }
    
    /// <summary>
    /// Copies each DTO field one to one into a new instance.
    /// </summary>
    public static JobListItemData FromDto(JobListItemDto dto) => new()
    {
        Closed = dto.Closed,
        Id = dto.Id,
        IdParent = dto.IdParent,
        Label = dto.Label,
        Level = dto.Level
    };
}
public class GetJobEntriesInfoArgs
{
    public long IdCompany { get; set; }

    /// <summary>
    /// Initialized with null!, so it must be assigned before use; unlike the nullable filters
    /// below, it has no empty default.
    /// </summary>
    public IEnumerable<long> IdEmployees { get; set; } = null!;

    public DateTime FromDate { get; set; }

    public DateTime ToDate { get; set; }

    /// <summary>
    /// Defaults to TimeFormat.Exhibition when the caller does not set it.
    /// </summary>
    public TimeFormat TimeFormat { get; set; } = TimeFormat.Exhibition;

    public bool? WithGeneratedValue { get; set; }

    public IEnumerable<long>? IdJobFilter { get; set; }
    
    public IEnumerable<long?>? IdCustomerFilter { get; set; }
    
    public IEnumerable<long>? IdCustomer2Filter { get; set; }
    
    public bool IncludeClosedJobs { get; set; }
}
