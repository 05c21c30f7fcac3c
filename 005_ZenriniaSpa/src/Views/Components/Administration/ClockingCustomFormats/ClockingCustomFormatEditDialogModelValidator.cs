/*
 * Validates the clocking custom format edit model. The description first goes through the shared
 * string rule with the arguments true and 100. It then goes through an asynchronous uniqueness
 * check against the formats held by the shared state. A failed uniqueness check reports the "name
 * already in use" message.
 */
using Gallerio.Zenrinia.Data;
using FluentValidation;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Attendance;

namespace Zenrinia.Spa.Views.Components.Administration.ClockingCustomFormats;

public class ClockingCustomFormatEditDialogModelValidator
    : AbstractValidator<ClockingCustomFormatEditDialogModel>
{
    public ClockingCustomFormatEditDialogModelValidator(ClockingCustomFormatsSharedStateService clockingCustomFormatsState)
    {
        _clockingCustomFormatsState = clockingCustomFormatsState;

        RuleFor(data => data.ClockingCustomFormat.Description)
            .AddValidateString(true, 100)
            .MustAsync(HasNoDuplicatedDescriptionAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse)
            ;
    }

    /// <summary>
    /// The match uses UtilValidation.SameName rather than plain equality, and it skips the entity's
    /// own Id. For example, editing format 5 passes when only format 5 has that description, but
    /// fails when format 7 has a matching one.
    /// </summary>
    private async Task<bool> HasNoDuplicatedDescriptionAsync(ClockingCustomFormatEditDialogModel model, string description, CancellationToken cancellationToken)
    {
        var clockingCustomFormats = await _clockingCustomFormatsState.GetEntitiesAsync();

        return !clockingCustomFormats.Any(o =>
            o.Id != model.ClockingCustomFormat.Id &&
            UtilValidation.SameName(o.Description, model.ClockingCustomFormat.Description)
        );
    }

    private readonly ClockingCustomFormatsSharedStateService _clockingCustomFormatsState;
}
