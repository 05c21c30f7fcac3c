using Gallerio.Zenrinia.Data.Reporting;
using Zenrinia.Grpc.Model.Reporting;

namespace Zenrinia.Grpc.Shared.Extensions.Dto.Reporting;

/// <summary>
/// Maps the result of a report request to the data class the screens read.
/// </summary>
public static class ReportCreationResultExtensions
{
    public static ReportCreationResult ToEntity(this ReportCreationResultDto dto)
        => new ReportCreationResult()
        {
            ReportId = dto.ReportId,
            CreateAsPrintingTask = dto.CreateAsPrintingTask
        };
}
