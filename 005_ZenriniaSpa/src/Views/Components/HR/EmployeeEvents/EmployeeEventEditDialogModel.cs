/*
 * Holds the data that the employee event dialog edits, along with its validation rules. The model
 * carries the event and turns the category entities into value/label pairs for a picker.
 * IsNewEntity reads Id 0 as not yet saved. The validator requires a category, a description
 * checked by the shared string rule with a 200 limit, and an event date that UtilDateTime does not
 * treat as empty.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEvents
{
    public class EmployeeEventEditDialogModel
    {
        /// <summary>
        /// Empty default gives a blank event and no categories, so a usable Model exists before any
        /// Show.
        /// </summary>
        public EmployeeEventEditDialogModel()
        {
            EmployeeEvent = new EmployeeEvent2();
            EmployeeEventCategories = Enumerable.Empty<LongValueLabel>();
        }

        public EmployeeEventEditDialogModel(EmployeeEvent2 employeeEvent, IEnumerable<EmployeeEventsCategory2> employeeEventCategories)
        {
            EmployeeEvent = employeeEvent;
            EmployeeEventCategories = employeeEventCategories.ToValueLabels();
        }

        public EmployeeEvent2 EmployeeEvent { get; init; }

        public IEnumerable<LongValueLabel> EmployeeEventCategories { get; init; }

        /// <summary>
        /// True until a save assigns an id. For example, Id 0 gives true, and after a save copies
        /// back id 42 it gives false.
        /// </summary>
        public bool IsNewEntity => EmployeeEvent.Id == 0;
    }

    public class EmployeeEventEditDialogModelValidator : AbstractValidator<EmployeeEventEditDialogModel>
    {
        public EmployeeEventEditDialogModelValidator()
        {
            // NotEmpty fails for the default long value, so a category id of 0 counts as missing.
            RuleFor(data => data.EmployeeEvent.IdEmployeeEventsCategory)
                .NotEmpty()
                .WithMessage(AppStrings.Validation_GenericFieldRequired);

            RuleFor(data => data.EmployeeEvent.Description)
                .AddValidateString(true, 200);

            RuleFor(data => data.EmployeeEvent.EventDate)
                .Must(date => !UtilDateTime.IsEmptyDate(date))
                .WithMessage(AppStrings.Validation_GenericFieldRequired);
        }
    }
}
