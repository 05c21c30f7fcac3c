/*
 * Moves meal categories between MealCategory2 and MealCategoryDto with plain property copies. The
 * only asymmetry is that a null Name or Placeholder on the entity becomes an empty string on the
 * DTO.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Grpc.Services.Canteen.MealCategory.Model;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Canteen;

/// <summary>
/// Maps MealCategory2 to and from MealCategoryDto.
/// </summary>
public static class MealCategoryExtensions
{
    /// <summary>
    /// Copies all four properties as they are; a null dto throws NullReferenceException.
    /// </summary>
    public static MealCategory2 ToEntity(this MealCategoryDto dto)
        => new MealCategory2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Name = dto.Name,
            Placeholder = dto.Placeholder,
        };

    /// <summary>
    /// A null Name or Placeholder turns into string.Empty.
    /// </summary>
    public static MealCategoryDto ToDto(this MealCategory2 entity)
        => new MealCategoryDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Name = entity.Name ?? string.Empty,
            Placeholder = entity.Placeholder ?? string.Empty,
        };

    /// <summary>
    /// Returns a fully mapped array built during this call.
    /// </summary>
    public static IEnumerable<MealCategory2> ToEntities(this IEnumerable<MealCategoryDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps toward DTOs eagerly.
    /// </summary>
    public static IEnumerable<MealCategoryDto> ToDtos(this IEnumerable<MealCategory2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
