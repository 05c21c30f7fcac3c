/*
 * Grid view model for meal categories. All of its behaviour comes from
 * BaseSharedStateGridViewModel, typed with MealCategoryDataView rows and MealCategory2 entities,
 * and backed by MealCategoriesSharedStateService, which is passed to the base class along with the
 * app commons service.
 */
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Canteen.MealCategories
{
  public class MealCategoriesComponentViewModel : BaseSharedStateGridViewModel<MealCategoryDataView, MealCategory2>
  {
    #region Constructors

    /// <inheritdoc />
    public MealCategoriesComponentViewModel(
                                                IAppCommonsService appCommonsService,
                                                MealCategoriesSharedStateService mealCategoriesState)
      : base(appCommonsService, mealCategoriesState)
    {
    }

    #endregion

  }
}
