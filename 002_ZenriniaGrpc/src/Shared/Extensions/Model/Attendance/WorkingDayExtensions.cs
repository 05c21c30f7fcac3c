/*
 * Maps a working day between WorkingDay2 and WorkingDayDto. A working day holds the employee,
 * date, state, timetable ids, holiday, precompiled and recalculated flags, and the stored
 * cost-center and category ids. The day date crosses between the entity value and the DTO
 * timestamp through the NoUtc helpers, and the sequence versions convert lazily for each element.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class WorkingDayExtensions {
	/// <summary>
	/// DayDate is read with AsDateNoUtcNotNull here and written with AsTimestampNoUtc in ToDto.
	/// WorkingDayInfoExtensions uses the same pair, so changing either helper affects the dates of
	/// both types. DayState is cast by its number.
	/// </summary>
	public static WorkingDay2 ToEntity(this WorkingDayDto dto) {
		return new WorkingDay2 {
			DayDate = dto.DayDate.AsDateNoUtcNotNull(),
			DayState = (global::Gallerio.Zenrinia.DomainModel.Attendance.WorkingDayState2)dto.DayState,
			Id = dto.Id,
			IdEmployee = dto.IdEmployee,
			IdTimetable = dto.IdTimetable,
			IdUserTimetable = dto.IdUserTimetable,
			IdUserUpdated = dto.IdUserUpdated,
			IsHoliday = dto.IsHoliday,
			IsPrecompiled = dto.IsPrecompiled,
			IsRecalculated = dto.IsRecalculated,
			OvertimeUnauthorized = dto.OvertimeUnauthorized,
			StoredIdCostCenter = dto.StoredIdCostCenter,
			StoredIdEmployeeCategory = dto.StoredIdEmployeeCategory,
			TimetableTime = dto.TimetableTime
		};
	}
	
	public static WorkingDayDto ToDto(this WorkingDay2 entity) {
		return new WorkingDayDto() {
			DayDate = entity.DayDate.AsTimestampNoUtc(),
			DayState = (global::Zenrinia.Grpc.Model.Attendance.WorkingDayState)entity.DayState,
			Id = entity.Id,
			IdEmployee = entity.IdEmployee,
			IdTimetable = entity.IdTimetable,
			IdUserTimetable = entity.IdUserTimetable,
			IdUserUpdated = entity.IdUserUpdated,
			IsHoliday = entity.IsHoliday,
			IsPrecompiled = entity.IsPrecompiled,
			IsRecalculated = entity.IsRecalculated,
			OvertimeUnauthorized = entity.OvertimeUnauthorized,
			StoredIdCostCenter = entity.StoredIdCostCenter,
			StoredIdEmployeeCategory = entity.StoredIdEmployeeCategory,
			TimetableTime = entity.TimetableTime
		};
	}
	
	public static IEnumerable<WorkingDayDto> ToDtos(this IEnumerable<WorkingDay2> entities) {
		// The conversion is deferred and repeats on every enumeration.
		return entities.Select(o => o.ToDto());
	}

	public static IEnumerable<WorkingDay2> ToEntities(this IEnumerable<WorkingDayDto> entities) {
		return entities.Select(o => o.ToEntity());
	}
}
