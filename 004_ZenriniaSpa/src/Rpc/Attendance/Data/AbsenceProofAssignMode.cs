/*
 * Lists the three modes for assigning an absence proof.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Rpc.Attendance.Data;

public enum AbsenceProofAssignMode
{
    /// <summary>
    /// The values are implicit: Enqueue is 0, AssignIfMissing is 1 and Replace is 2, so reordering
    /// the members changes them.
    /// </summary>
    Enqueue,
    AssignIfMissing,
    Replace
}
