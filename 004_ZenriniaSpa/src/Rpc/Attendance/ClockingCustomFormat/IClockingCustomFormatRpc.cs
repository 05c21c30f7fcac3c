/*
 * Declares ClockingCustomFormat2 calls: a test that takes a format and a sample clocking string
 * and returns a ClockingParserResult, plus CRUD by id. Unlike the sibling lists, the list call
 * takes no scoping id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Attendance.ClockingCustomFormat;

namespace Zenrinia.Spa.Rpc.Attendance.ClockingCustomFormat
{
    public interface IClockingCustomFormatRpc
    {
        Task<ClockingParserResult> ClockingCustomFormatTestAsync(ClockingCustomFormat2 clockingCustomFormat, string testClocking);

        Task<IEnumerable<ClockingCustomFormat2>> GetClockingCustomFormatsAsync();

        Task<ClockingCustomFormat2> GetClockingCustomFormatAsync(long id);

        Task DeleteClockingCustomFormatAsync(long id);

        Task<ClockingCustomFormat2> SaveClockingCustomFormatAsync(ClockingCustomFormat2 clockingCustomFormat);
    }
}
