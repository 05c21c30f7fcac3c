/*
 * Checks the dialog model according to the creation mode: a new batch needs a description, and
 * adding to an existing batch needs a chosen target.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.PaymentBatches.Creation; 

public class PaymentBatchCreationDialogModelValidator : AbstractValidator<PaymentBatchCreationDialogModel> {

    public PaymentBatchCreationDialogModelValidator() {
        // Each rule applies only in its own mode, so a field hidden in the other mode never blocks
        // saving.
        RuleFor(data => data.PaymentBatch.Description).NotEmpty()
            .When(o => (o.SelectedCreationMode == PaymentBatchCreationMode.CreateNewBatch))
            .WithMessage(o => AppStrings.Validation_GenericFieldRequired);

        RuleFor(data => data.IdTargetPaymentBatch).NotEmpty()
            .When(o => (o.SelectedCreationMode == PaymentBatchCreationMode.AddToExistingBatch))
            .WithMessage(o => AppStrings.Validation_GenericFieldRequired);
    }
}
