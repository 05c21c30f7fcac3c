/*
 * Declares the asynchronous contract for an employee's family members: listing them, reading or
 * deleting one by id, and saving one.
 */
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Rpc.Companies.EmployeeFamilyMember
{
    public interface IEmployeeFamilyMemberRpc
    {
        /// <summary>
        /// Listed by employee id rather than by companies group or company.
        /// </summary>
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.EmployeeFamilyMember2>> GetEmployeeFamilyMembersAsync(long idEmployee);
        Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeFamilyMember2> GetEmployeeFamilyMemberAsync(long id);
        Task DeleteEmployeeFamilyMemberAsync(long id);
        Task<Gallerio.Zenrinia.DomainModel.Companies.EmployeeFamilyMember2> SaveEmployeeFamilyMemberAsync(Gallerio.Zenrinia.DomainModel.Companies.EmployeeFamilyMember2 entity);
    }
}
