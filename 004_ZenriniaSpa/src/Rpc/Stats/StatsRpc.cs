/*
 * Turns statistics queries into gRPC requests on one stats client and converts the replies back
 * into domain data objects. Each method copies the argument fields into a request message,
 * converts any period bounds with AsTimestampNoUtc, and appends the employee ids to the request's
 * repeated field. It then awaits the remote call and maps the reply's results with ToEntities or
 * ToEntity. The methods do not depend on each other and can be called in any order. The only
 * shared state is the injected client, which is set once and never reassigned.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data.Stats.ActiveEmployees;
using Gallerio.Zenrinia.Data.Stats.OvertimeNotAuthorized;
using Gallerio.Zenrinia.Data.Stats.Results;
using Gallerio.Zenrinia.Data.Stats.WorkedDays;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Grpc.Services.Stats;
using Zenrinia.Grpc.Shared;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Dto.Stats;

namespace Zenrinia.Spa.Rpc.Stats {
    public class StatsRpc : IStatsRpc {
        private readonly StatsGrpcService.StatsGrpcServiceClient _statsClient;

        /// <summary>
        /// Keeps the given client for every call below; the field is readonly, so all five methods
        /// use this same instance.
        /// </summary>
        public StatsRpc(StatsGrpcService.StatsGrpcServiceClient employeeClient) {
            _statsClient = employeeClient;
        }

        /// <summary>
        /// Company and year are set in the initializer, but the ids are added afterwards, because a
        /// generated repeated field exposes only a getter and cannot be assigned.
        /// </summary>
        public async Task<IEnumerable<ActiveEmployeeData>> GetActiveEmployeesAsync(GetActiveEmployeesArgs args) {
            var request = new GetActiveEmployeesRequest {
                    IdCompany = args.IdCompany, Year = args.Year
            };
            // RepeatedField.AddRange throws on a null sequence, so a null IdEmployees fails here,
            // before any request is sent.
            request.IdEmployees.AddRange(args.IdEmployees);

            return (await _statsClient.GetActiveEmployeesAsync(request)).Results.ToEntities();
        }

        public async Task<IEnumerable<OvertimeNotAuthorizedData>>
                GetOvertimeNotAuthorizedAsync(GetOvertimeNotAuthorizedArgs args) {
            // Both period ends go through AsTimestampNoUtc, and the seven weekday booleans are
            // copied one to one into a WeekDaysFlagsDto, so the request records exactly which days
            // were selected.
            var request = new GetOvertimeNotAuthorizedRequest {
                    FromDate = args.Period.Start.AsTimestampNoUtc(), IdCompany = args.IdCompany,
                    ToDate = args.Period.End.AsTimestampNoUtc(), WeekDaysFlags = new WeekDaysFlagsDto {
                            Monday = args.Monday, Tuesday = args.Tuesday, Wednesday = args.Wednesday,
                            Thursday = args.Thursday, Friday = args.Friday, Saturday = args.Saturday,
                            Sunday = args.Sunday
                    }
            };
            request.IdEmployees.AddRange(args.IdEmployees);

            return (await _statsClient.GetOvertimeNotAuthorizedAsync(request)).Results.ToEntities();
        }

        /// <summary>
        /// The five result category flags are passed through unchanged alongside the period bounds
        /// and the company id.
        /// </summary>
        public async Task<IEnumerable<ResultData>> GetResultsAsync(GetResultsArgs args) {
            var request = new GetResultsRequest {
                    AbsenceResults = args.AbsenceResults, FromDate = args.Period.Start.AsTimestampNoUtc(),
                    IdCompany = args.IdCompany, NumericResults = args.NumericResults, OtherResults = args.OtherResults,
                    OvertimeResults = args.OvertimeResults, PresenceResults = args.PresenceResults,
                    ToDate = args.Period.End.AsTimestampNoUtc()
            };
            request.IdEmployees.AddRange(args.IdEmployees);

            return (await _statsClient.GetResultsAsync(request)).Results.ToEntities();
        }

        /// <summary>
        /// Takes plain scalars instead of an args object and converts the reply's MinutesByType map
        /// into a Dictionary; for example, an entry 3 → 120 becomes the key (BaseVoiceType2)3 with
        /// the value 120.
        /// </summary>
        public async Task<Dictionary<BaseVoiceType2, int>> GetMonthlyResultsByTypeAsync(
                long idCompany,
                long idEmployee,
                int year,
                int month) {
            var request = new GetMonthlyResultsByTypeRequest {
                    IdCompany = idCompany, IdEmployee = idEmployee, Year = year, Month = month
            };

            // Protobuf map keys are unique, so ToDictionary cannot hit a duplicate key. The
            // integer key is cast to BaseVoiceType2 without a range check, so a value with no enum
            // member still becomes a key.
            return (await _statsClient.GetMonthlyResultsByTypeAsync(request)).MinutesByType.ToDictionary(
                    o => (BaseVoiceType2) o.Key,
                    o => o.Value);
        }

        /// <summary>
        /// Builds the same period and weekday request as the overtime query, but returns one
        /// WorkedDaysData converted from the reply's single Result field rather than a sequence.
        /// </summary>
        public async Task<WorkedDaysData> GetWorkedDaysAsync(GetWorkedDaysArgs args) {
            var request = new GetWorkedDaysRequest {
                    FromDate = args.Period.Start.AsTimestampNoUtc(),
                    IdCompany = args.IdCompany,
                    ToDate = args.Period.End.AsTimestampNoUtc(),
                    WeekDaysFlags = new WeekDaysFlagsDto {
                            Friday = args.Friday,
                            Monday = args.Monday,
                            Saturday = args.Saturday,
                            Sunday = args.Sunday,
                            Thursday = args.Thursday,
                            Tuesday = args.Tuesday,
                            Wednesday = args.Wednesday
                    }
            };
            request.IdEmployees.AddRange(args.IdEmployees);

            return (await _statsClient.GetWorkedDaysAsync(request)).Result.ToEntity();
        }
    }
}
