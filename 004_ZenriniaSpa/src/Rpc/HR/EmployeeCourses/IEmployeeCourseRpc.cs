/*
 * Declares employee course operations. They assign one course model with its sessions to many
 * employees in one call, and they read courses, sessions, renewals and summary info. Single
 * courses are saved together with their sessions, or deleted.
 */
using Gallerio.Zenrinia.Data.HR;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zenrinia.Spa.Rpc.HR.Data;

namespace Zenrinia.Spa.Rpc.HR.EmployeeCourses;

public interface IEmployeeCourseRpc
{
    /// <summary>
    /// Takes many employee ids but one course model, one session list and an optional course id to
    /// renew, and it returns a collection of EmployeeCourse2.
    /// </summary>
    Task<IEnumerable<EmployeeCourse2>> AssignEmployeeCourseAsync(IEnumerable<long> idEmployees, EmployeeCourse2 courseModel, IEnumerable<EmployeeCourseSession2> sessions, long? idEmployeeCourseToRenew);
    Task<IEnumerable<EmployeeCourse2>> GetEmployeeCoursesAsync(long idEmployee, bool includeSessions);
    Task<EmployeeCourse2> GetEmployeeCourseAsync(long id);
    Task<IEnumerable<EmployeeCourseInfoData>> GetEmployeeCoursesInfoAsync(GetEmployeeCoursesInfoArgs args);
    Task<IEnumerable<EmployeeCourseRenewal2>> GetEmployeeCourseRenewalsAsync(long idEmployeeCourse);
    Task<IEnumerable<EmployeeCourseSession2>> GetEmployeeCourseSessionsAsync(long idEmployeeCourse);
    Task DeleteEmployeeCourseAsync(long id);
    Task<EmployeeCourse2> SaveEmployeeCourseAsync(EmployeeCourse2 course, IEnumerable<EmployeeCourseSession2> sessions);
}
