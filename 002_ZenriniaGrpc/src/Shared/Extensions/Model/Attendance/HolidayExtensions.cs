/*
 * Maps holiday definitions between the gRPC DTO and the domain entity. The holiday date is treated
 * as a calendar value: the NoUtc helpers are used in both directions rather than the UTC/local
 * pair. The two collection methods return lazy LINQ sequences, unlike most sibling mappers.
 */
using Zenrinia.Grpc.Model.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class HolidayExtensions
{
    public static Holiday2 ToEntity(this HolidayDto dto)
        => new Holiday2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            IdCompany = dto.IdCompany,
            IdEmployeeCategory = dto.IdEmployeeCategory,
            Description = dto.Description,
            HolidayDate = dto.HolidayDate.AsDateNoUtcNotNull(),
            IsRecurrent = dto.IsRecurrent,
            IsWorkedHoliday = dto.IsWorkedHoliday,
            MobileHoliday = (global::Zenrinia.Commons.Util.MobileHolidayType)dto.MobileHoliday,
            MobileHolidayOffset = dto.MobileHolidayOffset,
            ComputeAsWeekDay = dto.ComputeAsWeekDay
        };

    public static HolidayDto ToDto(this Holiday2 entity)
        => new HolidayDto()
        {
            ComputeAsWeekDay = entity.ComputeAsWeekDay,
            Description = entity.Description,
            HolidayDate = entity.HolidayDate.AsTimestampNoUtc(),
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            IdCompany = entity.IdCompany,
            IdEmployeeCategory = entity.IdEmployeeCategory,
            IsRecurrent = entity.IsRecurrent,
            IsWorkedHoliday = entity.IsWorkedHoliday,
            MobileHolidayOffset = entity.MobileHolidayOffset,
            MobileHoliday = (global::Zenrinia.Grpc.Model.Attendance.MobileHolidayType)entity.MobileHoliday
        };

    /// <summary>
    /// With no ToArray, conversion runs again on each enumeration, and each pass yields new DTO
    /// objects. A null element only throws when the sequence is enumerated.
    /// </summary>
    public static IEnumerable<HolidayDto> ToDtos(this IEnumerable<Holiday2> entities)
        => entities.Select(o => o.ToDto());

    /// <summary>
    /// Lazy, same as ToDtos.
    /// </summary>
    public static IEnumerable<Holiday2> ToEntities(this IEnumerable<HolidayDto> entities)
        => entities.Select(o => o.ToEntity());
}
