/*
 * Turns base-voice records into BaseVoice2 from BaseVoiceDto and back, one field at a time. There
 * is no shared state and no required call order. Every call builds a fresh object. Ids, flags and
 * priorities are copied unchanged, the three enum fields are cast across by numeric value, and
 * ExportValue and RateValue pass through the explicit GrpcDecimal conversions. The sequence
 * helpers run the single-item methods on every element and build the whole result at once.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.CustomTypes;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

/// <summary>
/// Maps BaseVoice2 to and from BaseVoiceDto.
/// </summary>
public static class BaseVoiceExtensions
{
    /// <summary>
    /// Copies each DTO property into a new BaseVoice2 with no checks and no null handling. A null
    /// dto throws NullReferenceException on the first property read, and strings arrive exactly as
    /// sent. The enum casts are plain numeric casts that C# does not range-check: a VoiceType
    /// number with no BaseVoiceType2 member still becomes a BaseVoiceType2 holding that number.
    /// ExportValue and RateValue go through the explicit GrpcDecimal-to-decimal conversion.
    /// </summary>
    public static BaseVoice2 ToEntity(this BaseVoiceDto dto)
        => new BaseVoice2()
        {
            Id = dto.Id,
            IdCompaniesGroup = dto.IdCompaniesGroup,
            Code = dto.Code,
            Description = dto.Description,
            IdVoiceForOvertimeCompensation = dto.IdVoiceForOvertimeCompensation,
            IdVoiceForOvertimeNotAuthorized = dto.IdVoiceForOvertimeNotAuthorized,
            ComputeForTotal = dto.ComputeForTotal,
            ShowInSummaries = dto.ShowInSummaries,
            CompensationPriority = dto.CompensationPriority,
            ReclassificationPriority = dto.ReclassificationPriority,
            VoiceType = (global::Gallerio.Zenrinia.DomainModel.Attendance.BaseVoiceType2)dto.VoiceType,
            ComputingType = (global::Gallerio.Zenrinia.DomainModel.Attendance.VoiceUnitType2)dto.ComputingType,
            ExportUnitType = (global::Gallerio.Zenrinia.DomainModel.Attendance.VoiceExportUnitType2)dto.ExportUnitType,
            ExportPayCode1 = dto.ExportPayCode1,
            ExportPayCode2 = dto.ExportPayCode2,
            ExportRecord1 = dto.ExportRecord1,
            ExportRecord2 = dto.ExportRecord2,
            ExportGroup1 = dto.ExportGroup1,
            ExportGroup2 = dto.ExportGroup2,
            ExportCommandCodes = dto.ExportCommandCodes,
            SaveEvenIfZero = dto.SaveEvenIfZero,
            PrintOnAttendancesReport = dto.PrintOnAttendancesReport,
            UseForAbsenceRequests = dto.UseForAbsenceRequests,
            UseForFreeRequests = dto.UseForFreeRequests,
            UseForOvertimeRequests = dto.UseForOvertimeRequests,
            ExportValue = (decimal)dto.ExportValue,
            RateValue = (decimal)dto.RateValue,
            ForInternalUse = dto.ForInternalUse,
            ExternalReference = dto.ExternalReference,
            CountAsPlannedWorkingTime = dto.CountAsPlannedWorkingTime,
            PriorityOverCompensation = dto.PriorityOverCompensation,
            IdTotalizerDefinitionToLimitAbsenceRequests = dto.IdTotalizerDefinitionToLimitAbsenceRequests,
            JustificationPriority = dto.JustificationPriority,
            ForParentalLeave = dto.ForParentalLeave,
        };

    /// <summary>
    /// Reverses ToEntity with one difference: each string that may be null on the entity is
    /// replaced by string.Empty, so the DTO never carries a null there. These are Code,
    /// Description, ExportPayCode1, ExportPayCode2, ExportCommandCodes and ExternalReference. The
    /// ExportRecord and ExportGroup fields are copied as they are. A round trip therefore loses the
    /// null: an entity with a null Code yields a DTO with an empty Code, and ToEntity on that DTO
    /// gives an empty Code, not null.
    /// </summary>
    public static BaseVoiceDto ToDto(this BaseVoice2 entity)
        => new BaseVoiceDto()
        {
            Id = entity.Id,
            IdCompaniesGroup = entity.IdCompaniesGroup,
            Code = entity.Code ?? string.Empty,
            Description = entity.Description ?? string.Empty,
            IdVoiceForOvertimeCompensation = entity.IdVoiceForOvertimeCompensation,
            IdVoiceForOvertimeNotAuthorized = entity.IdVoiceForOvertimeNotAuthorized,
            ComputeForTotal = entity.ComputeForTotal,
            ShowInSummaries = entity.ShowInSummaries,
            CompensationPriority = entity.CompensationPriority,
            ReclassificationPriority = entity.ReclassificationPriority,
            VoiceType = (global::Zenrinia.Grpc.Model.Attendance.BaseVoiceType)entity.VoiceType,
            ComputingType = (global::Zenrinia.Grpc.Model.Attendance.VoiceUnitType)entity.ComputingType,
            ExportUnitType = (global::Zenrinia.Grpc.Model.Attendance.VoiceExportUnitType)entity.ExportUnitType,
            ExportPayCode1 = entity.ExportPayCode1 ?? string.Empty,
            ExportPayCode2 = entity.ExportPayCode2 ?? string.Empty,
            ExportRecord1 = entity.ExportRecord1,
            ExportRecord2 = entity.ExportRecord2,
            ExportGroup1 = entity.ExportGroup1,
            ExportGroup2 = entity.ExportGroup2,
            ExportCommandCodes = entity.ExportCommandCodes ?? string.Empty,
            SaveEvenIfZero = entity.SaveEvenIfZero,
            PrintOnAttendancesReport = entity.PrintOnAttendancesReport,
            UseForAbsenceRequests = entity.UseForAbsenceRequests,
            UseForFreeRequests = entity.UseForFreeRequests,
            UseForOvertimeRequests = entity.UseForOvertimeRequests,
            ExportValue = (GrpcDecimal)entity.ExportValue,
            RateValue = (GrpcDecimal)entity.RateValue,
            ForInternalUse = entity.ForInternalUse,
            ExternalReference = entity.ExternalReference ?? string.Empty,
            CountAsPlannedWorkingTime = entity.CountAsPlannedWorkingTime,
            PriorityOverCompensation = entity.PriorityOverCompensation,
            IdTotalizerDefinitionToLimitAbsenceRequests = entity.IdTotalizerDefinitionToLimitAbsenceRequests,
            JustificationPriority = entity.JustificationPriority,
            ForParentalLeave = entity.ForParentalLeave,
        };

    /// <summary>
    /// Select is followed by ToArray, so every DTO is mapped during this call and any exception
    /// surfaces here. Enumerating the result again does not rebuild the entities. A null sequence
    /// makes Select throw ArgumentNullException.
    /// </summary>
    public static IEnumerable<BaseVoice2> ToEntities(this IEnumerable<BaseVoiceDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    /// <summary>
    /// Uses the same eager pattern in the other direction. The returned value is an array typed as
    /// IEnumerable, and an empty input gives an empty array.
    /// </summary>
    public static IEnumerable<BaseVoiceDto> ToDtos(this IEnumerable<BaseVoice2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
