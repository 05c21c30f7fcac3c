/*
 * Builds display names for a list of jobs from the company's jobs configuration. It reads the
 * single configuration entry from shared state. When that entry's naming sequence is non-empty, it
 * gives the sequence to a new JobNamingBuilder and loads only the area, type or customer lookups
 * the sequence mentions. Otherwise the builder falls back to each root job's own label.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.Services.JobsAndExpenses;

public class JobNamingService : IJobNamingService
{
    private readonly CompanyJobsConfigurationSharedStateService _companyJobsConfigurationState;
    private readonly CustomersSharedStateService _customersSharedStateService;
    private readonly JobAreasSharedStateService _jobAreasSharedState;
    private readonly JobTypesSharedStateService _jobTypesSharedState;

    public JobNamingService(
        CompanyJobsConfigurationSharedStateService companyJobsConfigurationState,
        CustomersSharedStateService customersSharedStateService,
        JobAreasSharedStateService jobAreasSharedState,
        JobTypesSharedStateService jobTypesSharedState)
    {
        _companyJobsConfigurationState = companyJobsConfigurationState;
        _customersSharedStateService = customersSharedStateService;
        _jobAreasSharedState = jobAreasSharedState;
        _jobTypesSharedState = jobTypesSharedState;
    }

    public async Task<Dictionary<long, string>> BuildJobNamesAsync(IEnumerable<Job2> jobs)
    {
        var builder = new JobNamingBuilder();

        //Get the company jobs configuration and set the job naming method
        var jobsConfiguration = (await _companyJobsConfigurationState.GetEntitiesAsync()).SingleOrDefault();

        if (jobsConfiguration != null)
        {
            await PopulateBuilderDataAsync(builder, jobsConfiguration);
        }

        return builder.Build(jobs);
    }

    private async Task PopulateBuilderDataAsync(JobNamingBuilder builder, CompanyJobsConfiguration2 jobsConfiguration)
    {
        var jobNamingParts = jobsConfiguration.GetJobNamingConfiguration();

        if (jobNamingParts is null || !jobNamingParts.Any())
        {
            // Returning here leaves the builder's sequence empty, so Build uses GetJobLabel for
            // root jobs.
            return;
        }

        builder.JobNamingComponentsSequence = jobNamingParts;

        if (jobNamingParts.Contains(JobNamingComponent.JobArea))
        {
            // ToDictionary throws on duplicate ids. A lookup that the sequence does not mention
            // stays null, and the builder never reads it.
            builder.JobAreas = (await _jobAreasSharedState.GetEntitiesAsync()).ToDictionary(o => o.Id);
        }

        if (jobNamingParts.Contains(JobNamingComponent.JobType))
        {
            builder.JobTypes = (await _jobTypesSharedState.GetEntitiesAsync()).ToDictionary(o => o.Id);
        }

        if (jobNamingParts.Contains(JobNamingComponent.PrimaryCustomerName))
        {
            builder.Customers = (await _customersSharedStateService.GetEntitiesAsync()).ToDictionary(o => o.Id);
        }
    }
}
