/*
 * Reads and writes the family members of one employee at a time, fetching lists from the server on
 * every call. GetEntitiesAsync without an employee id throws, so callers must use the overload
 * taking idEmployee, which loads that employee's members over RPC and returns them read-only.
 * Single fetches, saves and deletes call the server and then update shared state through the base
 * class. A delete also raises a Removed notification carrying the id.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Grpc.Core;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Rpc.Companies.EmployeeFamilyMember;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;
using Zenrinia.Spa.Util.DomainModel.Companies;
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.State.Companies.Data;

namespace Zenrinia.Spa.State.Companies
{
    public class EmployeeFamilyMembersSharedStateService : EntitySharedStateServiceBase<EmployeeFamilyMember2>
    {
        private readonly IEmployeeFamilyMemberRpc _employeeFamilyMemberRpc;

        public EmployeeFamilyMembersSharedStateService(
           ICacheService cache,
           IEmployeeFamilyMemberRpc employeeFamilyMemberRpc,
           ILogger<EmployeeFamilyMembersSharedStateService> logger,
           ISharedStateRegistryService sharedStateRegistryService)
        : base("employee-family-members", cache, logger, sharedStateRegistryService)
        {
            _employeeFamilyMemberRpc = employeeFamilyMemberRpc;
        }

        #region Initialization

        public override Task<IReadOnlyList<EmployeeFamilyMember2>> GetEntitiesAsync()
        {
            // Family members are read only per employee here, so the parameterless read is
            // refused.
            throw new NotImplementedException("Can not read all entities for this entity type.");
        }

        /// <summary>
        /// Each call triggers a fresh RPC for the given employee; the result is wrapped read-only.
        /// </summary>
        public async Task<IReadOnlyList<EmployeeFamilyMember2>> GetEntitiesAsync(long idEmployee)
        {
            var employeeFamilyMembers = await GetOrLoadCachedEntitiesAsync(idEmployee);

            return employeeFamilyMembers.AsReadOnly();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Fetches the member from the server by id; a non-null result is passed to SetEntityAsync
        /// as an existing entity.
        /// </summary>
        public override async Task<EmployeeFamilyMember2?> GetEntityAsync(long id, bool forceReload)
        {
            EmployeeFamilyMember2? familyMember = null;

            if (familyMember == null)
            {
                familyMember = await _employeeFamilyMemberRpc.GetEmployeeFamilyMemberAsync(id);

                if (familyMember != null)
                {
                    await SetEntityAsync(familyMember, false);
                }
            }

            return familyMember;
        }

        public override async Task DeleteEntityAsync(long id)
        {
            // The order is server delete, local removal, then a notification with the id and
            // StateChangeReason.Removed so listeners can tell which member went away. If the RPC
            // throws, neither later step runs.
            await _employeeFamilyMemberRpc.DeleteEmployeeFamilyMemberAsync(id);
            await RemoveEntityAsync(id);
            await NotifyStateChangedAsync(new StateChangedEventArgs(id, StateChangeReason.Removed));
        }

        public override async Task<EmployeeFamilyMember2> SaveEntityAsync(EmployeeFamilyMember2 entity)
        {
            // Captured before the RPC, since the saved entity returned by the server replaces the
            // argument.
            var isNew = entity.IsNew();

            entity = await _employeeFamilyMemberRpc.SaveEmployeeFamilyMemberAsync(entity);
            await SetEntityAsync(entity, isNew);

            return entity;
        }

        #endregion

        #region Private methods

        private async Task<List<EmployeeFamilyMember2>> LoadEmployeeFamilyMembersAsync(long idEmployee)
        {
            var employeeFamilyMembers = await _employeeFamilyMemberRpc.GetEmployeeFamilyMembersAsync(idEmployee);
            return employeeFamilyMembers.ToList();
        }

        /// <summary>
        /// Loads straight from the server on every call; nothing is read from or written to the
        /// cache here.
        /// </summary>
        private async Task<List<EmployeeFamilyMember2>> GetOrLoadCachedEntitiesAsync(long idEmployee)
        {
            var employeeFamilyMembers = await LoadEmployeeFamilyMembersAsync(idEmployee);
            return employeeFamilyMembers;
        }

        #endregion
    }
}
