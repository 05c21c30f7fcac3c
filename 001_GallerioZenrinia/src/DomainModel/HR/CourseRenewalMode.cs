namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Describes how a course will be renewed instead of just generating a new missing course for the employee.<para />
    /// <para />
    /// Important. Renewal is tried once and, if user wishes to renove the course in a distint way the new course needs to be deleted.
    /// </summary>
    public enum CourseRenewalMode
    {
        /// <summary>
        /// Renews a course by adding new course with the same time schedule.<para />
        /// A course with asosiated sessions is consider to be non-renewable (renewal will fail).
        /// </summary>
        NewCourse,
        /// <summary>
        /// Renews a course by modifying its course validity expiry date by adding the number of validity expiry renewal hours/days/months to total time.<para />
        /// This operation is applicable only in courses without sessions associated.
        /// </summary>
        TrainingTime
    }
}
