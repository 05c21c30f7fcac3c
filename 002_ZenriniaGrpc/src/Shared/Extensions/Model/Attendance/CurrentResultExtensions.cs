/*
 * Converts current computation results between the gRPC DTO and the domain entity. The work is
 * plain identifier copies plus one numeric conversion for the result value. The collection methods
 * apply the single-item methods to each element and build the array eagerly.
 */
using Zenrinia.Grpc.Model.Attendance;
using Zenrinia.Grpc.CustomTypes;
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Grpc.Shared.Extensions.Model.Attendance;

public static class CurrentResultExtensions
{
    public static CurrentResult2 ToEntity(this CurrentResultDto dto)
        => new CurrentResult2()
        {
            Id = dto.Id,
            IdComputationResult = dto.IdComputationResult,
            IdVoice = dto.IdVoice,
            IdWorkingDay = dto.IdWorkingDay,
            ResultValue = (decimal) dto.ResultValue
        };

    public static CurrentResultDto ToDto(this CurrentResult2 entity)
        => new CurrentResultDto()
        {
            Id = entity.Id,
            IdComputationResult = entity.IdComputationResult,
            IdVoice = entity.IdVoice,
            IdWorkingDay = entity.IdWorkingDay,
            ResultValue = (GrpcDecimal)entity.ResultValue
        };

    /// <summary>
    /// Eager conversion. The returned array holds new DTOs built at call time.
    /// </summary>
    public static IEnumerable<CurrentResultDto> ToDtos(this IEnumerable<CurrentResult2> entities)
        => entities.Select(o => o.ToDto()).ToArray();

    public static IEnumerable<CurrentResult2> ToEntities(this IEnumerable<CurrentResultDto> entities)
        => entities.Select(o => o.ToEntity()).ToArray();
}
