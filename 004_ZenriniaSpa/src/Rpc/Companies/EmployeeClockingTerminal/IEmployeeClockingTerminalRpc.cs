/*
 * Declares the asynchronous contract to save the clocking terminals linked to an employee and to
 * read those links back.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeClockingTerminal;

public interface IEmployeeClockingTerminalRpc
{
    /// <summary>
    /// Takes terminal ids rather than EmployeeClockingTerminal2 entities.
    /// </summary>
    Task SaveEmployeeClockingTerminalsAsync(long idEmployee, IEnumerable<long> idClockinTerminals);

    Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeClockingTerminal2>> GetEmployeeClockingTerminalsAsync(long idEmployee);
}
