/*
 * Wraps one MealCategory2 for the edit dialog. The parameterless constructor creates a blank
 * entity, while the other keeps the given instance, so edits change that object directly. An Id of
 * 0 marks an unsaved entity.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;

namespace Zenrinia.Spa.Views.Components.Canteen.MealCategories
{
  public class MealCategoryEditDialogModel
  {
    private readonly MealCategory2 _mealCategory;

    #region Constructors

    public MealCategoryEditDialogModel()
    {
      _mealCategory = new MealCategory2();
    }

    public MealCategoryEditDialogModel(MealCategory2 mealCategory)
    {
      _mealCategory = mealCategory;
    }

    #endregion

    #region Public properties

    public MealCategory2 MealCategory => _mealCategory;

    public bool IsNewEntity => _mealCategory.Id == 0;

    #endregion

  }
}
