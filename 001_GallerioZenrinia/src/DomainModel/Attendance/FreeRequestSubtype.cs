namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// This is use to store extra information related to a free request type.<para />
    /// </summary>
    public enum FreeRequestSubtype
    {
        /// <summary>
        /// No additional information
        /// </summary>
        None,
        /// <summary>
        /// Upon approval launches the computation task for generating attendance result totalizers.
        /// </summary>
        GenerateAttendanceResult
    }
}
