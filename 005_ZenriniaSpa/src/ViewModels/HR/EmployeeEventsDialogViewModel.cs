/*
 * Drives the events grid of an employee dialog: rows come from the shared events state keyed by
 * the selected employee's id, with an empty list while no employee is set, and a saved event is
 * wrapped into a row, pushed into the grid and followed by a data change notification.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;

namespace Zenrinia.Spa.ViewModels.HR;

/// <summary>
/// ViewModel for the EmployeeEventsDialog component using shared state.
/// Replaces gRPC calls with cached state operations.
/// </summary>
public class EmployeeEventsDialogViewModel : BaseSharedStateGridViewModel<EmployeeEventDataView, EmployeeEvent2>
{
    private readonly EmployeeEventsSharedStateService _eventsState;

    public EmployeeEventsDialogViewModel(IAppCommonsService appCommonsService,
                                         EmployeeEventsSharedStateService eventsState)
        : base(appCommonsService, eventsState)
    {
        _eventsState = eventsState;
    }

    public Gallerio.Zenrinia.DomainModel.Companies.Employee2? Employee { get; set; }

    protected override async Task<IEnumerable<EmployeeEvent2>> GetEntitiesFromStateAsync()
    {
        // Employee must be assigned before the grid loads; until then the grid shows no rows.
        if (Employee == null)
            return Enumerable.Empty<EmployeeEvent2>();

        return await _eventsState.GetEntitiesAsync(Employee.Id);
    }

    public async Task AddOrUpdateEmployeeEventAsync(EmployeeEvent2 employeeEvent)
    {
        // Update grid immediately with server response (optimistic update)
        AddDataItem(new EmployeeEventDataView(employeeEvent));
        await NotifyDataChangedAsync();
    }
}
