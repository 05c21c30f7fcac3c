// Stand-in for the collection helper of Telerik.DataSource.Extensions (Telerik UI for Blazor): adds every item of a
// sequence to a collection (dictionaries included, as key/value pairs).
namespace Telerik.DataSource.Extensions;

public static class CollectionExtensions
{
    public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
    {
        foreach (var item in items)
            collection.Add(item);
    }
}
