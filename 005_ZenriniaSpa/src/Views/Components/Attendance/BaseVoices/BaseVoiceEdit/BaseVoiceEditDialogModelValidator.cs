/*
 * Validates the dialog's code and description. Each must be present and within its length limit,
 * and must not match another base voice held by the shared state service. The duplicate checks run
 * asynchronously against the entity list returned by GetEntitiesAsync, and they are reached only
 * when the string checks pass.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.BaseVoices.BaseVoiceEdit
{
    public class BaseVoiceEditDialogModelValidator : AbstractValidator<BaseVoiceEditDialogModel>
    {
        private readonly BaseVoicesSharedStateService _baseVoicesState;

        public BaseVoiceEditDialogModelValidator(BaseVoicesSharedStateService baseVoicesState)
        {
            _baseVoicesState = baseVoicesState;

            // CascadeMode.Stop skips the async duplicate lookup once a string rule fails, so an
            // empty or too long code gets one error and triggers no entity fetch.
            RuleFor(data => data.BaseVoice.Code).Cascade(CascadeMode.Stop)
                .AddValidateString(required: true, maxLength: 30)
                .MustAsync(HasNoDuplicatedCodeAsync).WithMessage(_ => AppStrings.Validation_CodeAlreadyInUse)
                ;

            RuleFor(data => data.BaseVoice.Description).Cascade(CascadeMode.Stop)
                .AddValidateString(required: true, maxLength: 100)
                .MustAsync(HasNoDuplicatedDescriptionAsync).WithMessage(_ => AppStrings.Validation_DescriptionAlreadyInUse)
                ;
        }

        private async Task<bool> HasNoDuplicatedCodeAsync(BaseVoiceEditDialogModel model, string code, CancellationToken cancellationToken)
        {
            var entities = await _baseVoicesState.GetEntitiesAsync();

            // Excluding the same Id lets an existing voice be saved with its own code unchanged
            // without clashing with itself. UtilValidation.SameName decides what counts as a
            // match.
            return !entities
                .Any(o => o.Id != model.BaseVoice.Id && UtilValidation.SameName(o.Code, model.BaseVoice.Code));
        }

        private async Task<bool> HasNoDuplicatedDescriptionAsync(BaseVoiceEditDialogModel model, string name, CancellationToken cancellationToken)
        {
            var entities = await _baseVoicesState.GetEntitiesAsync();

            return !entities
                .Any(o => o.Id != model.BaseVoice.Id && UtilValidation.SameName(o.Description, model.BaseVoice.Description));
        }
    }
}
