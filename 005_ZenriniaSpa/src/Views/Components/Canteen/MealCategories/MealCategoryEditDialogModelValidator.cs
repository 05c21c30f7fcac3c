/*
 * Validates the edit dialog's model with FluentValidation. The name must be present, at most 50
 * characters long, and unlike every other category's name as judged by UtilValidation.SameName.
 * Stop cascade means the asynchronous duplicate lookup runs only after the string checks pass.
 */
using FluentValidation;
using Gallerio.Zenrinia.DomainModel.Canteen;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Canteen;

namespace Zenrinia.Spa.Views.Components.Canteen.MealCategories
{
  public class MealCategoryEditDialogModelValidator : AbstractValidator<MealCategoryEditDialogModel>
  {
    private readonly MealCategoriesSharedStateService _mealCategoriesState;

    /// <inheritdoc />
    public MealCategoryEditDialogModelValidator(MealCategoriesSharedStateService mealCategoriesState)
    {
      _mealCategoriesState = mealCategoriesState;

      RuleFor(data => data.MealCategory.Name)
        .Cascade(cascadeMode: CascadeMode.Stop)
        .AddValidateString(required: true, maxLength: 50)
        .MustAsync(HasNoDuplicatedNameAsync)
        .WithMessage(AppStrings.Validation_NameAlreadyInUse);
    }

    /// <summary>
    /// Fetches all categories from shared state and skips the one with the same Id, so an edited
    /// category is not flagged against itself. For example, renaming Id 3 to its current name still
    /// passes.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(MealCategoryEditDialogModel model, string name, CancellationToken ___)
    {
      var categories = await _mealCategoriesState.GetEntitiesAsync();

      var otherCategories = categories.Where(o => o.Id != model.MealCategory.Id
                                               && UtilValidation.SameName(o.Name, model.MealCategory.Name));

      return otherCategories.Any() is false;
    }
  }
}
