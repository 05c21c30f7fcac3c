/*
 * Carries employee requests between the Spa and the employee request gRPC client: saving a request
 * with a totalizer limit check, paged search, approval or rejection by a responsible or by the
 * office, deletion, and two ways of reading requests back. Each method builds one protobuf
 * request, puts id lists into repeated fields after the initializer, awaits one call and maps the
 * reply to EmployeeRequest2 entities or a TotalizerLimitsEvaluationResult. The injected client is
 * the only state, so the methods can be called in any order. Approval and delete return nothing,
 * so their success shows only as the lack of an RpcException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance.Totalizers;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.EmployeeRequest;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.EmployeeRequest
{
    /// <summary>
    /// Thin wrapper over the employee request gRPC client. Call failures propagate as RpcException.
    /// </summary>
    public class EmployeeRequestRpc : IEmployeeRequestRpc
    {
        private readonly EmployeeRequestGrpcService.EmployeeRequestGrpcServiceClient _employeeRequestClient;

        public EmployeeRequestRpc(EmployeeRequestGrpcService.EmployeeRequestGrpcServiceClient employeeRequestClient)
        {
            _employeeRequestClient = employeeRequestClient;
        }

        /// <summary>
        /// A set idResponsibleRequestedBy saves the request on behalf of the employee. The result
        /// tells whether the request breaks a totalizer's limits.
        /// </summary>
        public async Task<TotalizerLimitsEvaluationResult> SaveEmployeeRequestAsync(long idCompany, EmployeeRequest2 request, long? idResponsibleRequestedBy)
        {
            // IdResponsibleRequestedBy takes the nullable value directly, so a null reaches the
            // server as an unset field rather than as zero.
            var response = await _employeeRequestClient.SaveEmployeeRequestAsync(new SaveEmployeeRequestRequest
            {
                IdCompany = idCompany,
                Request = request.ToDto(),
                IdResponsibleRequestedBy = idResponsibleRequestedBy
            });

            var evaluation = response.TotalizerLimitsEvaluation;
            // A missing evaluation is read as no violation. The shared NoViolationsInstace is
            // returned instead of null, so callers get an object from both paths.
            if (evaluation == null)
                return TotalizerLimitsEvaluationResult.NoViolationsInstace;

            return new TotalizerLimitsEvaluationResult(evaluation.IdEmployee, evaluation.IdTotalizerDefinition)
            {
                LimitExceededMinutes = evaluation.LimitExceededMinutes,
                RemainingMinutes = evaluation.RemainingMinutes,
                MaximumExceededMinutes = evaluation.MaximumExceededMinutes
            };
        }

        public async Task<EmployeeRequest2[]> SearchEmployeeRequestsPagedAsync(PagingArgs pagingArgs, SearchEmployeeRequestsArgs args)
        {
            // Paging and filters travel together, and no total count is read from the reply. Each
            // enum filter is paired with a FilterBy flag, and the enum value is sent whatever the
            // flag says.
            var request = new SearchEmployeeRequestsPagedRequest
            {
                PageIndex = pagingArgs.PageIndex,
                PageSize = pagingArgs.PageSize,
                IdCompany = args.IdCompany,
                FromDate = args.FromDate.AsTimestampNoUtc(),
                ToDate = args.ToDate.AsTimestampNoUtc(),
                FilterByType = args.FilterByType,
                // The 001 enums and the gRPC enums share their numeric values.
                RequestType = (Zenrinia.Grpc.Model.Attendance.EmployeeRequestType)(int)args.RequestType,
                FilterByState = args.FilterByState,
                RequestState = (Zenrinia.Grpc.Model.Attendance.EmployeeRequestState)(int)args.RequestState,
                FilterByDetailState = args.FilterByDetailState,
                DetailState = (Zenrinia.Grpc.Model.Attendance.EmployeeRequestApprovalState)(int)args.DetailState
            };
            // A null IdEmployeesOnly makes AddRange throw before the call is made.
            request.IdEmployeesOnly.AddRange(args.IdEmployeesOnly);

            var response = await _employeeRequestClient.SearchEmployeeRequestsPagedAsync(request);

            // ToArray materializes the page, so the caller gets a fixed array.
            return response.Requests.ToEntities().ToArray();
        }

        public async Task ApproveRejectByResponsibleAsync(ApproveRejectByResponsibleArgs args)
        {
            // ApprovalComment is a protobuf string, which cannot hold null, so a missing comment
            // is sent as an empty string.
            var request = new ApproveRejectByResponsibleRequest
            {
                IdResponsible = args.IdResponsible,
                Approved = args.Approved,
                ApprovalComment = args.ApprovalComment ?? string.Empty
            };
            request.IdRequests.AddRange(args.IdRequests);

            await _employeeRequestClient.ApproveRejectByResponsibleAsync(request);
        }

        public async Task ApproveRejectByOfficeAsync(ApproveRejectByOfficeArgs args)
        {
            // The office variant has no responsible id. Otherwise it sends the same fields as the
            // responsible variant.
            var request = new ApproveRejectByOfficeRequest
            {
                Approved = args.Approved,
                ApprovalComment = args.ApprovalComment ?? string.Empty
            };
            request.IdRequests.AddRange(args.IdRequests);

            await _employeeRequestClient.ApproveRejectByOfficeAsync(request);
        }

        /// <summary>
        /// Approved requests are deleted only with forceDeleteEvenIfApproved.
        /// </summary>
        public async Task DeleteAsync(long idCompany, IEnumerable<long> idRequests, bool forceDeleteEvenIfApproved)
        {
            // The ids go into a repeated field after the initializer. A null sequence makes
            // AddRange throw before the call.
            var request = new DeleteEmployeeRequestsRequest
            {
                IdCompany = idCompany,
                ForceDeleteEvenIfApproved = forceDeleteEvenIfApproved
            };
            request.IdRequests.AddRange(idRequests);

            await _employeeRequestClient.DeleteEmployeeRequestsAsync(request);
        }

        public async Task<IEnumerable<EmployeeRequest2>> GetEmployeeRequestsAsync(IEnumerable<long> idRequests)
        {
            var request = new GetEmployeeRequestsRequest();
            request.IdRequests.AddRange(idRequests);

            var response = await _employeeRequestClient.GetEmployeeRequestsAsync(request);

            return response.Requests.ToEntities();
        }

        public async Task<IEnumerable<EmployeeRequest2>> GetEmployeeRequestsByCreationDateAsync(long idCompany, long idEmployee, DateTime fromDate, DateTime toDate)
        {
            var response = await _employeeRequestClient.GetEmployeeRequestsByCreationDateAsync(new GetEmployeeRequestsByCreationDateRequest
            {
                IdCompany = idCompany,
                IdEmployee = idEmployee,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc()
            });

            return response.Requests.ToEntities();
        }
    }
}
