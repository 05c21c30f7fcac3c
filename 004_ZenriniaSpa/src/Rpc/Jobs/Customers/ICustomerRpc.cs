/*
 * Declares asynchronous list, get, delete and save operations for customers. Customers are listed
 * per company, and get and delete take a customer id.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Jobs.Customers;

public interface ICustomerRpc
{
    Task<IEnumerable<Customer2>> GetCustomersAsync(long idCompany);
    Task<Customer2> GetCustomerAsync(long id);
    Task DeleteCustomerAsync(long id);
    Task<Customer2> SaveCustomerAsync(Customer2 entity);
}
