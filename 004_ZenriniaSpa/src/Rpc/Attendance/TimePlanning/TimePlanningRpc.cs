/*
 * Translates monthly time-planning data between the gRPC service and SimpleEmployeeImportData
 * objects, one per employee with a list of day entries. The messages carry only a day of the
 * month, so the year and month passed to each method turn it into a full DayDate on read and are
 * sent alongside the days on save.
 */
using Gallerio.Zenrinia.Data.Attendance.EmployeesTimesPlanning.SimpleData;
using Zenrinia.Grpc.Services.Attendance.TimePlanning;

namespace Zenrinia.Spa.Rpc.Attendance.TimePlanning;

public class TimePlanningRpc : ITimePlanningRpc
{
    private readonly TimePlanningGrpcService.TimePlanningGrpcServiceClient _timePlanningClient;

    public TimePlanningRpc(TimePlanningGrpcService.TimePlanningGrpcServiceClient timePlanningClient)
    {
        _timePlanningClient = timePlanningClient;
    }

    public async Task<List<SimpleEmployeeImportData>> GetTimePlanningDataAsync(int year, int month, IEnumerable<long> idEmployees)
    {
        var req = new GetTimePlanningDataRequest
        {
            Month = month,
            Year = year
        };
        req.IdEmployees.AddRange(idEmployees);
        var response = await _timePlanningClient.GetTimePlanningDataAsync(req);

        var result = new List<SimpleEmployeeImportData>();
        foreach (var employeeData in response.Data)
        {
            var importData = new SimpleEmployeeImportData
            {
                IdEmployee = employeeData.IdEmployee
            };
            // The entry is added before its days are filled; the list holds the same object, so
            // the days appended below still appear in the result.
            result.Add(importData);

            foreach(var dayData in employeeData.DaysData)
            {
                var importDayData = new SimpleEmployeeDayImportData
                {
                    AbsenceMinutes = dayData.AbsenceMinutes,
                    DayDate = new DateTime(year, month, dayData.DayOfMonth),
                    IdAbsenceBaseVoice = dayData.IdAbsenceBaseVoice,
                    IdTimetable = dayData.IdTimetable
                };
                importData.DaysData.Add(importDayData);
            }
        }

        return result;
    }

    public async Task SaveTimePlanningDataAsync(long idCompany, int year, int month, IEnumerable<SimpleEmployeeImportData> importData)
    {
        var req = new SaveTimePlanningDataRequest
        {
            IdCompany = idCompany,
            Year = year,
            Month = month
        };

        foreach(var i in importData)
        {
            var employeeData = new EmployeePlanningData
            {
                IdEmployee = i.IdEmployee
            };
            req.Data.Add(employeeData);

            foreach(var dayData in i.DaysData)
            {
                var dayDataReq = new EmployeeDayPlanningData
                {
                    AbsenceMinutes = dayData.AbsenceMinutes,
                    DayOfMonth = dayData.DayDate.Day,
                    IdAbsenceBaseVoice = dayData.IdAbsenceBaseVoice,
                    IdTimetable = dayData.IdTimetable
                };
                employeeData.DaysData.Add(dayDataReq);
            }
        }

        await Helpers.GrpcClientHelper.Call(async () =>
        {
            await _timePlanningClient.SaveTimePlanningDataAsync(req);
        });
    }
}
