/*
 * Validates the planning simulation edit dialog. The name gets the shared string checks and must
 * not clash with any other simulation held by the injected shared state service. Both dates are
 * required, and the end date may not come before the start date. Because the duplicate check
 * fetches entities asynchronously, this validator must be run through FluentValidation's async
 * validation.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Planning;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningSimulations
{
    public class PlanningSimulationsEditDialogModelValidator : AbstractValidator<PlanningSimulationsEditDialogModel>
    {
        private readonly PlanningSimulationsSharedStateService _planningSimulationsState;

        public PlanningSimulationsEditDialogModelValidator( PlanningSimulationsSharedStateService planningSimulationsState )
        {
            _planningSimulationsState = planningSimulationsState;

            // With CascadeMode.Stop, the duplicate lookup only runs after the string checks pass,
            // so an invalid name never triggers an entity fetch.
            RuleFor( data => data.PlanningSimulation.Name ).Cascade( CascadeMode.Stop ).AddValidateString( true, 100 ).MustAsync( HasNoDuplicatedNameAsync ).WithMessage( Resources.AppStrings.Validation_NameAlreadyInUse );
            RuleFor( data => data.PlanningSimulation.FromDate ).NotEmpty().WithMessage( Resources.AppStrings.Validation_DateRequired );
            // extra rules to check that mandatory fields are filled
            RuleFor( data => data.PlanningSimulation.ToDate ).NotEmpty().WithMessage( Resources.AppStrings.Validation_DateRequired );
            // validate the dates sequence
            RuleFor( data => data.PlanningSimulation.ToDate ).GreaterThanOrEqualTo( data => data.PlanningSimulation.FromDate ).WithMessage( Resources.AppStrings.Validation_InvalidDatesSequence );
        }

        /// <summary>
        /// Skipping the entity whose Id matches the model lets an edited simulation keep its own
        /// name; the result is true only when no other entity's name counts as the same under
        /// UtilValidation.SameName.
        /// </summary>
        private async Task<bool> HasNoDuplicatedNameAsync( PlanningSimulationsEditDialogModel model, string name, CancellationToken cancellationToken )
        {
            return ((await _planningSimulationsState.GetEntitiesAsync()).Any( o => o.Id != model.PlanningSimulation.Id && UtilValidation.SameName( o.Name, model.PlanningSimulation.Name ) ) == false);
        }
    }
}
