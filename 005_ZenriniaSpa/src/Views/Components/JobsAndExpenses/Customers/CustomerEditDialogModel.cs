/*
 * Wraps the customer being edited by the dialog and tells whether that customer is new, judged
 * only by its id.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.JobsAndExpenses;


namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Customers;

public class CustomerEditDialogModel
{
    //--------------------------------------------------------------------------
    // Internal Properties

    private readonly Customer2 _customer;

    //--------------------------------------------------------------------------
    // Implementations

    /// <inheritdoc />
    public CustomerEditDialogModel(Customer2 customer)
    {
        _customer = customer;
    }

    //--------------------------------------------------------------------------
    // Internal Properties

    public Customer2 Customer => _customer;
    /// <summary>
    /// An id of zero marks a customer not yet stored: Id 0 gives true, while Id 12 gives false.
    /// </summary>
    public bool IsNewEntity => _customer.Id == 0;
}
