/*
 * Declares a one-method asynchronous contract for clocking in: a parameterless call whose result
 * is the gRPC application model's user DTO rather than a clocking record.
 */
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Application;
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Services.Application.User;
using Zenrinia.Grpc.Services.Attendance.Clocking;
using Zenrinia.Spa.Facade.Attendance.Data;
using Zenrinia.Spa.Rpc.Attendance.Clocking;

namespace Zenrinia.Spa.Facade.Attendance
{
    public interface IClockingFacade
    {
        Task<Zenrinia.Grpc.Model.Application.UserDto> ClockInEmployeeAsync();
    }
}
