/*
 * Validates the edit dialog model's group name with two rules. The first is the shared string rule
 * from AddValidateString with a limit of 100. The second compares the name, asynchronously,
 * against every group held by the timetables groups shared state.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FluentValidation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.State.Timetables;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.TimetablesGroups;

public class TimetablesGroupEditDialogModelValidator : AbstractValidator<TimetablesGroupEditDialogModel>
{
    private readonly TimetablesGroupsSharedStateService _timetablesGroupsState;

    public TimetablesGroupEditDialogModelValidator(
        TimetablesGroupsSharedStateService timetablesGroupsState
    )
    {
        _timetablesGroupsState = timetablesGroupsState;
        RuleFor(data => data.TimetablesGroup.Name).AddValidateString(true, 100);
        RuleFor(data => data.TimetablesGroup.Name).MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    private async Task<bool> HasNoDuplicatedNameAsync(TimetablesGroupEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        var entities = await _timetablesGroupsState.GetEntitiesAsync();
        // The group's own Id is excluded, so an edited group may keep its name. For example, if
        // group 5 is "Morning", editing group 5 as "Morning" passes, but a new group (Id 0) named
        // "Morning" fails. UtilValidation.SameName decides what counts as equal.
        bool isRepeated = entities.Any(o => o.Id != model.TimetablesGroup.Id && UtilValidation.SameName(o.Name, model.TimetablesGroup.Name));
        return !isRepeated;
    }
}
