/*
 * Copies the rows to delete into a list, and a hook can veto by setting Cancelled.
 */
namespace Zenrinia.Spa.ViewModels;

public class OnDeleteItemsEventArgs<TEntity>
{
  public List<TEntity> EntitiesToBeDeleted { get; set; } = new List<TEntity>();

  public OnDeleteItemsEventArgs(IEnumerable<TEntity> entitiesToBeDeleted)
  {
    EntitiesToBeDeleted.AddRange(entitiesToBeDeleted);
  }

  public bool Cancelled { get; set; }
}
