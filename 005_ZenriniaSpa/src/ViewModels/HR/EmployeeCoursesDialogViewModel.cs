/*
 * Drives the course grid of an employee dialog on top of the shared-state grid base, but loads the
 * rows straight from the course RPC for the employee in Employee rather than from the shared
 * courses state. When a course is added or edited, its sessions are fetched by course id and
 * attached before the row is pushed into the grid and a data change is announced.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;

namespace Zenrinia.Spa.ViewModels.HR;

/// <summary>
/// ViewModel for the EmployeeCoursesDialog component using shared state.
/// </summary>
public class EmployeeCoursesDialogViewModel : BaseSharedStateGridViewModel<EmployeeCourseDataView, EmployeeCourse2>
{
    private readonly IEmployeeCourseRpc _employeeCourseRpc;

    public EmployeeCoursesDialogViewModel(IAppCommonsService appCommonsService,
                                          IEmployeeCourseRpc employeeCourseRpc,
                                          EmployeeCoursesSharedStateService coursesState) : base(appCommonsService, 
                                                                                                 coursesState)
    {
        _employeeCourseRpc = employeeCourseRpc;
    }

    public Gallerio.Zenrinia.DomainModel.Companies.Employee2? Employee { get; set; }

    protected override async Task<IEnumerable<EmployeeCourse2>> GetEntitiesFromStateAsync()
    {
        // Without an employee there is nothing to query, so the grid gets an empty list; Employee
        // has to be set before the grid loads.
        if (Employee == null)
        {
            return Enumerable.Empty<EmployeeCourse2>();
        }

        return await _employeeCourseRpc.GetEmployeeCoursesAsync(Employee.Id, true);
    }

    public async Task<IEnumerable<EmployeeCourseSession2>> GetEmployeeCourseSessionsAsync(long idEmployeeCourse)
    {
        return await _employeeCourseRpc.GetEmployeeCourseSessionsAsync(idEmployeeCourse);
    }

    public async Task AddOrUpdateEmployeeCourseAsync(EmployeeCourse2 employeeCourse)
    {
        var sessions = await _employeeCourseRpc.GetEmployeeCourseSessionsAsync(employeeCourse.Id);
        // Sessions are attached before wrapping so the new row is built with the session list the
        // server currently holds for that course id.
        employeeCourse.Sessions = sessions.ToList();

        // Update grid immediately with server response (optimistic update)
        AddDataItem(new EmployeeCourseDataView(employeeCourse));
        await NotifyDataChangedAsync();
    }
}
