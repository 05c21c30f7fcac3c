/*
 * Converts absence proofs between AbsenceProofDto and AbsenceProof2 using expression-bodied object
 * initializers. Begin, end and creation times use the date-with-time NoUtc conversions. The proof
 * type is cast by numeric value between the two AbsenceProofType enumerations. Unlike the
 * Select-only list helpers of the access mappers, these list helpers end in ToArray, so every
 * element is mapped as soon as they are called.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

/// <summary>
/// Maps AbsenceProof2 to and from AbsenceProofDto.
/// </summary>
public static class AbsenceProofExtensions
{
    /// <summary>
    /// BeginTime and EndTime use AsDateWithTimeNoUtcNotNull, while DateCreated uses the plain
    /// AsDateWithTimeNoUtc.
    /// </summary>
    public static AbsenceProof2 ToEntity(this AbsenceProofDto dto)
        => new AbsenceProof2()
        {
            Id = dto.Id,
            IdEmployee = dto.IdEmployee,
            IdVoice = dto.IdVoice,
            BeginTime = dto.BeginTime.AsDateWithTimeNoUtcNotNull(),
            EndTime = dto.EndTime.AsDateWithTimeNoUtcNotNull(),
            MaxDuration = dto.MaxDuration,
            ProofType = (global::Gallerio.Zenrinia.DomainModel.Attendance.AbsenceProofType2)dto.ProofType,
            IdSourceEmployeeRequest = dto.IdSourceEmployeeRequest,
            OverwritePrecedingUserRequested = dto.OverwritePrecedingUserRequested,
            Imported = dto.Imported,
            IdUserCreated = dto.IdUserCreated,
            DateCreated = dto.DateCreated.AsDateWithTimeNoUtc(),
            ExternalReference = dto.ExternalReference,
            ParentalLeaveRef = dto.ParentalLeaveRef,
        };

    /// <summary>
    /// A null ExternalReference or ParentalLeaveRef is sent as an empty string, and ToEntity keeps
    /// it empty, so null does not survive a round trip.
    /// </summary>
    public static AbsenceProofDto ToDto(this AbsenceProof2 entity)
        => new AbsenceProofDto()
        {
            Id = entity.Id,
            IdEmployee = entity.IdEmployee,
            IdVoice = entity.IdVoice,
            BeginTime = entity.BeginTime.AsTimestampNoUtc(),
            EndTime = entity.EndTime.AsTimestampNoUtc(),
            MaxDuration = entity.MaxDuration,
            ProofType = (global::Zenrinia.Grpc.Model.Attendance.AbsenceProofType)entity.ProofType,
            IdSourceEmployeeRequest = entity.IdSourceEmployeeRequest,
            OverwritePrecedingUserRequested = entity.OverwritePrecedingUserRequested,
            Imported = entity.Imported,
            IdUserCreated = entity.IdUserCreated,
            DateCreated = entity.DateCreated.AsTimestampNoUtc(),
            ExternalReference = entity.ExternalReference ?? string.Empty,
            ParentalLeaveRef = entity.ParentalLeaveRef ?? string.Empty,
        };

    /// <summary>
    /// ToArray maps every element before returning, so the result is a fixed array and a failure in
    /// any element is thrown here.
    /// </summary>
    public static IEnumerable<AbsenceProof2> ToEntities(this IEnumerable<AbsenceProofDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<AbsenceProofDto> ToDtos(this IEnumerable<AbsenceProof2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
