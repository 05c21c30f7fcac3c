namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Absence Request Relation Type
    /// </summary>
    public enum AbsenceProofType2
    {
        /// <summary>
        /// Assigned proof of absence -> those automatically created by an employee request.
        /// </summary>
        Assigned = 0,
        /// <summary>
        /// Generates an absence prove with the whole working day.<para />
        /// Problems with absence voice duration.
        /// </summary>
        Complete = 1,
        /// <summary>
        /// Generates an absence prove that converts the totality of the working day and that is also used in calculations
        /// on a rigid band (*).<para />
        /// (*) If the employee works on a flexible schedule, the verification of the minimum amount of time in the workplace is performed by ignoring the proof of absence of this type. Otherwise (the worker works with a rigid schedule), the proof of absence of this type is valid for the clocking checks.
        /// </summary>
        CompleteRigid = 2,
        /// <summary>
        /// Partial proof of absence used in calculations on a flexible band.
        /// </summary>
        PartialFlexible = 3,
        /// <summary>
        /// It creates a proof of absence from the specified entry time (or planned time if not provided) until the end of the day (original hour end time).<para />
        /// It requires a start time of absence.<para />
        /// </summary>
        PartialRigid = 4,
        /// <summary>
        /// It creates a proof of absence from the specified entry time (or planned time if not provided) until the end of the day (original hour end time).<para />
        /// Problems with absence voice duration.
        /// </summary>
        CompleteNoClockings = 5,
        /// <summary>
        /// Generates an absence proof with the entire working day and is also used in calculations on a flexible band (*)
        /// <para />
        /// (*) If the employee works on a flexible schedule, the verification of the clocking is done normally.
        /// Otherwise (the worker works with a rigid schedule), the proof of absence of this type will be used as a reference in the 
        /// clocking checks.
        /// </summary>
        CompleteFlexible = 6,
        // The kinds below are offered by the absence proofs creation dialog; they have no number of
        // their own in the gRPC AbsenceProofType and travel as these values.
        JustificationProof = 7,
        Leave = 8,
        StaffSpecificTime = 9,
        LicenceWithBilContribution = 10,
        /// <summary>
        /// Medical certificate for a portion of the day; needs a maximum time.
        /// </summary>
        MedicalCertificatePortionOfTheDay = 11,
        /// <summary>
        /// Medical certificate for reduced activity; needs a maximum time.
        /// </summary>
        MedicalCertificateReducedActivity = 12,
        NoPresence = 13,
        ParentalLeave = 14,
        ParentalLeaveWithContribution = 15
    }
}
