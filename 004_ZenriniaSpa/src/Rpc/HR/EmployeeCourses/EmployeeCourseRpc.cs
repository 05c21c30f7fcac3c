/*
 * Forwards employee course operations to the gRPC client and converts courses, sessions and
 * renewals with the ToDto/ToDtos and ToEntity/ToEntities extensions. Assigning and saving send a
 * course together with its sessions in one request. Reads can include sessions, fetch them
 * separately, or return the flat course info rows built here by hand. The class holds nothing but
 * the injected client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.EmployeeCourses;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;
using Zenrinia.Spa.Rpc.HR.Data;

namespace Zenrinia.Spa.Rpc.HR.EmployeeCourses;

/// <summary>
/// Thin wrapper over the employee course gRPC client. Courses travel with their sessions where the
/// interface asks for them. Call failures propagate as RpcException.
/// </summary>
public class EmployeeCourseRpc : IEmployeeCourseRpc
{
    private readonly EmployeeCourseGrpcService.EmployeeCourseGrpcServiceClient _employeeCourseClient;

    public EmployeeCourseRpc(EmployeeCourseGrpcService.EmployeeCourseGrpcServiceClient employeeCourseClient)
    {
        _employeeCourseClient = employeeCourseClient;
    }

    /// <summary>
    /// One course model and one session list go in a single request for every employee in
    /// idEmployees; the courses the reply lists are returned as entities.
    /// </summary>
    public async Task<IEnumerable<EmployeeCourse2>> AssignEmployeeCourseAsync(IEnumerable<long> idEmployees,
        EmployeeCourse2 courseModel, IEnumerable<EmployeeCourseSession2> sessions, long? idEmployeeCourseToRenew)
    {
        var request = new AssignEmployeeCourseRequest
        {
            CourseModel = courseModel.ToDto(),
            IdEmployeeCourseToRenew = idEmployeeCourseToRenew
        };
        request.IdEmployees.AddRange(idEmployees);
        // Sessions are converted with ToDtos and appended, because the repeated field has no
        // setter; an empty sequence adds none.
        request.Sessions.AddRange(sessions.ToDtos());

        var response = await _employeeCourseClient.AssignEmployeeCourseAsync(request);

        return response.EmployeeCourses.ToEntities();
    }

    /// <summary>
    /// includeSessions is passed to the server, and this method maps whatever the reply holds.
    /// </summary>
    public async Task<IEnumerable<EmployeeCourse2>> GetEmployeeCoursesAsync(long idEmployee, bool includeSessions)
    {
        var response = await _employeeCourseClient
            .GetEmployeeCoursesAsync(new GetEmployeeCoursesRequest { IdEmployee = idEmployee, IncludeSessions = includeSessions });

        return response.EmployeeCourses.ToEntities();
    }

    public async Task<EmployeeCourse2> GetEmployeeCourseAsync(long id)
    {
        var response = await _employeeCourseClient
            .GetEmployeeCourseAsync(new GetEmployeeCourseRequest { Id = id });

        // Null when the response carries no course.
        return response.EmployeeCourse?.ToEntity();
    }

    public async Task<IEnumerable<EmployeeCourseInfoData>> GetEmployeeCoursesInfoAsync(GetEmployeeCoursesInfoArgs args)
    {
        // A null SearchKeyword is sent as an empty string, because a protobuf string field holds
        // no null; the dates go through AsTimestampNoUtc.
        var request = new GetEmployeeCoursesInfoRequest
        {
            IdCompany = args.IdCompany,
            FromDate = args.FromDate.AsTimestampNoUtc(),
            ToDate = args.ToDate.AsTimestampNoUtc(),
            FilterByExpiryDate = args.FilterByExpiryDate,
            SearchKeyword = args.SearchKeyword ?? string.Empty
        };
        request.IdEmployees.AddRange(args.IdEmployees);

        var response = await _employeeCourseClient.GetEmployeeCoursesInfoAsync(request);

        // Each info row is copied by hand. CompletionDate and ExpiryDate use the nullable date
        // conversion, and ToArray runs the mapping once.
        return response.EmployeeCoursesInfo.Select(o => new EmployeeCourseInfoData
        {
            Id = o.Id,
            IdEmployee = o.IdEmployee,
            CompletionDate = o.CompletionDate.AsDateNoUtc(),
            ExpiryDate = o.ExpiryDate.AsDateNoUtc(),
            UserDefinedExpiryDate = o.UserDefinedExpiryDate,
            Code = o.Code,
            Name = o.Name,
            ValidityYears = o.ValidityYears,
            Minutes = o.Minutes,
            ForSecurity = o.ForSecurity,
            HasAttachments = o.HasAttachments
        }).ToArray();
    }

    /// <summary>
    /// Renewals, like sessions below, are fetched by the course id alone, with no company id.
    /// </summary>
    public async Task<IEnumerable<EmployeeCourseRenewal2>> GetEmployeeCourseRenewalsAsync(long idEmployeeCourse)
    {
        var response = await _employeeCourseClient
            .GetEmployeeCourseRenewalsAsync(new GetEmployeeCourseRenewalsRequest { IdEmployeeCourse = idEmployeeCourse });

        return response.Renewals.ToEntities();
    }

    public async Task<IEnumerable<EmployeeCourseSession2>> GetEmployeeCourseSessionsAsync(long idEmployeeCourse)
    {
        var response = await _employeeCourseClient
            .GetEmployeeCourseSessionsAsync(new GetEmployeeCourseSessionsRequest { IdEmployeeCourse = idEmployeeCourse });

        return response.Sessions.ToEntities();
    }

    public async Task DeleteEmployeeCourseAsync(long id)
    {
        await _employeeCourseClient
            .DeleteEmployeeCourseAsync(new DeleteEmployeeCourseRequest { Id = id });
    }

    /// <summary>
    /// The course and its sessions travel in one request; the course returned comes from the
    /// response.
    /// </summary>
    public async Task<EmployeeCourse2> SaveEmployeeCourseAsync(EmployeeCourse2 course, IEnumerable<EmployeeCourseSession2> sessions)
    {
        var request = new SaveEmployeeCourseRequest { EmployeeCourse = course.ToDto() };
        // Sessions are appended after the initializer because the repeated field has no setter.
        request.Sessions.AddRange(sessions.ToDtos());

        var response = await _employeeCourseClient.SaveEmployeeCourseAsync(request);

        return response.EmployeeCourse.ToEntity();
    }
}
