/*
 * Sends one anomaly search for a company, a list of employees and a date range, and maps each
 * returned anomaly to a WorkingDayAnomalyData. The level filters and the returned type, level and
 * state cross between the local and gRPC enums as plain integer casts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.WorkingDayAnomaly;
using Zenrinia.Grpc.Shared.Extensions;

namespace Zenrinia.Spa.Rpc.Attendance.WorkingDayAnomaly
{
    /// <summary>
    /// Thin wrapper over the working day anomaly gRPC client. Call failures propagate as
    /// RpcException.
    /// </summary>
    public class WorkingDayAnomalyRpc : IWorkingDayAnomalyRpc
    {
        private readonly WorkingDayAnomalyGrpcService.WorkingDayAnomalyGrpcServiceClient _workingDayAnomalyClient;

        public WorkingDayAnomalyRpc(WorkingDayAnomalyGrpcService.WorkingDayAnomalyGrpcServiceClient workingDayAnomalyClient)
        {
            _workingDayAnomalyClient = workingDayAnomalyClient;
        }

        /// <summary>
        /// Null or empty onlyLevels means anomalies of every level.
        /// </summary>
        public async Task<IEnumerable<WorkingDayAnomalyData>> SearchWorkingDayAnomaliesAsync(
            long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime toDate, IEnumerable<WorkingDayAnomalyLevel2> onlyLevels = null)
        {
            var request = new SearchWorkingDayAnomaliesRequest
            {
                IdCompany = idCompany,
                FromDate = fromDate.AsTimestampNoUtc(),
                ToDate = toDate.AsTimestampNoUtc()
            };
            // Employee ids are appended after the initializer because the repeated field has no
            // setter.
            request.IdEmployees.AddRange(idEmployees);
            // A null onlyLevels adds nothing, so the repeated field stays empty; an empty sequence
            // produces exactly the same request.
            if (onlyLevels != null)
                // The 001 enum and the gRPC enum share their numeric values.
                request.OnlyLevels.AddRange(onlyLevels.Select(o => (Zenrinia.Grpc.Model.Attendance.WorkingDayAnomalyLevel)(int)o));

            var response = await _workingDayAnomalyClient.SearchWorkingDayAnomaliesAsync(request);

            // Each enum is cast through int, which keeps any number the local enums have no name
            // for instead of failing. ToArray runs the mapping once, so enumerating the result
            // later does not map the reply again.
            return response.Anomalies.Select(o => new WorkingDayAnomalyData
            {
                Id = o.Id,
                IdEmployee = o.IdEmployee,
                Date = o.Date.AsDateNoUtcNotNull(),
                AnomalyType = (WorkingDayAnomalyType2)(int)o.AnomalyType,
                AnomalyLevel = (WorkingDayAnomalyLevel2)(int)o.AnomalyLevel,
                DayState = (WorkingDayState2)(int)o.DayState
            }).ToArray();
        }
    }
}
