/*
 * Holds the date range of an absence proof search. Both bounds are nullable and start at
 * UtilDateTime.Today.
 */
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.Attendance.AbsenceProof;

public class AbsenceProofSearchModel
{
    public DateTime? FromDate { get; set; } = UtilDateTime.Today;

    public DateTime? ToDate { get; set; } = UtilDateTime.Today;
}
