/*
 * Keeps a grid's rows as view objects built from entities that derived classes supply. It also
 * hands out separate entity instances for editing, copying and deleting. On initialization the
 * rows are cleared. The synchronous load hook and then the asynchronous one fill an args object
 * that starts empty, and each resulting entity is wrapped through a view-type constructor taking
 * that entity. Edit and copy methods copy a grid row into a new TEntity. Deletion asks for
 * confirmation and runs both delete hooks before dropping rows from the selection and the grid.
 */
using System.Reflection;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Exceptions;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.ViewModels.Bases;

namespace Zenrinia.Spa.ViewModels;

public class BaseGridViewModel<TEntityView, TEntity> : BaseViewModel
  where TEntityView : class, IEntity
  where TEntity : IEntity, new()
{
  private readonly IAppCommonsService _commons;

  private readonly GridComponentData<TEntityView> _data = new();

  /// <summary>
  /// Set while OnInitAsync is loading, so a second call arriving during that await returns at once
  /// instead of clearing and refilling the rows concurrently.
  /// </summary>
  private bool _loadingEntitiesFromState;

  public BaseGridViewModel(IAppCommonsService commons)
  {
    _commons = commons;
  }

  public Type EntityType => typeof(TEntity);
  public IGridComponentData<TEntityView> Data => _data;

  protected override async Task OnInitAsync()
  {
    if (_loadingEntitiesFromState)
    {
      return;
    }

    _loadingEntitiesFromState = true;
    try
    {
      _data.DataItems.Clear();
      // The hooks must replace args.Entities; if neither does, the grid stays empty.
      var args = new OnLoadDataEventArgs<TEntity>(Enumerable.Empty<TEntity>());

      OnLoadData(args);
      await OnLoadDataAsync(args);

      LoadData(args.Entities);
    }
    catch
    {
      throw;
    }
    finally
    {
      _loadingEntitiesFromState = false;
    }
  }

  protected virtual void OnLoadData(OnLoadDataEventArgs<TEntity> args)
  {
  }

  protected virtual Task OnLoadDataAsync(OnLoadDataEventArgs<TEntity> args)
  {
    return Task.CompletedTask;
  }

  protected virtual void OnDeleteItems(OnDeleteItemsEventArgs<TEntityView> args)
  {
  }

  protected virtual Task OnDeleteItemsAsync(OnDeleteItemsEventArgs<TEntityView> args)
  {
    return Task.CompletedTask;
  }

  private void LoadData(IEnumerable<TEntity> entities)
  {
    foreach (var entity in entities)
    {
      // TEntityView needs a public constructor taking one TEntity, otherwise Activator throws.
      TEntityView newEntity = (TEntityView)Activator.CreateInstance(typeof(TEntityView), entity)!;

      _data.DataItems.Add(newEntity);
    }
  }

  public TEntity GetSelectedItemForEdit()
  {
    var entity = new TEntity();

    // Single throws unless exactly one row is selected, so callers must ensure a single selection.
    var selectedEntity = _data.SelectedItems.Single();
    UtilReflection.ShallowCopy(selectedEntity, entity);

    return entity;
  }

  public TEntity GetNewItemForEdit()
  {
    var entity = new TEntity();
    // A property TEntity lacks yields null and is skipped, so entities without some of these ids
    // still work.
    UtilReflection.GetPublicProperty<TEntity>("IdDomain")?.SetValue(entity, _commons.AppContext.IdDomain);
    UtilReflection.GetPublicProperty<TEntity>("IdCompaniesGroup")?.SetValue(entity, _commons.AppContext.IdCompaniesGroup);
    UtilReflection.GetPublicProperty<TEntity>("IdCompany")?.SetValue(entity, _commons.AppContext.IdCompany);
    return entity;
  }

  private static void PrepareItemAsCopy(TEntity entity)
  {
    entity.Id = 0;

    // Tries a 'name' property first, then 'description'; a value 'Pump' becomes 'Pump' plus a
    // space and the copy mark.
    PropertyInfo? property = UtilReflection.GetPublicProperty<TEntity>("name") ?? UtilReflection.GetPublicProperty<TEntity>("description");

    if (property != null)
    {
      string itemDescription = (property.GetValue(entity) as string) ?? string.Empty;
      string textToAppend = $"{itemDescription} {AppStrings.Commons_CopyMark}";

      property.SetValue(entity, textToAppend);
    }
  }

  public virtual TEntity GetSelectedItemAsCopy()
  {
    var entity = GetSelectedItemForEdit();

    PrepareItemAsCopy(entity);

    return entity;
  }

  public TEntity GetItemForEdit(long id)
  {
    var selectedEntity = Data.DataItems.Where(o => o.Id == id).Single();

    var entity = new TEntity();
    UtilReflection.ShallowCopy(selectedEntity, entity);

    return entity;
  }

  public TEntity GetItemAsCopy(long id)
  {
    var entity = GetItemForEdit(id);

    PrepareItemAsCopy(entity);

    return entity;
  }

  public void DeleteItems(IEnumerable<long> ids)
  {
    var entitiesToBeDeleted = Data.DataItems.Where(o => ids.Contains(o.Id)).ToArray();
    // Rows with Id 0 or below are listed by description alone; others get a suffix, e.g. 'Pump [ID
    // 42]'.
    var entityDescriptions = entitiesToBeDeleted.Select(o => o.Id <= 0 ? o.GetEntityDescription() ?? "" : $"{o.GetEntityDescription()} [ID {o.Id}]");

    // Built before the dialog so hook edits to EntitiesToBeDeleted carry through to the removal
    // below.
    var args = new OnDeleteItemsEventArgs<TEntityView>(entitiesToBeDeleted);

    _commons.GlobalDialogsState.ShowConfirmDelete(entityDescriptions, async result =>
    {
      if (!result)
      {
        return;
      }

      // The synchronous hook may set Cancelled to stop before the async hook runs.
      OnDeleteItems(args);

      if (args.Cancelled)
      {
        return;
      }

      try
      {
        await OnDeleteItemsAsync(args);
      }
      catch (ZenriniaException ex)
      {
        // A ZenriniaException shows its messages one per line and leaves the grid unchanged; other
        // exception types are not caught here.
        _commons.GlobalDialogsState.ShowError(string.Join(Environment.NewLine, ex.Messages!.ToArray()));
        return;
      }

      if (args.Cancelled)
      {
        return;
      }

      // The selection is pruned first, so no selected item refers to a row removed from the grid.
      _data.SelectedItems = _data.SelectedItems.Where(o => !args.EntitiesToBeDeleted.Contains(o)).ToArray();

      foreach (var entity in args.EntitiesToBeDeleted)
      {
        _data.DataItems.Remove(entity);
      }

      NotifyDataChanged();
    });
  }

  public void DeleteSelectedItems()
  {
    DeleteItems(_data.SelectedItems.Select(o => o.Id).ToArray());
  }
}
