/*
 * FluentValidation validator for the edit dialog model; its single rule checks the planning rule's
 * name through AddValidateString, not required, maximum length 100.
 */
using FluentValidation;
using Zenrinia.Spa.Extensions;
using Gallerio.Zenrinia.Util;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningRules
{
    public class PlanningRuleEditDialogModelValidator : AbstractValidator<PlanningRuleEditDialogModel>
    {
        public PlanningRuleEditDialogModelValidator()
        {
            RuleFor(data => data.PlanningRule.Name)
                .AddValidateString(required: false, maxLength: 100);
        }
    }
}
