namespace Gallerio.Zenrinia.Data.Attendance
{
    /// <summary>
    /// Contains a value indicating whether an employee is present or absent.<para />
    /// Includes other information e.g. last clocking date
    /// </summary>
    public class AbsentPresentData
    {
        /// <summary>
        /// Employee identifier
        /// </summary>
        public long IdEmployee { get; set; }

        /// <summary>
        /// Indicates whether a an employee is present or absent
        /// </summary>
        public bool IsPresent { get; set; }

        /// <summary>
        /// Desc with absence demands
        /// </summary>
        public string AbsenceProofs { get; set; } = string.Empty;
       
        /// <summary>
        /// Date of the last entry
        /// </summary>
        public DateTime? LastClockIn { get; set; }

        /// <summary>
        /// Date of the last exit
        /// </summary>
        public DateTime? LastClockOut { get; set; }

        /// <summary>
        /// Identifier of the terminal from which the entry was made
        /// </summary>
        public string TerminalId { get; set; } = string.Empty;

        /// <summary>
        /// Identifier of the terminal from which the output was made
        /// </summary>
        public string AccessTerminalId { get; set; } = string.Empty;

        /// <summary>
        /// Id of exit/entrance causal
        /// </summary>
        public long? IdClockingCausal { get; set; }
    }
}
