/*
 * Caches three forms of the employee tree and keeps them in step when employees change. The full
 * company tree and two per-employee trees, one for each EmployeesTreeViewMode, each sit under
 * their own cache key. The per-employee trees store the employee they were built for, so a request
 * for another employee replaces them. AddOrUpdateEmployeesInCacheAsync patches the cached trees in
 * place rather than reloading them. ResetStateAsync drops all three trees.
 */
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services.Cache;

namespace Zenrinia.Spa.State.Companies;

public class EmployeesTreeNodesSharedStateService : SharedStateServiceBase {
    private readonly ICacheService _cache;

    private readonly IEmployeeRpc _employeeRpc;

    private readonly IApplicationContextProvider _applicationContext;

    private const string _storeKeyFullTree = "employees-full-tree-nodes";
    private const string _storeKeyEmployeeTree = "employees-tree-nodes-for-employee";
    private const string _storeKeyEmployeeTreeForJobs = "employees-tree-nodes-for-employee-for-jobs";

    public EmployeesTreeNodesSharedStateService(ILogger<EmployeesTreeNodesSharedStateService> logger, ISharedStateRegistryService sharedStateRegistryService, IApplicationContextProvider applicationContext, ICacheService cache, IEmployeeRpc employeeRpc)
        : base(logger, sharedStateRegistryService) {
        _cache = cache;
        _employeeRpc = employeeRpc;
        _applicationContext = applicationContext;
    }

    /// <summary>
    /// Clears all three keys and notifies once, so the next read of each tree goes back to the
    /// server.
    /// </summary>
    public override async Task ResetStateAsync() {
        _cache.RemoveData(_storeKeyFullTree);
        _cache.RemoveData(_storeKeyEmployeeTree);
        _cache.RemoveData(_storeKeyEmployeeTreeForJobs);

        await NotifyStateChangedAsync();
    }

    public async Task AddOrUpdateEmployeesInCacheAsync(IEnumerable<Gallerio.Zenrinia.DomainModel.Companies.Employee2> employees) {
        // Only trees already in the cache are patched; a key with nothing cached is skipped.
        var cacheKeys = new string[] { _storeKeyEmployeeTree, _storeKeyEmployeeTreeForJobs, _storeKeyFullTree };
        var hasChanged = false;

        foreach (var cacheKey in cacheKeys) {
            // The full tree is cached as a plain node sequence, while the per-employee trees are
            // wrapped with their employee id, so only those are read as TreeNodesForEmployeeData.
            var employeeTree = cacheKey == _storeKeyFullTree ? null : _cache.GetData<Data.TreeNodesForEmployeeData>(cacheKey);
            // ToList copies the cached nodes into a list that can grow as employees are added.
            var nodes = (cacheKey == _storeKeyFullTree ? _cache.GetData<IEnumerable<EmployeesTreeNodeData>>(cacheKey) : employeeTree?.Nodes)?.ToList();
            if (nodes != null) {
                foreach (var employee in employees) {
                    // Activity is judged against today's date, so the same employee can change
                    // state from one day to the next.
                    var isEmployeeActive = employee.IsCurrentlyActiveInDate(UtilDateTime.Today);

                    // Employee nodes are matched by Id with category nodes excluded, because a
                    // category can share the same Id value.
                    var currentNode = nodes.SingleOrDefault(o => !o.IsCategory && o.Id == employee.Id);
                    if (currentNode == null) {
                        // Adicionar
                        var parentNode = nodes.Single(o => o.IdParentNode == 0);

                        nodes.Add(new EmployeesTreeNodeData() {
                            Description = employee.GetLastFirstName(),
                            Id = employee.Id,
                            IdNode = nodes.Max(o => o.IdNode) + 1,
                            IdParentNode = parentNode.IdNode,
                            IsEmployeeActive = isEmployeeActive
                        });
                        hasChanged = true;
                    }
                    else {
                        // Atualizar
                        if (currentNode.Description != employee.GetLastFirstName() || currentNode.IsEmployeeActive != isEmployeeActive) {
                            currentNode.Description = employee.GetLastFirstName();
                            currentNode.IsEmployeeActive = isEmployeeActive;
                            hasChanged = true;
                        }

                        // A moved employee is reattached under the node of its new category;
                        // Single throws if that category has no node in this tree.
                        if (currentNode.IdParentCategory != employee.IdEmployeeCategory) {
                            // Categoria mudou
                            var newParentNode = nodes.Single(o => o.IsCategory && o.Id == employee.IdEmployeeCategory);

                            currentNode.IdParentCategory = employee.IdEmployeeCategory;
                            currentNode.IdParentNode = newParentNode.IdNode;

                            hasChanged = true;
                        }
                    }
                }

                // Written back even when nothing changed, so the cached nodes always become an
                // array.
                if (employeeTree != null)
                    _cache.SetData(cacheKey, new Data.TreeNodesForEmployeeData(employeeTree.IdEmployee, nodes.ToArray()));
                else
                    _cache.SetData(cacheKey, nodes.ToArray());
            }
        }

        // A single notification covers all trees and employees, and none is sent if nothing
        // differed.
        if (hasChanged)
            await NotifyStateChangedAsync();
    }

    public async Task<IEnumerable<EmployeesTreeNodeData>> GetFullTreeDataAsync() {
        // The full tree is fetched for the current company on a cache miss.
        var data = _cache.GetData<IEnumerable<EmployeesTreeNodeData>>(_storeKeyFullTree);
        if (data == null) {
            data = await _employeeRpc.GetTreeNodesAsync(_applicationContext.IdCompany);
            _cache.SetData(_storeKeyFullTree, data);
        }

        // Returns a new array, so callers cannot change the cached sequence itself.
        return data.ToArray();
    }

    public async Task<IEnumerable<EmployeesTreeNodeData>> GetTreeDataForEmployeeAsync(long idForEmployee, EmployeesTreeViewMode treeViewMode) {
        var cacheKey = treeViewMode == EmployeesTreeViewMode.Default ? _storeKeyEmployeeTree : _storeKeyEmployeeTreeForJobs;
        var data = _cache.GetData<Data.TreeNodesForEmployeeData>(cacheKey);
        // Each view mode holds one employee's tree; with employee 5 cached, asking for employee 9
        // fetches from the server, overwrites the slot and notifies.
        if (data == null || data.IdEmployee != idForEmployee) {
            var nodes = await _employeeRpc.GetTreeNodesForResponsibleAsync(idForEmployee, true, treeViewMode);
            data = new Data.TreeNodesForEmployeeData(idForEmployee, nodes);
            _cache.SetData(cacheKey, data);

            await NotifyStateChangedAsync();
        }

        return data.Nodes.ToArray();
    }

    public async Task RemoveCategoryNodeAsync(long idEmployeeCategory) {
        var nodesData = _cache.GetData<IEnumerable<EmployeesTreeNodeData>>(_storeKeyFullTree);
        if (nodesData == null)
            return;

        // Removes only the matching category node from the full tree; the per-employee trees are
        // left as they are, and the filtered sequence is stored as is.
        nodesData = nodesData.Where(o => !o.IsCategory || o.Id != idEmployeeCategory);
        _cache.SetData(_storeKeyFullTree, nodesData);

        await NotifyStateChangedAsync();
    }
}
