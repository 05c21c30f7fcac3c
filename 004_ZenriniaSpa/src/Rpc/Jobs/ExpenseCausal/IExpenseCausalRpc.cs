/*
 * Declares asynchronous list, get, delete and save operations for expense causals. They are listed
 * per companies group, and get and delete take one id.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zenrinia.Spa.Rpc.Jobs.ExpenseCausal;

public interface IExpenseCausalRpc
{
    Task<IEnumerable<ExpenseCausal2>> GetExpenseCausalsAsync(long idCompaniesGroup);
    Task<ExpenseCausal2> GetExpenseCausalAsync(long id);
    Task DeleteExpenseCausalAsync(long id);
    Task<ExpenseCausal2> SaveExpenseCausalAsync(ExpenseCausal2 entity);
}
