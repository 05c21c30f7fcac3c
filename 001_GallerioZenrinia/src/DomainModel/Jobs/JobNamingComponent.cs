namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    /// <summary>
    /// Parts used to build a job name. None is 0, an empty component.
    /// </summary>
    public enum JobNamingComponent
    {
        /// <summary>
        /// Empty component
        /// </summary>
        None = 0,
        /// <summary>
        /// Job Code
        /// </summary>
        JobCode = 1,
        /// <summary>
        /// Job Name
        /// </summary>
        JobName = 2,
        /// <summary>
        /// Customer name
        /// </summary>
        PrimaryCustomerName = 3,
        /// <summary>
        /// Job Type
        /// </summary>
        JobType = 4,
        /// <summary>
        /// Job area
        /// </summary>
        JobArea = 5
    }

}
