/*
 * Converts working-day anomalies between WorkingDayAnomaly2 and WorkingDayAnomalyDto, either one
 * object at a time or as a sequence that converts lazily.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class WorkingDayAnomalyExtensions {
	/// <summary>
	/// Both the level and the type are cast by numeric value to the domain enums, so each enum pair
	/// must keep matching numbers. AnomalyData is copied as it is.
	/// </summary>
	public static WorkingDayAnomaly2 ToEntity(this WorkingDayAnomalyDto dto) {
		return new WorkingDayAnomaly2 {
			AnomalyData = dto.AnomalyData,
			AnomalyLevel = (global::Gallerio.Zenrinia.DomainModel.Attendance.WorkingDayAnomalyLevel2)dto.AnomalyLevel,
			AnomalyType = (global::Gallerio.Zenrinia.DomainModel.Attendance.WorkingDayAnomalyType2)dto.AnomalyType,
			Id = dto.Id,
			IdWorkingDay = dto.IdWorkingDay
		};
	}
	
	/// <summary>
	/// Only AnomalyData becomes an empty string when it is null. Converting it back then gives an
	/// empty string, not null.
	/// </summary>
	public static WorkingDayAnomalyDto ToDto(this WorkingDayAnomaly2 entity) {
		return new WorkingDayAnomalyDto() {
			AnomalyData = entity.AnomalyData ?? string.Empty,
			AnomalyLevel = (global::Zenrinia.Grpc.Model.Attendance.WorkingDayAnomalyLevel)entity.AnomalyLevel,
			AnomalyType = (global::Zenrinia.Grpc.Model.Attendance.WorkingDayAnomalyType)entity.AnomalyType,
			Id = entity.Id,
			IdWorkingDay = entity.IdWorkingDay
		};
	}
	
	public static IEnumerable<WorkingDayAnomalyDto> ToDtos(this IEnumerable<WorkingDayAnomaly2> entities) {
		return entities.Select(o => o.ToDto());
	}

	public static IEnumerable<WorkingDayAnomaly2> ToEntities(this IEnumerable<WorkingDayAnomalyDto> entities) {
		return entities.Select(o => o.ToEntity());
	}
}
