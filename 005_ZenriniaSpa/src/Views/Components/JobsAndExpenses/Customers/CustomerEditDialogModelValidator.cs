using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Customers;

public class CustomerEditDialogModelValidator : AbstractValidator<CustomerEditDialogModel>
{
    //--------------------------------------------------------------------------
    // Internal Properties
    private readonly CustomersSharedStateService _customersState;

    //--------------------------------------------------------------------------
    // Implementations

    /// <inheritdoc />
    public CustomerEditDialogModelValidator(CustomersSharedStateService customersState)
    {
        _customersState = customersState;

        // Cascade stop skips the duplicate check, which loads every customer, while the basic
        // string rules still fail.
        RuleFor(data => data.Customer.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedNameAsync).WithMessage(_ => AppStrings.Validation_NameAlreadyInUse);
    }

    //--------------------------------------------------------------------------
    // Exposed Methods
    private async Task<bool> HasNoDuplicatedNameAsync(CustomerEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        //Un cliente no contiene como propiedad el identificador de la competencia a la que pertenece por lo que podemos comprobar directamente que no exista
        //un cliente con el mismo nombre.
        var items = await _customersState.GetEntitiesAsync();
        // Excluding the customer's own id lets an existing customer keep its name; for a new one
        // with id zero, any match counts.
        var hasDuplicatedName = items.Any(o => o.Id != model.Customer.Id && UtilValidation.SameName(o.Name, model.Customer.Name));

        return !hasDuplicatedName;
    }
}
