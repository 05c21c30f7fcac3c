/*
 * Validates the edit dialog model's description: it must pass the shared string checks with at
 * most 100 characters, and no other schema may use the same name. Cascade stop means the
 * asynchronous duplicate lookup runs only after the string checks succeed.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemas
{
    public class ReclassificationSchemaEditDialogModelValidator : AbstractValidator<ReclassificationSchemaEditDialogModel>
    {
        private readonly ReclassificationSchemasSharedStateService _reclassificationSchemasState;
        
        public ReclassificationSchemaEditDialogModelValidator(ReclassificationSchemasSharedStateService reclassificationSchemasState)
        {
            _reclassificationSchemasState = reclassificationSchemasState;

            RuleFor(data => data.ReclassificationSchema.Description)
                .Cascade(CascadeMode.Stop)
                .AddValidateString(maxLength: 100)
                .MustAsync(HasNoDuplicatedDescriptionAsync)
                .WithMessage(_ => AppStrings.Validation_NameAlreadyInUse);
        }

        /// <summary>
        /// Reads every schema from the shared state and skips the one with the same ID, so saving
        /// an unchanged name is accepted. Editing schema 5 to a name held by schema 7 returns false
        /// and shows the name-in-use message.
        /// </summary>
        private async Task<bool> HasNoDuplicatedDescriptionAsync(ReclassificationSchemaEditDialogModel model, string description, CancellationToken _)
        {
            var reclassificationSchemas = await _reclassificationSchemasState.GetEntitiesAsync();
            var hasDuplicate = reclassificationSchemas.Any(o => o.Id != model.ReclassificationSchema.Id
                && UtilValidation.SameName(o.Description, description));

            return !hasDuplicate;
        }
    }
}
