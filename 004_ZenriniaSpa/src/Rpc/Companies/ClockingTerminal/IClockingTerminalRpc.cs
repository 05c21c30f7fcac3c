/*
 * Declares the asynchronous contract for clocking terminals: listing them, reading or deleting one
 * by id, and saving one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.ClockingTerminal
{
    public interface IClockingTerminalRpc
    {
        /// <summary>
        /// The list is keyed by a company id, not a companies group id.
        /// </summary>
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2>> GetClockingTerminalsAsync(long idCompany);

        Task<Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2> GetClockingTerminalAsync(long id);

        Task DeleteClockingTerminalAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2> SaveClockingTerminalAsync(Gallerio.Zenrinia.DomainModel.Companies.ClockingTerminal2 entity);
    }
}
