/*
 * Carries entities to a filter hook, which may replace the sequence.
 */
namespace Zenrinia.Spa.ViewModels;

public class OnCustomFilterDataEventArgs<TEntity>
{
  public OnCustomFilterDataEventArgs(IEnumerable<TEntity> entities)
  {
    Entities = entities;
  }

  public IEnumerable<TEntity> Entities { get; set; }
}
