/*
 * Holds the entities to load; hooks may replace the sequence.
 */
namespace Zenrinia.Spa.ViewModels;

public class OnLoadDataEventArgs<TEntity>
{
  public OnLoadDataEventArgs(IEnumerable<TEntity> entities)
  {
    Entities = entities;
  }

  public IEnumerable<TEntity> Entities { get; set; }
}
