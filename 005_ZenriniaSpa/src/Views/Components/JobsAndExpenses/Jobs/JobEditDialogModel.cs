/*
 * Holds the job being edited in the job edit dialog, plus the lookup lists its inputs choose from:
 * customers, employees, job types, job areas and sub-jobs. The parameterless constructor fills
 * every list with an empty sequence, so bindings start with nothing to enumerate. The other
 * constructor stores the caller's job and sequences exactly as passed.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs;

/// <summary>
/// Defines a view model for the <see cref="JobEditDialog"/> component.
/// </summary>
public class JobEditDialogModel
{
    public JobEditDialogModel()
    {
        this.Job = new Job2();
        this.Customers = Enumerable.Empty<LongValueLabel>();
        this.Employees = Enumerable.Empty<LongValueLabel>();
        this.JobTypes = Enumerable.Empty<LongValueLabel>();
        this.JobAreas = Enumerable.Empty<LongValueLabel>();
        this.SubJobs = Enumerable.Empty<Job2>();
    }

    public JobEditDialogModel(Job2 job, IEnumerable<LongValueLabel> customers, IEnumerable<LongValueLabel> employees, IEnumerable<LongValueLabel> jobTypes, IEnumerable<LongValueLabel> jobAreas, IEnumerable<Job2> subJobs)
    {
        this.Job = job;
        this.Customers = customers;
        this.Employees = employees;
        this.JobTypes = jobTypes;
        this.JobAreas = jobAreas;
        this.SubJobs = subJobs;
    }

    public Job2 Job { get; init; }
    /// <summary>
    /// An Id of exactly 0 marks a job not yet saved, and any other value, negatives included,
    /// counts as existing. SubJobEditDialogModel treats every Id of 0 or below as new.
    /// </summary>
    public bool IsNewEntity => Job.Id == 0;

    public IEnumerable<LongValueLabel> Customers { get; set; }
    public IEnumerable<LongValueLabel> Employees { get; set; }

    public IEnumerable<LongValueLabel> JobTypes { get; set; }
    public IEnumerable<LongValueLabel> JobAreas { get; set; }
    public IEnumerable<Job2> SubJobs { get; set; }
}
