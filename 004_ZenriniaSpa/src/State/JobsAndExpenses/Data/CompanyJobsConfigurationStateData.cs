/*
 * Pairs a company id with that company's jobs configuration, which may be null.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Zenrinia.Spa.State.JobsAndExpenses.Data
{
    public record CompanyJobsConfigurationStateData(long IdCompany,
                                                    CompanyJobsConfiguration2? CompanyJobsConfiguration);
}
