/*
 * Declares the asynchronous contract for totalizers assigned to employees. It covers assigning
 * from a model, closing at a date, computing, deleting, reading one, proposing a closing date, and
 * reading totalizer values for a company or for one employee.
 */
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Totalizers
{
    public interface ITotalizersRpc
    {
        /// <summary>
        /// One AssignedTotalizer2 model is applied to every listed employee under a
        /// TotalizerAssignMode. returnAssignedTotalizers is the caller's flag for whether it needs
        /// the resulting sequence.
        /// </summary>
        Task<IEnumerable<AssignedTotalizer2>> AssignTotalizerAsync(
            long idCompany,
            IEnumerable<long> idEmployees,
            AssignedTotalizer2 assignedTotalizerModel,
            TotalizerAssignMode assignMode,
            bool returnAssignedTotalizers);

        Task CloseAssignedTotalizersAsync(long idCompany, IEnumerable<long> idAssignedTotalizers, DateTime closingDate);

        /// <summary>
        /// forceRecalculateFromDate is nullable and is passed alongside forceRecalculate.
        /// </summary>
        Task ComputeTotalizersAsync(long idCompany, IEnumerable<long> idAssignedTotalizers, bool forceRecalculate, DateTime? forceRecalculateFromDate);

        Task DeleteTotalizersAsync(long idCompany, IEnumerable<long> idAssignedTotalizers);

        Task<AssignedTotalizer2> GetAssignedTotalizerAsync(long idAssignedTotalizer);

        Task<DateTime> GetProposedClosingDateAsync(long idAssignedTotalizer);

        /// <summary>
        /// includeResponsibleSubordinatesData defaults to false when omitted. atDate is nullable,
        /// as in GetTotalizersValuesAsync.
        /// </summary>
        Task<GetTotalizersValuesResult> GetTotalizersValuesForEmployeeAsync(
            long idEmployee, long idCompany, long idCompaniesGroup, DateTime? atDate, bool includeResponsibleSubordinatesData = false);

        Task<GetTotalizersValuesResult> GetTotalizersValuesAsync(long idCompany, long idCompaniesGroup, DateTime? atDate);
    }
}
