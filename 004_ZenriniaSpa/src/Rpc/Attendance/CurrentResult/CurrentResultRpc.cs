/*
 * Reads computed attendance results through the current result gRPC client: one employee's results
 * grouped by day, and totals for many employees over a period. The first reply is regrouped into a
 * dictionary keyed by date. The second is handed back as the raw gRPC response, so callers of the
 * totals depend on the protobuf type directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Services.Attendance.CurrentResult;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.CurrentResult
{
    /// <summary>
    /// Thin wrapper over the current result gRPC client. Call failures propagate as RpcException.
    /// </summary>
    public class CurrentResultRpc : ICurrentResultRpc
    {
        private readonly CurrentResultGrpcService.CurrentResultGrpcServiceClient _currentResultClient;

        public CurrentResultRpc(CurrentResultGrpcService.CurrentResultGrpcServiceClient currentResultClient)
        {
            _currentResultClient = currentResultClient;
        }

        /// <summary>
        /// Both dates are included.
        /// </summary>
        public async Task<GetEmployeeCurrentResultsResult> GetEmployeeCurrentResultsAsync(long idEmployee, DateTime fromDate, DateTime toDate)
        {
            var response = await _currentResultClient.GetEmployeeCurrentResultsAsync(new GetEmployeeCurrentResultsRequest
            {
                IdEmployee = idEmployee,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc()
            });

            // Each day's Date becomes a key, so two entries with the same date would make
            // ToDictionary throw ArgumentException. A day the server sends without results still
            // gets a key.
            return new GetEmployeeCurrentResultsResult
            {
                ResultsByDate = response.Days.ToDictionary(o => o.Date.AsDateNoUtcNotNull(), o => o.Results.ToEntities())
            };
        }

        public async Task<GetResultsTotalsResponse> GetResultsTotalsAsync(long idCompniesGroup, long idCompany,
            IEnumerable<long> idEmployees, DateTime fromDate, DateTime untilDate, ResultTotalPeriodType periodType,
            TimeFormat timeFormat)
        {
            // PeriodType travels as a plain int, so any ResultTotalPeriodType value, known or not,
            // is sent as its number.
            var request = new GetResultsTotalsRequest
            {
                IdCompaniesGroup = idCompniesGroup,
                IdCompany = idCompany,
                FromDate = fromDate.AsTimestampNoUtc(),
                UntilDate = untilDate.AsTimestampNoUtc(),
                PeriodType = (int)periodType,
                // The formats the service knows share their numbers with the Spa ones.
                TimeFormat = (Zenrinia.Grpc.Shared.TimeFormat)(int)timeFormat
            };
            request.IdEmployees.AddRange(idEmployees);

            // The protobuf response is returned unchanged, with no mapping to Spa types.
            return await _currentResultClient.GetResultsTotalsAsync(request);
        }
    }
}
