/*
 * Maps planned time slots between the gRPC DTO and the domain entity. The begin and end times
 * cross as UTC timestamps in the DTO and become local DateTimes in the entity. PlanningType is
 * cast by numeric value. The collection methods convert eagerly into arrays.
 */
using Zenrinia.Grpc.Model.Attendance;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class PlannedTimeExtensions
{
    public static PlannedTime2 ToEntity(this PlannedTimeDto dto)
        => new PlannedTime2()
        {
            Id = dto.Id,
            BeginTime = dto.BeginTimeUtc.AsLocalTimeNotNull(),
            Canceled = dto.Canceled,
            EndTime = dto.EndTimeUtc.AsLocalTimeNotNull(),
            IdDomain = dto.IdDomain,
            IdEmployee = dto.IdEmployee,
            IdEmployeeRequest = dto.IdEmployeeRequest,
            Notes = dto.Notes,
            PlanningType = (global::Gallerio.Zenrinia.DomainModel.Attendance.PlanningType)dto.PlanningType
        };

    public static PlannedTimeDto ToDto(this PlannedTime2 entity)
        => new PlannedTimeDto()
        {
            BeginTimeUtc = entity.BeginTime.AsTimestampUtc(),
            Canceled = entity.Canceled,
            EndTimeUtc = entity.EndTime.AsTimestampUtc(),
            Id = entity.Id,
            IdDomain = entity.IdDomain,
            IdEmployee = entity.IdEmployee,
            IdEmployeeRequest = entity.IdEmployeeRequest,
            Notes = entity.Notes ?? string.Empty,
            PlanningType = (global::Zenrinia.Grpc.Model.Attendance.PlanningType)entity.PlanningType
        };

    /// <summary>
    /// Eager conversion: the array is filled before returning.
    /// </summary>
    public static IEnumerable<PlannedTimeDto> ToDtos(this IEnumerable<PlannedTime2> entities)
        => entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<PlannedTime2> ToEntities(this IEnumerable<PlannedTimeDto> entities)
        => entities.Select(o => o.ToEntity()).ToArray();
}
