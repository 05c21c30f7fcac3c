using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Grpc.Services.HR.Courses;
using Zenrinia.Grpc.Shared.Extensions.Model.HR;

namespace Zenrinia.Spa.Rpc.HR.Courses;

/// <summary>
/// Thin wrapper over the course gRPC client: builds each request, awaits the call and maps the
/// DTOs of the response to domain entities. Call failures propagate as RpcException.
/// </summary>
public class CourseRpc : ICourseRpc
{
    private readonly CourseGrpcService.CourseGrpcServiceClient _courseClient;

    public CourseRpc(CourseGrpcService.CourseGrpcServiceClient courseClient)
    {
        _courseClient = courseClient;
    }

    public async Task<IEnumerable<Course2>> GetCoursesAsync(long idCompaniesGroup)
    {
        var response = await _courseClient
            .GetCoursesAsync(new GetCoursesRequest { IdCompaniesGroup = idCompaniesGroup });

        return response.Courses.ToEntities();
    }

    public async Task<Course2> GetCourseAsync(long id)
    {
        var response = await _courseClient
            .GetCourseAsync(new GetCourseRequest { Id = id });

        // Null when the response carries no course.
        return response.Course?.ToEntity();
    }

    public async Task DeleteCourseAsync(long id)
    {
        await _courseClient
            .DeleteCourseAsync(new DeleteCourseRequest { Id = id });
    }

    public async Task<Course2> SaveCourseAsync(Course2 course)
    {
        var response = await _courseClient
            .SaveCourseAsync(new SaveCourseRequest { Course = course.ToDto() });

        // Returns the entity as the server sent it back, not the argument passed in.
        return response.Course.ToEntity();
    }
}
