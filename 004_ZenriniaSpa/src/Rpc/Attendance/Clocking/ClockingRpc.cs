/*
 * Records, replaces, saves and deletes employee clockings through the clocking gRPC client. Each
 * method maps its arguments into one request and maps the reply into Clocking2 entities or an
 * AddEmployeeClockingResult. The injected client is the only shared state.
 * AddEmployeeClockingAsync works from a badge and password rather than an employee id, so its
 * result also carries the employee's names and whether a clocking was created.
 */
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Attendance.Clocking;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.Attendance;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Clocking
{
    /// <summary>
    /// Thin wrapper over the clocking gRPC client. Call failures propagate as RpcException.
    /// </summary>
    public class ClockingRpc : IClockingRpc
    {
        private readonly ClockingGrpcService.ClockingGrpcServiceClient _clockingClient;

        public ClockingRpc(ClockingGrpcService.ClockingGrpcServiceClient clockingClient)
        {
            _clockingClient = clockingClient;
        }

        public async Task<AddEmployeeClockingResult> AddEmployeeClockingAsync(AddEmployeeClockingArgs args)
        {
            // Badge and Password are protobuf strings, which cannot hold null, so missing values
            // go as empty strings. Unlike the other calls in these files, the time is converted as
            // UTC.
            var response = await _clockingClient.AddEmployeeClockingAsync(new AddEmployeeClockingRequest
            {
                IdDomain = args.IdDomain,
                Badge = args.Badge ?? string.Empty,
                Password = args.Password ?? string.Empty,
                // The 001 enum and the gRPC enum share their numeric values.
                Direction = (ClockingDirectionType)(int)args.Direction,
                ClokingTimeUtc = args.ClockingTimeUtc.AsTimestampUtc(),
                IdClockingCausal = args.IdClockingCausal,
                IdJob = args.IdJob,
                Latitude = args.Latitude,
                Longitude = args.Longitude,
                IdCompanyRestriction = args.IdCompanyRestriction
            });

            // Clocking may be absent from the reply. The null-conditional then leaves it null,
            // while the names and flags are still copied.
            return new AddEmployeeClockingResult
            {
                ClockingCreated = response.ClockingCreated,
                EmployeeFirstName = response.EmployeeFirstName,
                EmployeeLastName = response.EmployeeLastName,
                Clocking = response.Clocking?.ToEntity(),
                WithClockingCausalDescription = response.WithClockingCausalDescription,
                WithJobName = response.WithJobName
            };
        }

        public async Task DeleteOrHideClockingAsync(long idClocking)
        {
            // No response field is read, so the caller cannot tell whether the clocking was
            // deleted or hidden.
            await _clockingClient.DeleteOrHideClockingAsync(new DeleteOrHideClockingRequest { IdClocking = idClocking });
        }

        /// <summary>
        /// The replaced clocking is kept by the server; the one returned is the clocking created in
        /// its place.
        /// </summary>
        public async Task<Clocking2> ReplaceClockingAsync(long idClockingToReplace, Clocking2 newClocking)
        {
            var response = await _clockingClient.ReplaceClockingAsync(new ReplaceClockingRequest
            {
                IdClockingToReplace = idClockingToReplace,
                NewClocking = newClocking.ToDto()
            });

            return response.ClockingCreated.ToEntity();
        }

        public async Task<Clocking2> SaveClockingAsync(Clocking2 clocking)
        {
            var response = await _clockingClient.SaveClockingAsync(new SaveClockingRequest { Clocking = clocking.ToDto() });

            return response.Clocking.ToEntity();
        }
    }
}
