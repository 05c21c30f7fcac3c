/*
 * Moves reservation items between MealReservationItem2 and MealReservationItemDto. Both directions
 * copy the same four id fields unchanged, so no value is transformed and a round trip returns
 * identical ids. Each call still creates a new object.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Grpc.Services.Canteen.MealReservation.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Canteen;

/// <summary>
/// Maps MealReservationItem2 to and from MealReservationItemDto.
/// </summary>
public static class MealReservationItemExtensions
{
    /// <summary>
    /// Copies the four ids; a null dto throws NullReferenceException.
    /// </summary>
    public static MealReservationItem2 ToEntity(this MealReservationItemDto dto)
        => new MealReservationItem2()
        {
            Id = dto.Id,
            IdSourceClocking = dto.IdSourceClocking,
            IdMealReservation = dto.IdMealReservation,
            IdMealVoice = dto.IdMealVoice,
        };

    /// <summary>
    /// Mirrors ToEntity; there are no string fields that need null handling.
    /// </summary>
    public static MealReservationItemDto ToDto(this MealReservationItem2 entity)
        => new MealReservationItemDto()
        {
            Id = entity.Id,
            IdSourceClocking = entity.IdSourceClocking,
            IdMealReservation = entity.IdMealReservation,
            IdMealVoice = entity.IdMealVoice,
        };

    /// <summary>
    /// Maps eagerly into an array.
    /// </summary>
    public static IEnumerable<MealReservationItem2> ToEntities(this IEnumerable<MealReservationItemDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps eagerly into an array.
    /// </summary>
    public static IEnumerable<MealReservationItemDto> ToDtos(this IEnumerable<MealReservationItem2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
