/*
 * Validates the dialog model. Source and target voices are both required, and the target must
 * differ from the source.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemaOperations;

public class ReclassificationSchemaOperationEditDialogModelValidator : AbstractValidator<ReclassificationSchemaOperationEditDialogModel>
{
    #region Constructors

    public ReclassificationSchemaOperationEditDialogModelValidator()
    {
        RuleFor(data => data.ReclassificationSchemaOperation.IdVoiceSource)
            .NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);

        // Cascade Stop means an empty target reports only the required message. A target equal to
        // the source, for example 5 and 5, fails with the same-as-source message.
        RuleFor(data => data.ReclassificationSchemaOperation.IdVoiceTarget)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired)
            .Must((model, value) => value != model.ReclassificationSchemaOperation.IdVoiceSource)
            .WithMessage(AppStrings.ReclassificationSchemaOperation_Validation_TargetSameAsSource);
    }

    #endregion
}
