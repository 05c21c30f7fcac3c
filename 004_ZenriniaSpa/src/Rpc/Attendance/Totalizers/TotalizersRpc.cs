/*
 * Turns each totalizer operation into one gRPC request and maps the reply back to domain objects.
 * Every method builds a request from its arguments, appends any id lists after the initializer,
 * and awaits a single call on the shared client. Where the reply has data, it is converted with
 * the ToEntity/ToEntities extensions or, for totalizer values, with ToResult. Dates go out through
 * AsTimestampNoUtc and the proposed closing date comes back through AsDateNoUtcNotNull. The class
 * keeps no state beyond the injected client, so the calls need no particular order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.Totalizers;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Totalizers
{
    /// <summary>
    /// Thin wrapper over the totalizers gRPC client: totalizers assigned to employees, their
    /// computation, closing and values. Call failures propagate as RpcException.
    /// </summary>
    public class TotalizersRpc : ITotalizersRpc
    {
        /// <summary>
        /// The generated client is injected and used by every call; this class creates no channel
        /// of its own.
        /// </summary>
        private readonly TotalizersGrpcService.TotalizersGrpcServiceClient _totalizersClient;

        public TotalizersRpc(TotalizersGrpcService.TotalizersGrpcServiceClient totalizersClient)
        {
            _totalizersClient = totalizersClient;
        }

        /// <summary>
        /// Assigns a copy of the model to every listed employee. The assigned totalizers come back
        /// only with returnAssignedTotalizers; otherwise the result is empty.
        /// </summary>
        public async Task<IEnumerable<AssignedTotalizer2>> AssignTotalizerAsync(long idCompany, IEnumerable<long> idEmployees,
            AssignedTotalizer2 assignedTotalizerModel, TotalizerAssignMode assignMode, bool returnAssignedTotalizers)
        {
            var request = new AssignTotalizerRequest
            {
                IdCompany = idCompany,
                AssignedTotalizerModel = assignedTotalizerModel.ToDto(),
                // The 001 enum and the gRPC enum share their numeric values.
                AssignMode = (Zenrinia.Grpc.Model.Attendance.TotalizerAssignMode)(int)assignMode,
                ReturnAssignedTotalizers = returnAssignedTotalizers
            };
            // Repeated fields on generated protobuf messages have no setter, so the ids are
            // appended here; the sequence is enumerated once, at this point.
            request.IdEmployees.AddRange(idEmployees);

            var response = await _totalizersClient.AssignTotalizerAsync(request);

            // Only the repeated list of the reply is read, and it is mapped with the ToEntities
            // extension.
            return response.AssignedTotalizers.ToEntities();
        }

        public async Task CloseAssignedTotalizersAsync(long idCompany, IEnumerable<long> idAssignedTotalizers, DateTime closingDate)
        {
            var request = new CloseAssignedTotalizersRequest
            {
                IdCompany = idCompany,
                ClosingDate = closingDate.AsTimestampNoUtc()
            };
            // All listed totalizers go in one request with the same closingDate, which is
            // converted like every other date in this class.
            request.IdAssignedTotalizers.AddRange(idAssignedTotalizers);

            // The reply carries nothing this method reads, so the await completing is the only
            // sign that the call went through.
            await _totalizersClient.CloseAssignedTotalizersAsync(request);
        }

        /// <summary>
        /// With forceRecalculate the values are computed again from forceRecalculateFromDate, or
        /// from the start when it is null.
        /// </summary>
        public async Task ComputeTotalizersAsync(long idCompany, IEnumerable<long> idAssignedTotalizers, bool forceRecalculate, DateTime? forceRecalculateFromDate)
        {
            // The date is converted and sent whether or not forceRecalculate is set; this method
            // does not check that the two agree.
            var request = new ComputeTotalizersRequest
            {
                IdCompany = idCompany,
                ForceRecalculate = forceRecalculate,
                ForceRecalculateFromDate = forceRecalculateFromDate.AsTimestampNoUtc()
            };
            request.IdAssignedTotalizers.AddRange(idAssignedTotalizers);

            await _totalizersClient.ComputeTotalizersAsync(request);
        }

        public async Task DeleteTotalizersAsync(long idCompany, IEnumerable<long> idAssignedTotalizers)
        {
            // Only the company and the ids are sent, and the reply is not read.
            var request = new DeleteTotalizersRequest { IdCompany = idCompany };
            request.IdAssignedTotalizers.AddRange(idAssignedTotalizers);

            await _totalizersClient.DeleteTotalizersAsync(request);
        }

        public async Task<AssignedTotalizer2> GetAssignedTotalizerAsync(long idAssignedTotalizer)
        {
            // The lookup is by id alone; no company id is part of this request.
            var response = await _totalizersClient.GetAssignedTotalizerAsync(new GetAssignedTotalizerRequest { Id = idAssignedTotalizer });

            // Null when the response carries no assigned totalizer.
            return response.AssignedTotalizer?.ToEntity();
        }

        /// <summary>
        /// Returns the date the server proposes for closing one assigned totalizer; passing it on
        /// to CloseAssignedTotalizersAsync is left to the caller.
        /// </summary>
        public async Task<DateTime> GetProposedClosingDateAsync(long idAssignedTotalizer)
        {
            var response = await _totalizersClient.GetProposedClosingDateAsync(new GetProposedClosingDateRequest { IdAssignedTotalizer = idAssignedTotalizer });

            return response.ProposedClosingDate.AsDateNoUtcNotNull();
        }

        /// <summary>
        /// Null atDate means the values at today.
        /// </summary>
        public async Task<GetTotalizersValuesResult> GetTotalizersValuesForEmployeeAsync(long idEmployee, long idCompany,
            long idCompaniesGroup, DateTime? atDate, bool includeResponsibleSubordinatesData = false)
        {
            // Both value lookups share ToResult, so this method differs from
            // GetTotalizersValuesAsync only in the employee id and the subordinates flag it sends.
            var response = await _totalizersClient.GetTotalizersValuesForEmployeeAsync(new GetTotalizersValuesForEmployeeRequest
            {
                IdEmployee = idEmployee,
                IdCompany = idCompany,
                IdCompaniesGroup = idCompaniesGroup,
                AtDate = atDate.AsTimestampNoUtc(),
                IncludeResponsibleSubordinatesData = includeResponsibleSubordinatesData
            });

            return ToResult(response.Values);
        }

        public async Task<GetTotalizersValuesResult> GetTotalizersValuesAsync(long idCompany, long idCompaniesGroup, DateTime? atDate)
        {
            var response = await _totalizersClient.GetTotalizersValuesAsync(new GetTotalizersValuesRequest
            {
                IdCompany = idCompany,
                IdCompaniesGroup = idCompaniesGroup,
                AtDate = atDate.AsTimestampNoUtc()
            });

            return ToResult(response.Values);
        }

        /// <summary>
        /// Builds the result from the values DTO: the assigned totalizers go through ToEntities,
        /// and each future value is cast to decimal under its unchanged key. For example, an entry
        /// with key 7 and value 12.5 becomes 7 → 12.5m.
        /// </summary>
        private static GetTotalizersValuesResult ToResult(TotalizersValuesDto values) =>
            new()
            {
                AssignedTotalizers = values.AssignedTotalizers.ToEntities(),
                FutureValues = values.FutureValues.ToDictionary(o => o.Key, o => (decimal)o.Value)
            };
    }
}
