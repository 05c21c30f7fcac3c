/*
 * Declares a FluentValidation validator for the formula dialog model with no rules, so every model
 * passes.
 */
using FluentValidation;

namespace Zenrinia.Spa.Views.Components.Computation.Formulas
{
    public class FormulaEditDialogModelValidator : AbstractValidator<FormulaEditDialogModel>
    {
    }
}
