/*
 * Declares asynchronous list, get, delete and save operations for courses. Courses are listed per
 * companies group, and get and delete take a course id.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.Courses;

public interface ICourseRpc
{
    Task<IEnumerable<Course2>> GetCoursesAsync(long idCompaniesGroup);
    Task<Course2> GetCourseAsync(long id);
    Task DeleteCourseAsync(long id);
    Task<Course2> SaveCourseAsync(Course2 course);
}
