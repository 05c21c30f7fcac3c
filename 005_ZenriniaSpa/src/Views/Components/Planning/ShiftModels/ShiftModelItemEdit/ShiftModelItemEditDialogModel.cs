/*
 * Wraps the ShiftModelItem2 edited by the dialog, keeping the caller's instance by reference, and
 * declares a FluentValidation validator for that wrapper; IsNewEntity treats an Id of 0 as not yet
 * saved.
 */
namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelItemEdit;

using global::FluentValidation;
using Gallerio.Zenrinia.DomainModel.Planning;


public class ShiftModelItemEditDialogModel
{
    public ShiftModelItemEditDialogModel()
    {
        this.ShiftModelItem = new ShiftModelItem2();
    }

    public ShiftModelItemEditDialogModel(ShiftModelItem2 bandShiftModel)
    {
        this.ShiftModelItem = bandShiftModel;
    }

    public ShiftModelItem2 ShiftModelItem { get; set; }

    public bool IsNewEntity => this.ShiftModelItem.Id == 0;
}

public class ShiftModelItemEditDialogModelValidator : AbstractValidator<ShiftModelItemEditDialogModel>
{
    public ShiftModelItemEditDialogModelValidator()
    {
    }
}
