/*
 * Converts per-day employee info between WorkingDayInfo2 and WorkingDayInfoDto. Each record holds
 * an id, an employee, a date and remarks, and the date goes through the same NoUtc helpers the
 * working-day converter uses.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class WorkingDayInfoExtensions {
	public static WorkingDayInfo2 ToEntity(this WorkingDayInfoDto dto) {
		return new WorkingDayInfo2 {
			Id = dto.Id,
			IdEmployee = dto.IdEmployee,
			DayDate = dto.DayDate.AsDateNoUtcNotNull(),
			Remarks = dto.Remarks
		};
	}
	
	public static WorkingDayInfoDto ToDto(this WorkingDayInfo2 entity) {
		return new WorkingDayInfoDto() {
			Id = entity.Id,
			IdEmployee = entity.IdEmployee,
			DayDate = entity.DayDate.AsTimestampNoUtc(),
			Remarks = entity.Remarks
		};
	}
	
	public static IEnumerable<WorkingDayInfoDto> ToDtos(this IEnumerable<WorkingDayInfo2> entities) {
		return entities.Select(o => o.ToDto());
	}

	/// <summary>
	/// Each enumeration of the result runs ToEntity again and yields new objects, so materialize it
	/// when identity or cost matters.
	/// </summary>
	public static IEnumerable<WorkingDayInfo2> ToEntities(this IEnumerable<WorkingDayInfoDto> entities) {
		return entities.Select(o => o.ToEntity());
	}
}
