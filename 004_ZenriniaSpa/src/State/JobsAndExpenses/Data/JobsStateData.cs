/*
 * Pairs a company id with its jobs, possibly null.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.State.JobsAndExpenses.Data;

public record JobsStateData(long IdCompany, IEnumerable<Job2>? CompanyJobs);
