using Gallerio.Zenrinia.DomainModel.Canteen;

namespace Zenrinia.Spa.DataViews.Canteen;

/// <summary>
/// Grid row of a meal category: the entity's own fields, copied from it.
/// </summary>
public class MealCategoryDataView : MealCategory2
{
    public MealCategoryDataView()
    {
    }

    public MealCategoryDataView(MealCategory2 entity)
    {
        entity.CopyTo(this);
    }
}
