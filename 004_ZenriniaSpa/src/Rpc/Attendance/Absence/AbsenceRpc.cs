/*
 * Reads an absence plan and starts its Excel export through the absence gRPC client. Both methods
 * build the same request from the same kind of args: company, employee ids and a date range. A new
 * filter therefore has to be added to both. The plan read converts each per-employee list of
 * protobuf absences, with their nested additional absences, into AbsenceInDayDto objects under the
 * server's map keys.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Grpc.Services.Attendance.Absence;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Spa.Rpc.Attendance.Data;

namespace Zenrinia.Spa.Rpc.Attendance.Absence;

/// <summary>
/// Thin wrapper over the absence gRPC client: the absence plan of a period and its Excel export.
/// Call failures propagate as RpcException.
/// </summary>
public class AbsenceRpc : IAbsenceRpc
{
    private readonly AbsenceGrpcService.AbsenceGrpcServiceClient _absenceClient;

    public AbsenceRpc(AbsenceGrpcService.AbsenceGrpcServiceClient absenceClient)
    {
        _absenceClient = absenceClient;
    }

    public async Task<GetAbsencePlanDataResult> GetAbsencePlanDataAsync(GetAbsencePlanDataArgs args)
    {
        var request = new GetAbsencePlanDataRequest
        {
            IdCompany = args.IdCompany,
            FromDate = args.FromDate.AsTimestampNoUtc(),
            ToDate = args.ToDate.AsTimestampNoUtc()
        };
        // Protobuf repeated fields have no setter, so the ids are appended after the initializer.
        // A null IdEmployees makes AddRange throw before any call is made.
        request.IdEmployees.AddRange(args.IdEmployees);

        var response = await _absenceClient.GetAbsencePlanDataAsync(request);

        return new GetAbsencePlanDataResult
        {
            PerEmployeeAbsenceData = response.PerEmployeeAbsenceData.ToDictionary(
                o => o.Key,
                o => (IEnumerable<AbsenceInDayDto>)o.Value.EmployeeAbsenceInDayDto.Select(ToAbsenceInDay).ToArray())
        };
    }

    public async Task<ExportAbsencePlanToExcelResult> ExportAbsencePlanToExcelAsync(ExportAbsencePlanToExcelArgs args)
    {
        var request = new ExportAbsencePlanToExcelRequest
        {
            IdCompany = args.IdCompany,
            FromDate = args.FromDate.AsTimestampNoUtc(),
            ToDate = args.ToDate.AsTimestampNoUtc()
        };
        request.IdEmployees.AddRange(args.IdEmployees);

        var response = await _absenceClient.ExportAbsencePlanToExcelAsync(request);

        return new ExportAbsencePlanToExcelResult { Ticket = response.Ticket };
    }

    /// <summary>
    /// Maps one protobuf absence and calls itself on each AdditionalAbsencesInfo entry. Nested
    /// absences of any depth come back as the same type.
    /// </summary>
    private static AbsenceInDayDto ToAbsenceInDay(EmployeeAbsenceInDayDto dto)
    {
        var absenceInDay = new AbsenceInDayDto
        {
            IdVoice = dto.IdVoice,
            Hours = (decimal)dto.Hours,
            IsApproved = dto.IsApproved,
            FromTime = dto.FromTime.AsDateWithTimeNoUtcNotNull(),
            ToTime = dto.ToTime.AsDateWithTimeNoUtcNotNull(),
            Remarks = dto.Remarks
        };
        absenceInDay.AdditionalAbsencesInfo.AddRange(dto.AdditionalAbsencesInfo.Select(ToAbsenceInDay));

        return absenceInDay;
    }
}
