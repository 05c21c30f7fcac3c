using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.DataViews.Application;

/// <summary>
/// Grid row of a variable: the entity's own fields, copied from it.
/// </summary>
public class VariableDataView : Variable2
{
    public VariableDataView()
    {
    }

    public VariableDataView(Variable2 entity)
    {
        entity.CopyTo(this);
    }
}
