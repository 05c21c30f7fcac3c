/*
 * Holds the employee edit dialog's starting state: a change-auditing helper typed to Employee2, an
 * edit model wrapping a blank Employee2, and a private result pairing save permission with a
 * dismissal-date-changed flag.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Helpers.AuditTrail;

namespace Zenrinia.Spa.Views.Components.Companies.Employees;

public partial class EmployeeEditDialog : ComponentBase
{
    private IEntityChangesAuditingHelper<Employee2> _changesAuditingHelper = new EntityChangesAuditingHelperEmptyImplementation<Employee2>();
    private EmployeeEditDialogModel Model { get; set; } = new(new Employee2());

    private class CheckDismissalDateChangedResult
    {
        public bool CanSave { get; set; }
        public bool DismissalDateIsChanged { get; set; }
    }
}
