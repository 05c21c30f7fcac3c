/*
 * Carries custom clocking-format settings between ClockingCustomFormat2 and
 * ClockingCustomFormatDto. Apart from Id and IdDomain, every field is a string. The two directions
 * differ only in null handling: values going to the entity are copied as sent, and values going to
 * the DTO have null replaced by string.Empty.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

/// <summary>
/// Maps ClockingCustomFormat2 to and from ClockingCustomFormatDto.
/// </summary>
public static class ClockingCustomFormatExtensions
{
    /// <summary>
    /// Nothing is checked or trimmed. The format strings and direction-character strings are stored
    /// exactly as the DTO holds them, empty strings included.
    /// </summary>
    public static ClockingCustomFormat2 ToEntity(this ClockingCustomFormatDto dto)
        => new ClockingCustomFormat2()
        {
            Id = dto.Id,
            IdDomain = dto.IdDomain,
            Description = dto.Description,
            ClockingFormat = dto.ClockingFormat,
            EnterDirectionChars = dto.EnterDirectionChars,
            ExitDirectionChars = dto.ExitDirectionChars,
            CanteenClockingSelector = dto.CanteenClockingSelector,
            CanteenClockingFormat = dto.CanteenClockingFormat,
            CanteenMealsFormat = dto.CanteenMealsFormat,
        };

    /// <summary>
    /// All seven string fields fall back to string.Empty, so the DTO never exposes a null format,
    /// selector or direction string.
    /// </summary>
    public static ClockingCustomFormatDto ToDto(this ClockingCustomFormat2 entity)
        => new ClockingCustomFormatDto()
        {
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            Description = entity.Description ?? string.Empty,
            ClockingFormat = entity.ClockingFormat ?? string.Empty,
            EnterDirectionChars = entity.EnterDirectionChars ?? string.Empty,
            ExitDirectionChars = entity.ExitDirectionChars ?? string.Empty,
            CanteenClockingSelector = entity.CanteenClockingSelector ?? string.Empty,
            CanteenClockingFormat = entity.CanteenClockingFormat ?? string.Empty,
            CanteenMealsFormat = entity.CanteenMealsFormat ?? string.Empty,
        };

    /// <summary>
    /// Maps every DTO immediately and returns the result as an array.
    /// </summary>
    public static IEnumerable<ClockingCustomFormat2> ToEntities(this IEnumerable<ClockingCustomFormatDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Maps immediately toward DTOs and returns an array.
    /// </summary>
    public static IEnumerable<ClockingCustomFormatDto> ToDtos(this IEnumerable<ClockingCustomFormat2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
