/*
 * Converts totalizers assigned to an employee between AssignedTotalizerDto and AssignedTotalizer2
 * in both directions, using expression-bodied object initializers. The nine amounts go through
 * explicit conversions between decimal and GrpcDecimal. The four dates use AsDateNoUtcNotNull
 * inbound and AsTimestampNoUtc outbound, and Periodicity and ExpiryMode are cast by numeric value.
 * A field added to one initializer must also be added to the other, or it is dropped in that
 * direction.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.CustomTypes;
using Zenrinia.Grpc.Model.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

/// <summary>
/// Maps AssignedTotalizer2 to and from AssignedTotalizerDto.
/// </summary>
public static class AssignedTotalizerExtensions
{
    /// <summary>
    /// Every amount crosses from GrpcDecimal through its explicit conversion to decimal, and all
    /// four dates take the date-only NotNull form. Periodicity, PeriodsNumber and
    /// ToNaturalPeriodEnd are copied separately with no rule between them checked here. The
    /// overflow and carry-over ids are copied without looking up the totalizers they name.
    /// </summary>
    public static AssignedTotalizer2 ToEntity(this AssignedTotalizerDto dto)
        => new AssignedTotalizer2()
        {
            Id = dto.Id,
            IdTotalizerDefinition = dto.IdTotalizerDefinition,
            IdEmployee = dto.IdEmployee,
            InitialValue = (decimal)dto.InitialValue,
            InitialProportionedValue = (decimal)dto.InitialProportionedValue,
            AccruedValue = (decimal)dto.AccruedValue,
            ReportedValue = (decimal)dto.ReportedValue,
            ComputedValue = (decimal)dto.ComputedValue,
            OverflowValue = (decimal)dto.OverflowValue,
            ComputedDate = dto.ComputedDate.AsDateNoUtcNotNull(),
            BeginDate = dto.BeginDate.AsDateNoUtcNotNull(),
            ForcedStartComputingDate = dto.ForcedStartComputingDate.AsDateNoUtcNotNull(),
            ExpiryDate = dto.ExpiryDate.AsDateNoUtcNotNull(),
            Periodicity = (global::Gallerio.Zenrinia.DomainModel.Attendance.TotalizerPeriodicityType2)dto.Periodicity,
            PeriodsNumber = dto.PeriodsNumber,
            ToNaturalPeriodEnd = dto.ToNaturalPeriodEnd,
            MaximumValue = (decimal)dto.MaximumValue,
            MinimumRemainingValue = (decimal)dto.MinimumRemainingValue,
            IdOverflowTotalizerDefinition = dto.IdOverflowTotalizerDefinition,
            ExpiryMode = (global::Gallerio.Zenrinia.DomainModel.Attendance.TotalizerExpiryMode2)dto.ExpiryMode,
            IdCarryOverTotalizer = dto.IdCarryOverTotalizer,
            ForcedComputedValue = (decimal)dto.ForcedComputedValue,
            ExternalReference = dto.ExternalReference,
            ProportionsAutomatically = dto.ProportionsAutomatically,
        };

    /// <summary>
    /// Outbound, each decimal goes back through the GrpcDecimal conversion, and a null
    /// ExternalReference is sent as an empty string, which ToEntity keeps, so null becomes empty
    /// after a round trip.
    /// </summary>
    public static AssignedTotalizerDto ToDto(this AssignedTotalizer2 entity)
        => new AssignedTotalizerDto()
        {
            Id = entity.Id,
            IdTotalizerDefinition = entity.IdTotalizerDefinition,
            IdEmployee = entity.IdEmployee,
            InitialValue = (GrpcDecimal)entity.InitialValue,
            InitialProportionedValue = (GrpcDecimal)entity.InitialProportionedValue,
            AccruedValue = (GrpcDecimal)entity.AccruedValue,
            ReportedValue = (GrpcDecimal)entity.ReportedValue,
            ComputedValue = (GrpcDecimal)entity.ComputedValue,
            OverflowValue = (GrpcDecimal)entity.OverflowValue,
            ComputedDate = entity.ComputedDate.AsTimestampNoUtc(),
            BeginDate = entity.BeginDate.AsTimestampNoUtc(),
            ForcedStartComputingDate = entity.ForcedStartComputingDate.AsTimestampNoUtc(),
            ExpiryDate = entity.ExpiryDate.AsTimestampNoUtc(),
            Periodicity = (global::Zenrinia.Grpc.Model.Attendance.TotalizerPeriodicityType)entity.Periodicity,
            PeriodsNumber = entity.PeriodsNumber,
            ToNaturalPeriodEnd = entity.ToNaturalPeriodEnd,
            MaximumValue = (GrpcDecimal)entity.MaximumValue,
            MinimumRemainingValue = (GrpcDecimal)entity.MinimumRemainingValue,
            IdOverflowTotalizerDefinition = entity.IdOverflowTotalizerDefinition,
            ExpiryMode = (global::Zenrinia.Grpc.Model.Attendance.TotalizerExpiryMode)entity.ExpiryMode,
            IdCarryOverTotalizer = entity.IdCarryOverTotalizer,
            ForcedComputedValue = (GrpcDecimal)entity.ForcedComputedValue,
            ExternalReference = entity.ExternalReference ?? string.Empty,
            ProportionsAutomatically = entity.ProportionsAutomatically,
        };

    /// <summary>
    /// ToArray maps every element before returning, so a failing element throws here and the result
    /// can be enumerated again without being mapped again.
    /// </summary>
    public static IEnumerable<AssignedTotalizer2> ToEntities(this IEnumerable<AssignedTotalizerDto> dtos)
        => dtos.Select(o => o.ToEntity()).ToArray();

    public static IEnumerable<AssignedTotalizerDto> ToDtos(this IEnumerable<AssignedTotalizer2> entities)
        => entities.Select(o => o.ToDto()).ToArray();
}
