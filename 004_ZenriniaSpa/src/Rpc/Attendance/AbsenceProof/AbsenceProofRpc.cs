/*
 * Sends absence proof work from the Spa to the absence proof gRPC client: an existence check, bulk
 * creation for a set of employees, and reading, saving, deleting and searching single proofs.
 * Every method converts its arguments into one protobuf request, awaits one call and maps the
 * reply to AbsenceProof2 entities or small result objects. The injected client is the only state,
 * so calls may come in any order. Bulk creation has the richest reply: a cancel flag and the first
 * totalizer limit violation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Attendance.AbsenceProofs;
using Gallerio.Zenrinia.Data.Attendance.Totalizers;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.AbsenceProof;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.AbsenceProof
{
    /// <summary>
    /// Thin wrapper over the absence proof gRPC client. Call failures propagate as RpcException.
    /// </summary>
    public class AbsenceProofRpc : IAbsenceProofRpc
    {
        private readonly AbsenceProofGrpcService.AbsenceProofGrpcServiceClient _absenceProofClient;

        public AbsenceProofRpc(AbsenceProofGrpcService.AbsenceProofGrpcServiceClient absenceProofClient)
        {
            _absenceProofClient = absenceProofClient;
        }

        /// <summary>
        /// One answer for the whole set: true when any employee has a proof on any of the dates.
        /// </summary>
        public async Task<bool> CheckAbsenceProofsExistAsync(IEnumerable<long> idEmployees, IEnumerable<DateTime> dates)
        {
            var request = new CheckAbsenceProofsExistRequest();
            request.IdEmployees.AddRange(idEmployees);
            // Each date becomes its own timestamp, in the caller's order. Duplicates are sent as
            // they are.
            request.Dates.AddRange(dates.Select(o => o.AsTimestampNoUtc()));

            var response = await _absenceProofClient.CheckAbsenceProofsExistAsync(request);

            return response.Exist;
        }

        public async Task<AbsenceProofsCreationResult> CreateAbsenceProofsForEmployeesAsync(AbsenceProofsCreationArgs args)
        {
            // ParentalLeaveRef is a protobuf string, which cannot hold null, so a missing
            // reference is sent as an empty string. The AssignMode cast does not reject a value
            // with no gRPC counterpart; its number passes through unchanged.
            var request = new CreateAbsenceProofsForEmployeesRequest
            {
                AbsenceProofTemplate = args.AbsenceProofTemplate.ToDto(),
                // The Spa enum and the gRPC enum share their numeric values.
                AssignMode = (Zenrinia.Grpc.Model.Attendance.AbsenceProofAssignMode)(int)args.AssignMode,
                IdCompany = args.IdCompany,
                IncludeAllEmployees = args.IncludeAllEmployees,
                ComputeChangedDays = args.ComputeChangedDays,
                ParentalLeaveRef = args.ParentalLeaveRef ?? string.Empty
            };
            // Dates, categories and employees go into repeated fields after the initializer. A
            // null list in args makes AddRange throw before the call.
            request.Dates.AddRange(args.Dates.Select(o => o.AsTimestampNoUtc()));
            request.IdEmployeeCategories.AddRange(args.IdEmployeeCategories);
            request.IdEmployees.AddRange(args.IdEmployees);

            var response = await _absenceProofClient.CreateAbsenceProofsForEmployeesAsync(request);

            // The violation is a message field and is null when the server sends none. The result
            // then carries a null FirstTotalizerLimitViolation rather than an empty evaluation,
            // and CreationCancelled is copied either way.
            var violation = response.FirstTotalizerLimitViolation;
            return new AbsenceProofsCreationResult
            {
                CreationCancelled = response.CreationCancelled,
                FirstTotalizerLimitViolation = violation == null
                    ? null
                    : new TotalizerLimitsEvaluationResult(violation.IdEmployee, violation.IdTotalizerDefinition)
                    {
                        LimitExceededMinutes = violation.LimitExceededMinutes,
                        RemainingMinutes = violation.RemainingMinutes,
                        MaximumExceededMinutes = violation.MaximumExceededMinutes
                    }
            };
        }

        public async Task DeleteAbsenceProofAsync(long idAbsenceProof)
        {
            await _absenceProofClient.DeleteAbsenceProofAsync(new DeleteAbsenceProofRequest { Id = idAbsenceProof });
        }

        public async Task<IEnumerable<AbsenceProof2>> GetWorkingDayAbsenceProofsAsync(long idEmployee, DateTime dayDate)
        {
            var response = await _absenceProofClient.GetWorkingDayAbsenceProofsAsync(new GetWorkingDayAbsenceProofsRequest
            {
                IdEmployee = idEmployee,
                DayDate = dayDate.AsTimestampNoUtc()
            });

            return response.AbsenceProofs.ToEntities();
        }

        public async Task<AbsenceProof2> SaveAbsenceProofAsync(AbsenceProof2 entity)
        {
            // The result is built from the reply, so values the server sets on save appear on the
            // returned entity.
            var response = await _absenceProofClient.SaveAbsenceProofAsync(new SaveAbsenceProofRequest { AbsenceProof = entity.ToDto() });

            return response.AbsenceProof.ToEntity();
        }

        public async Task<IEnumerable<AbsenceProof2>> SearchAbsenceProofsAsync(long idCompany, IEnumerable<long> idEmployees, DateTime fromDate, DateTime untilDate)
        {
            // fromDate and untilDate are sent as given. How their bounds are treated is up to the
            // server.
            var request = new SearchAbsenceProofsRequest
            {
                IdCompany = idCompany,
                FromDate = fromDate.AsTimestampNoUtc(),
                UntilDate = untilDate.AsTimestampNoUtc()
            };
            request.IdEmployees.AddRange(idEmployees);

            var response = await _absenceProofClient.SearchAbsenceProofsAsync(request);

            return response.AbsenceProofs.ToEntities();
        }
    }
}
