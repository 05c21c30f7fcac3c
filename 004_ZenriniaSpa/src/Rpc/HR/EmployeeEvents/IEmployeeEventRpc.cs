/*
 * Declares asynchronous list, get, delete and save operations for employee events. Events are
 * listed per employee, and get and delete take an event id.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.HR.EmployeeEvents;

public interface IEmployeeEventRpc
{
    Task<IEnumerable<EmployeeEvent2>> GetEmployeeEventsAsync(long idEmployee);
    Task<EmployeeEvent2> GetEmployeeEventAsync(long id);
    Task DeleteEmployeeEventAsync(long id);
    Task<EmployeeEvent2> SaveEmployeeEventAsync(EmployeeEvent2 employeeEvent);
}
