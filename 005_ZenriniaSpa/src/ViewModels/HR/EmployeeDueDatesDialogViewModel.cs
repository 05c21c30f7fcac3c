/*
 * Drives the due dates grid of an employee dialog from the shared due dates state: rows are the
 * employee's due dates narrowed to non-archived employee due dates, and new items are tagged as
 * employee due dates so they match that filter. Saved items are wrapped into a row and pushed into
 * the grid before a data change is announced.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Rpc.HR.EmployeeCourses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;

namespace Zenrinia.Spa.ViewModels.HR;

/// <summary>
/// ViewModel for the EmployeeDueDatesDialog component using shared state.
/// Replaces gRPC calls with cached state operations.
/// </summary>
public class EmployeeDueDatesDialogViewModel : BaseSharedStateGridViewModel<DueDateDataView, DueDate>
{
    private readonly DueDatesSharedStateService _dueDatesState;

    public EmployeeDueDatesDialogViewModel(IAppCommonsService appCommonsService,
                                           DueDatesSharedStateService dueDatesState)
        : base(appCommonsService, dueDatesState)
    {
        _dueDatesState = dueDatesState;
    }

    public Gallerio.Zenrinia.DomainModel.Companies.Employee2? Employee { get; set; }

    protected override void OnNewItemForEdit(OnItemSelectedForCopyArgs<DueDate> args)
    {
        // Without this tag a newly created item would fail the TargetObjectType check in
        // GetEntitiesFromStateAsync and drop out of the grid on the next reload.
        args.Entity.TargetObjectType = DueDateTargetObjectType.EmployeeDueDate;
    }

    protected override async Task<IEnumerable<DueDate>> GetEntitiesFromStateAsync()
    {
        if (Employee == null)
            return Enumerable.Empty<DueDate>();

        var allDueDates = await _dueDatesState.GetEntitiesAsync(Employee.Id);
        // The state is asked for all due dates of the employee; an archived employee due date, or
        // one with another target type, is left out here.
        return allDueDates.Where(o => o.TargetObjectType == DueDateTargetObjectType.EmployeeDueDate && !o.IsArchived).ToArray();
    }

    public async Task AddOrUpdateEmployeeDueDateAsync(DueDate dueDate)
    {
        // Update grid immediately with server response (optimistic update)
        AddDataItem(new DueDateDataView(dueDate));
        await NotifyDataChangedAsync();
    }
}
