using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.DataViews.Companies;

/// <summary>
/// Grid row of a qualification: the entity's own fields, copied from it.
/// </summary>
public class QualificationDataView : Qualification2
{
    public QualificationDataView()
    {
    }

    public QualificationDataView(Qualification2 entity)
    {
        entity.CopyTo(this);
    }
}
