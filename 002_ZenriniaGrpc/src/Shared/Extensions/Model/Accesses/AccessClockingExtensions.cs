/*
 * Converts access clocking records between the gRPC DTO and the domain entity, one at a time or as
 * sequences. Every enum is converted by a numeric cast, so each DTO enum and its domain
 * counterpart must keep matching underlying values. The two timestamps go through
 * AsLocalTimeNotNull one way and AsTimestampUtc the other. The sequence methods call the
 * single-record methods and copy the results into arrays immediately.
 */
namespace Zenrinia.Grpc.Shared.Extensions.Model.Accesses
{
    public static class AccessClockingExtensions
    {
        /// <summary>
        /// Each DTO enum value becomes the domain value with the same number. A C# enum cast does
        /// not validate, so a number with no matching member passes through as an unnamed value.
        /// </summary>
        public static Gallerio.Zenrinia.DomainModel.Accesses.AccessClocking2 ToEntity(this Zenrinia.Grpc.Model.Accesses.AccessClockingDto dto)
        {
            // A round trip keeps the same instants only if AsLocalTimeNotNull and AsTimestampUtc
            // undo each other.
            return new Gallerio.Zenrinia.DomainModel.Accesses.AccessClocking2()
            {
                Id = dto.Id,
                IdAssociatedEmployee = dto.IdAssociatedEmployee,
                IdCompany = dto.IdCompany,
                AccessState = (Gallerio.Zenrinia.DomainModel.Accesses.AccessState2)dto.AccessState,
                Badge = dto.Badge,
                DateCreated = dto.DateCreatedUtc.AsLocalTimeNotNull(),
                DateTimeClocking = dto.DateTimeClockingUtc.AsLocalTimeNotNull(),
                Direction = (Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2)dto.Direction,
                Source = (Gallerio.Zenrinia.DomainModel.Attendance.ClockingSourceType2)dto.Source,
                State = (Gallerio.Zenrinia.DomainModel.Attendance.ClockingState2)dto.State,
                TerminalId = dto.TerminalId,
            };
        }

        /// <summary>
        /// Assigns the same eleven properties as ToEntity, field for field, so a new property must
        /// be added to both methods.
        /// </summary>
        public static Zenrinia.Grpc.Model.Accesses.AccessClockingDto ToDto(this Gallerio.Zenrinia.DomainModel.Accesses.AccessClocking2 entity)
        {
            return new Zenrinia.Grpc.Model.Accesses.AccessClockingDto()
            {
                AccessState = (Zenrinia.Grpc.Model.Accesses.AccessState)entity.AccessState,
                Badge = entity.Badge,
                DateCreatedUtc = entity.DateCreated.AsTimestampUtc(),
                DateTimeClockingUtc = entity.DateTimeClocking.AsTimestampUtc(),
                Direction = (Zenrinia.Grpc.Model.Attendance.ClockingDirectionType)entity.Direction,
                Id = entity.Id,
                IdAssociatedEmployee = entity.IdAssociatedEmployee,
                IdCompany = entity.IdCompany,
                Source = (Zenrinia.Grpc.Model.Attendance.ClockingSourceType)entity.Source,
                State = (Zenrinia.Grpc.Model.Attendance.ClockingState)entity.State,
                TerminalId = entity.TerminalId,
            };
        }

        /// <summary>
        /// ToArray enumerates the source once, right away. An empty input gives an empty array, and
        /// a null element fails here rather than later.
        /// </summary>
        public static IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessClockingDto> ToDtos(this IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessClocking2> entities)
        {
            return entities.Select(o => o.ToDto()).ToArray();
        }

        /// <summary>
        /// Also eager: every DTO is converted before the method returns.
        /// </summary>
        public static IEnumerable<Gallerio.Zenrinia.DomainModel.Accesses.AccessClocking2> ToEntities(this IEnumerable<Zenrinia.Grpc.Model.Accesses.AccessClockingDto> entities)
        {
            return entities.Select(o => o.ToEntity()).ToArray();
        }
    }
}
