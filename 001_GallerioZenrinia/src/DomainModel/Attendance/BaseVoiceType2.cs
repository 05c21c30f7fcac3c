namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Base voices Type
    /// </summary>
    public enum BaseVoiceType2
    {
        /// <summary>
        /// Impacts on the total worked time
        /// </summary>
        Presence = 0,
        /// <summary>
        /// Impacts non-worked quotas
        /// </summary>
        Absence = 1,
        /// <summary>
        /// Modification of worked time
        /// </summary>
        Overtime = 2,
        /// <summary>
        /// Without incidence in time either positively or negatively
        /// </summary>
        Other = 3,
        /// <summary>
        /// This type is used to handle totalization of numerical data at resulting days.<para />
        /// Does not represent minutes, and cannot be used to be totalized using the sum voice operator.
        /// </summary>
        Numeric = 4,
    }
}
