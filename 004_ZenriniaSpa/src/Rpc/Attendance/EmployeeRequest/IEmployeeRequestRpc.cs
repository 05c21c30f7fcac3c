/*
 * Declares the asynchronous contract for employee requests: saving one, paged searching, approving
 * or rejecting by a responsible or by the office, deleting several, and reading them by id or by
 * creation date.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;
using Zenrinia.Spa.Util;
using Gallerio.Zenrinia.Data.Attendance.Totalizers;

namespace Zenrinia.Spa.Rpc.Attendance.EmployeeRequest
{
    public interface IEmployeeRequestRpc
    {
        /// <summary>
        /// Returns a TotalizerLimitsEvaluationResult, not the saved request.
        /// idResponsibleRequestedBy is nullable.
        /// </summary>
        Task<TotalizerLimitsEvaluationResult> SaveEmployeeRequestAsync(long idCompany, EmployeeRequest2 request, long? idResponsibleRequestedBy);

        Task<EmployeeRequest2[]> SearchEmployeeRequestsPagedAsync(PagingArgs pagingArgs, SearchEmployeeRequestsArgs args);

        Task ApproveRejectByResponsibleAsync(ApproveRejectByResponsibleArgs args);

        Task ApproveRejectByOfficeAsync(ApproveRejectByOfficeArgs args);

        /// <summary>
        /// forceDeleteEvenIfApproved is passed for the whole id list at once.
        /// </summary>
        Task DeleteAsync(long idCompany, IEnumerable<long> idRequests, bool forceDeleteEvenIfApproved);

        Task<IEnumerable<EmployeeRequest2>> GetEmployeeRequestsAsync(IEnumerable<long> idRequests);

        Task<IEnumerable<EmployeeRequest2>> GetEmployeeRequestsByCreationDateAsync(long idCompany, long idEmployee, DateTime fromDate, DateTime toDate);
    }
}
