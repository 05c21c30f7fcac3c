/*
 * Declares variable calls for a companies group: Variable2 CRUD, validities for a date range,
 * values for chosen validity ids, and a batched save of validity deletions, validity saves and
 * value saves.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.Rpc.Application.Data;

namespace Zenrinia.Spa.Rpc.Application.Variables
{
    public interface IVariableRpc
    {
        Task<IEnumerable<Gallerio.Zenrinia.DomainModel.Application.Variable2>> GetVariablesAsync(long idCompaniesGroup);

        Task<Gallerio.Zenrinia.DomainModel.Application.Variable2> GetVariableAsync(long id);

        Task<IEnumerable<VariablesValidity2>> GetVariablesValiditiesAsync(long idCompaniesGroup, DateTime fromDate, DateTime toDate);

        Task<IEnumerable<VariableValue2>> GetVariableValuesAsync(long idCompaniesGroup, IEnumerable<long> idVariablesValidities);

        Task DeleteVariableAsync(long id);

        Task<Gallerio.Zenrinia.DomainModel.Application.Variable2> SaveVariableAsync(Gallerio.Zenrinia.DomainModel.Application.Variable2 entity);

        /// <summary>
        /// Deletions are given by id while saves carry whole entities, and all three sequences
        /// travel in one call.
        /// </summary>
        Task SaveVariablesChangesAsync(IEnumerable<long> idVariablesValiditiesToDelete,
            IEnumerable<VariablesValidity2> variablesValiditiesToSave,
            IEnumerable<VariableValue2> variableValuesToSave);
    }
}
