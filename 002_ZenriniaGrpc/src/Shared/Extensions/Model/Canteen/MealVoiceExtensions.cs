/*
 * Moves meal voices between MealVoice2 and MealVoiceDto. Ids and the parent IdMealCategory are
 * copied unchanged. Only the Name and Placeholder strings are treated differently on the way to
 * the DTO.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Grpc.Services.Canteen.MealVoice.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Canteen;

/// <summary>
/// Maps MealVoice2 to and from MealVoiceDto.
/// </summary>
public static class MealVoiceExtensions
{
    /// <summary>
    /// Copies every field as sent, IdMealCategory included.
    /// </summary>
    public static MealVoice2 ToEntity(this MealVoiceDto dto)
        => new MealVoice2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdMealCategory = dto.IdMealCategory,
            Name = dto.Name,
            Placeholder = dto.Placeholder,
        };

    /// <summary>
    /// A null Name or Placeholder is replaced by string.Empty.
    /// </summary>
    public static MealVoiceDto ToDto(this MealVoice2 entity)
        => new MealVoiceDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdMealCategory = entity.IdMealCategory,
            Name = entity.Name ?? string.Empty,
            Placeholder = entity.Placeholder ?? string.Empty,
        };

    /// <summary>
    /// Maps eagerly into an array.
    /// </summary>
    public static IEnumerable<MealVoice2> ToEntities(this IEnumerable<MealVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps eagerly into an array.
    /// </summary>
    public static IEnumerable<MealVoiceDto> ToDtos(this IEnumerable<MealVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
