/*
 * Maps employee requests between the gRPC DTO and the domain entity. Timestamps are converted on
 * the way in and out: the UTC-suffixed DTO fields become entity DateTimes through the local-time
 * helpers, and AsTimestampUtc turns them back. The enums are cast by numeric value. The two
 * directions are not exact mirrors, because some fields are normalised only one way. A round trip
 * can therefore change null, zero or empty values.
 */
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.Shared.Helpers;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class EmployeeRequestExtensions
{
    public static EmployeeRequest2 ToEntity(this EmployeeRequestDto dto)
        => new EmployeeRequest2()
        {
            Id = dto.Id,
            ApprovalComment = dto.ApprovalComment,
            ApprovalDate = dto.ApprovalDateUtc.ToNullableTimestamp()?.AsLocalTime(),
            ApprovalState = (global::Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestApprovalState2)dto.ApprovalState,
            ClockingDirection = (global::Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2)dto.ClockingDirection,
            DateCreated = dto.DateCreated.ToDateTime(),
            DateTime1 = dto.DateTime1Utc.AsLocalTimeNotNull(),
            DateTime2 = dto.DateTime2Utc.AsLocalTimeNotNull(),
            ExternalReference = dto.ExternalReference,
            ForDeletion = dto.ForDeletion,
            IdClockingCausal = dto.IdClockingCausal,
            IdEmployee = dto.IdEmployee,
            IdEmployeeRequestToCancel = dto.IdEmployeeRequestToCancel.NullIfZero(),
            IdJob = dto.IdJob.NullIfZero(),
            IdResponsibleApprover = dto.IdResponsibleApprover,
            IdSupervisorApprover = dto.IdSupervisorApprover,
            IdUserApprover = dto.IdUserApprover,
            IdVoice = dto.IdVoice,
            IsCancelled = dto.IsCancelled,
            Minutes = dto.Minutes,
            Notes = dto.Notes,
            OverwritePreceding = dto.OverwritePreceding,
            ParentalLeaveRef = dto.ParentalLeaveRef,
            RequestSubtype = dto.RequestSubtype,
            RequestType = (global::Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestType2)dto.RequestType,
            State = (global::Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequestState2)dto.State
        };

    public static EmployeeRequestDto ToDto(this EmployeeRequest2 entity)
        => new EmployeeRequestDto()
        {
            Id = entity.Id,
            ApprovalComment = entity.ApprovalComment,
            ApprovalDateUtc = entity.ApprovalDate.AsTimestampUtc(),
            ApprovalState = (global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestApprovalState)entity.ApprovalState,
            ClockingDirection = (global::Zenrinia.Grpc.Model.Attendance.ClockingDirectionType)entity.ClockingDirection,
            DateCreated = entity.DateCreated.AsTimestampNoUtc(),
            DateTime1Utc = entity.DateTime1.AsTimestampUtc(),
            DateTime2Utc = entity.DateTime2.AsTimestampUtc(),
            ExternalReference = entity.ExternalReference,
            ForDeletion = entity.ForDeletion,
            IdClockingCausal = entity.IdClockingCausal,
            IdEmployee = entity.IdEmployee,
            IdEmployeeRequestToCancel = entity.IdEmployeeRequestToCancel,
            IdJob = entity.IdJob,
            IdResponsibleApprover = entity.IdResponsibleApprover,
            IdSupervisorApprover = entity.IdSupervisorApprover,
            IdUserApprover = entity.IdUserApprover,
            IdVoice = entity.IdVoice,
            IsCancelled = entity.IsCancelled,
            Minutes = entity.Minutes,
            Notes = entity.Notes ?? string.Empty,
            OverwritePreceding = entity.OverwritePreceding,
            ParentalLeaveRef = entity.ParentalLeaveRef,
            RequestSubtype = entity.RequestSubtype,
            RequestType = (global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestType)entity.RequestType,
            State = (global::Zenrinia.Grpc.Model.Attendance.EmployeeRequestState)entity.State
        };

    /// <summary>
    /// Eager conversion: every element is mapped before this returns.
    /// </summary>
    public static IEnumerable<EmployeeRequestDto> ToDtos(this IEnumerable<EmployeeRequest2> entities)
        => entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<EmployeeRequest2> ToEntities(this IEnumerable<EmployeeRequestDto> entities)
        => entities.Select(o => o.ToEntity()).ToArray();
}
