/*
 * Wraps an entity for a hook to modify in place; the reference cannot be replaced.
 */
namespace Zenrinia.Spa.ViewModels;

public class OnItemSelectedForCopyArgs<TEntity>
{
  public OnItemSelectedForCopyArgs(TEntity entity)
  {
    Entity = entity;
  }

  public TEntity Entity { get; }
}
