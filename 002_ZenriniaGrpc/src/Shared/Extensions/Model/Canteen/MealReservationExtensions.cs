/*
 * Moves meal reservations between MealReservation2 and MealReservationDto. ReservationDate is the
 * only converted field. It uses the NoUtc date helpers rather than the UTC ones used for
 * clockings; everything else is copied.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Grpc.Services.Canteen.MealReservation.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Canteen;

/// <summary>
/// Maps MealReservation2 to and from MealReservationDto.
/// </summary>
public static class MealReservationExtensions
{
    /// <summary>
    /// ReservationDate comes from AsDateNoUtcNotNull. GuestName and the ids are copied unchanged.
    /// </summary>
    public static MealReservation2 ToEntity(this MealReservationDto dto)
        => new MealReservation2()
        {
            Id = dto.Id,
            IdCompany = dto.IdCompany,
            IdEmployee = dto.IdEmployee,
            GuestName = dto.GuestName,
            ReservationDate = dto.ReservationDate.AsDateNoUtcNotNull(),
        };

    /// <summary>
    /// ReservationDate goes back through AsTimestampNoUtc, and a null GuestName becomes
    /// string.Empty.
    /// </summary>
    public static MealReservationDto ToDto(this MealReservation2 entity)
        => new MealReservationDto()
        {
            Id = entity.Id,
            IdCompany = entity.IdCompany,
            IdEmployee = entity.IdEmployee,
            GuestName = entity.GuestName ?? string.Empty,
            ReservationDate = entity.ReservationDate.AsTimestampNoUtc(),
        };

    /// <summary>
    /// Maps every DTO immediately, into an array.
    /// </summary>
    public static IEnumerable<MealReservation2> ToEntities(this IEnumerable<MealReservationDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps every entity immediately, into an array.
    /// </summary>
    public static IEnumerable<MealReservationDto> ToDtos(this IEnumerable<MealReservation2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
