namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Different types of Employee Request
    /// </summary>
    public enum EmployeeRequestType2
    {
        /// <summary>
        /// Request for the absence of clocking
        /// </summary>
        AbsenceProof = 0,
        /// <summary>
        /// Application clockings (correction)
        /// </summary>
        Clocking = 1,
        /// <summary>
        /// Request Overtime
        /// </summary>
        Overtime = 2,
        /// <summary>
        /// Free request. This request has no effect at all on the processing. It is just an indicative that someone has made some sort of comment or informational note.
        /// </summary>
        FreeRequest = 3,
        /// <summary>
        /// This request, when approved, reverses (or cancels, hence its name) a previous request that has been previously approved.
        /// </summary>
        Cancellation = 4,
        /// <summary>
        /// Availability request
        /// </summary>
        Availability = 5,
    }
}
