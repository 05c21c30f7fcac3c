/*
 * Wraps one entity behind a get-only property.
 */
namespace Zenrinia.Spa.ViewModels;

public class OnNewItemForEditArgs<TEntity>
{
  public OnNewItemForEditArgs(TEntity entity)
  {
    Entity = entity;
  }

  public TEntity Entity { get; }
}
