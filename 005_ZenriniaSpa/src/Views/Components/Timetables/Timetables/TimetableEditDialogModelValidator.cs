/*
 * Validates the timetable edit dialog model with FluentValidation. The name goes through the
 * shared AddValidateString rule and must not match the name of another stored timetable. A code
 * that isn't blank must not match another timetable's code. Both uniqueness checks read the
 * current timetable list from the shared timetables state service and compare values through
 * UtilValidation.SameName.
 */
using static Zenrinia.Spa.Resources.AppStrings;

using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using FluentValidation;

using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.State.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables
{
  public class TimetableEditDialogModelValidator : AbstractValidator<TimetableEditDialogModel>
  {
    private readonly TimetablesSharedStateService _timetablesState;


    public TimetableEditDialogModelValidator(TimetablesSharedStateService timetablesState)
    {
      _timetablesState = timetablesState;

      RuleFor(data => data.Timetable.Name)
        .AddValidateString(true, 100);

      RuleFor(data => data.Timetable.Name)
        .MustAsync((model, name, _) => HasNoDuplicatedNameAsync(model, name, _))
        .WithMessage(Validation_NameAlreadyInUse);

      // The When clause skips the lookup for null, empty or whitespace codes, so any number of
      // timetables may leave the code blank.
      RuleFor(data => data.Timetable.Code)
        .MustAsync((model, name, _) => HasNoDuplicatedCodeAsync(model, name, _))
        .WithMessage(Validation_CodeAlreadyInUse)
        .When(data => !string.IsNullOrWhiteSpace(data.Timetable.Code));
    }


    private async Task<bool> HasNoDuplicatedNameAsync(TimetableEditDialogModel model, string name, CancellationToken _)
    {
      var timetables = await _timetablesState.GetEntitiesAsync();
      // Skipping the model's own Id keeps an edited timetable from clashing with its stored self.
      // A new timetable (Id 0) is compared against every stored row whose Id isn't 0.
      var sameEntities = timetables.Any(o => o.Id != model.Timetable.Id && UtilValidation.SameName(o.Name, model.Timetable.Name));
      return !sameEntities;
    }

    private async Task<bool> HasNoDuplicatedCodeAsync(TimetableEditDialogModel model, string name, CancellationToken _)
    {
      var timetables = await _timetablesState.GetEntitiesAsync();
      // This is the same comparison as for names, applied to Code.
      var sameEntities = timetables.Any(o => o.Id != model.Timetable.Id && UtilValidation.SameName(o.Code, model.Timetable.Code));
      return !sameEntities;
    }
  }
}
