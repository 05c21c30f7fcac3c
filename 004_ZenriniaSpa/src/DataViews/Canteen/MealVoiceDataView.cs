using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Canteen;

/// <summary>
/// Grid row of a meal voice: the entity's own fields, copied from it.
/// </summary>
public class MealVoiceDataView : MealVoice2
{
    public MealVoiceDataView()
    {
    }

    public MealVoiceDataView(MealVoice2 entity)
    {
        entity.CopyTo(this);
    }

    public static Dictionary<long, string> MealCategoriesLabels { get; set; } = new();

    [LabelFor(nameof(IdMealCategory))]
    public string MealCategoryLabel => MealCategoriesLabels.GetValueOrDefault(IdMealCategory, IdMealCategory.ToString());
}
