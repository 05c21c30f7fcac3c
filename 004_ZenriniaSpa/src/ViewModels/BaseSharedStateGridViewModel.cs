/*
 * Mirrors a shared entity state service in a grid. The constructor subscribes to the service, so
 * later state changes either refresh one row or reload everything. Loading passes entities through
 * OnLoadData and then OnCustomFilterData, and wraps each one in a view object through a
 * constructor taking the entity. Single updated entities go through the same filter. Deletions
 * need confirmation and get past an optional caller callback, then are sent to the state service
 * one by one; this class does not remove the rows itself. Dispose must be called to unsubscribe
 * from the service.
 */
using System.Reflection;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.ViewModels.Bases;

namespace Zenrinia.Spa.ViewModels;

public abstract class BaseSharedStateGridViewModel<TEntityView, TEntity> : BaseViewModel
  where TEntityView : class, IEntity
  where TEntity : IEntity, new()
{
  private readonly IAppCommonsService _commons;
  /// <summary>
  /// Source of all rows; the constructor subscribes HandleEntitiesStateChanged and OnDispose
  /// unsubscribes it.
  /// </summary>
  private readonly IEntitySharedStateServiceBase<TEntity> _entityState;

  private readonly GridComponentData<TEntityView> _data = new();

  /// <summary>
  /// While set, nested full loads and any state-change updates are ignored.
  /// </summary>
  private bool _loadingEntitiesFromState;

  public BaseSharedStateGridViewModel(IAppCommonsService commons, IEntitySharedStateServiceBase<TEntity> entityState)
  {
    _commons = commons;
    _entityState = entityState;

    // Because the subscription starts here, updates can arrive and add rows before InitAsync has
    // loaded anything.
    entityState.Subscribe(HandleEntitiesStateChanged);
  }

  public Func<OnDeleteItemsEventArgs<TEntityView>, Task>? BeforeDeleteItemsCallback { get; set; }

  public Type EntityType => typeof(TEntity);
  public IGridComponentData<TEntityView> Data => _data;

  protected override async Task OnInitAsync()
  {
    await LoadDataFromStateAsync();
  }

  protected override void OnDispose()
  {
    _entityState.Unsubscribe(HandleEntitiesStateChanged);
  }

  private async Task HandleEntitiesStateChanged(StateChangedEventArgs args)
  {
    await ProcessStateUpdateAsync(args);
  }

  private async void PerformDeleteItems(IEnumerable<TEntityView> items)
  {
    // Entities are deleted one at a time inside a processing wait. The exception comes back as a
    // value rather than being thrown, and if a later delete fails, the earlier ones have already
    // been done.
    var exception = await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
    {
      foreach (TEntityView entity in items)
      {
        await _entityState.DeleteEntityAsync(entity.Id);
      }
    });

    if (exception != null)
    {
      //If there's been an error, need to reload the entities to keep consistency
      await _entityState.ResetStateAsync();
    }
  }

  protected virtual void OnItemSelectedForCopy(OnItemSelectedForCopyArgs<TEntity> args)
  {
  }

  protected virtual void OnNewItemForEdit(OnItemSelectedForCopyArgs<TEntity> args)
  {
  }

  protected virtual void OnLoadData(OnLoadDataEventArgs<TEntity> args)
  {
  }

  protected virtual void OnCustomFilterData(OnCustomFilterDataEventArgs<TEntity> args)
  {
  }

  protected virtual async Task<IEnumerable<TEntity>> GetEntitiesFromStateAsync()
  {
    return await _entityState.GetEntitiesAsync();
  }

  public virtual TEntity GetSelectedItemAsCopy()
  {
    var entity = GetSelectedItemForEdit();
    var item = GetItemAsCopy(entity);
    return item;
  }

  public TEntityView GetEntityView(long id)
  {
    return Data.DataItems.Where(o => o.Id == id).Single();
  }

  public TEntity GetItemAsCopy(long id)
  {
    var entity = GetItemForEdit(id);
    var item = GetItemAsCopy(entity);
    return item;
  }

  /// <summary>
  /// Mutates and returns the passed entity. Id is set to 0 and the 'name' property, or else
  /// 'description', gets a space and the copy mark appended. OnItemSelectedForCopy can then adjust
  /// the entity further.
  /// </summary>
  public virtual TEntity GetItemAsCopy(TEntity entity)
  {
    entity.Id = 0;
    PropertyInfo? nameProperty = UtilReflection.GetPublicProperty<TEntity>("name") ??
                                 UtilReflection.GetPublicProperty<TEntity>("description");
    if (nameProperty != null)
    {
      string itemDescription = (nameProperty.GetValue(entity) as string) ?? string.Empty;
      string textToAppend = $"{itemDescription} {AppStrings.Commons_CopyMark}";

      nameProperty.SetValue(entity, textToAppend);
    }

    OnItemSelectedForCopy(new OnItemSelectedForCopyArgs<TEntity>(entity));
    return entity;
  }

  public void DeleteItems(IEnumerable<TEntityView> items)
  {
    // Every description gets the ' [ID n]' suffix, including ids of 0 or below.
    var entityDescriptions = items.Select(o => $"{o.GetEntityDescription()} [ID {o.Id}]");

    _commons.GlobalDialogsState.ShowConfirmDelete(entityDescriptions, async result =>
    {
      if (!result)
      {
        return;
      }

      // The args are created only after confirmation; the callback may set Cancelled to abort.
      var args = new OnDeleteItemsEventArgs<TEntityView>(items);

      if (BeforeDeleteItemsCallback != null)
      {
        await BeforeDeleteItemsCallback(args);
      }

      if (args.Cancelled)
      {
        return;
      }

      // PerformDeleteItems is async void, so this starts the deletion without waiting for it; it
      // receives items, not args.EntitiesToBeDeleted.
      PerformDeleteItems(items);
    });
  }

  public void DeleteSelectedItems()
  {
    DeleteItems(_data.SelectedItems);
  }

  public void DeleteItems(IEnumerable<long> ids)
  {
    // Ids with no matching row are ignored.
    var entitiesToBeDeleted = Data.DataItems.Where(o => ids.Contains(o.Id)).ToArray();
    DeleteItems(entitiesToBeDeleted);
  }

  public async Task LoadDataFromStateAsync()
  {
    if (_loadingEntitiesFromState)
    {
      return;
    }

    _loadingEntitiesFromState = true;
    try
    {
      // Rows are cleared only after the fetch succeeds, so a failing fetch leaves the previous
      // rows in place.
      var entities = await GetEntitiesFromStateAsync();

      _data.DataItems.Clear();
      var args = new OnLoadDataEventArgs<TEntity>(entities);

      OnLoadData(args);

      // The filter sees the entities as OnLoadData left them, including any replacement of
      // args.Entities.
      var customFilterDataArgs = new OnCustomFilterDataEventArgs<TEntity>(args.Entities);

      OnCustomFilterData(customFilterDataArgs);
      LoadData(customFilterDataArgs.Entities);

      await NotifyDataChangedAsync();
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

  /// <summary>
  /// Appends without checking ids; LoadDataFromStateAsync clears DataItems first to avoid
  /// duplicates.
  /// </summary>
  public void LoadData(IEnumerable<TEntity> entities)
  {
    foreach (var entity in entities)
    {
      TEntityView newEntity = (TEntityView)Activator.CreateInstance(typeof(TEntityView), entity)!;

      _data.DataItems.Add(newEntity);
    }
  }

  public void RemoveDataItem(long idItem)
  {
    // SingleOrDefault throws if two rows share the id; a missing id does nothing.
    var existing = _data.DataItems.Where(o => o.Id == idItem).SingleOrDefault();

    if (existing != null)
    {
      _data.DataItems.Remove(existing);
    }
  }

  /// <summary>
  /// Removes any row with the same id and then adds this one, so each id appears at most once.
  /// </summary>
  public void AddDataItem(TEntityView entityView)
  {
    var existing = _data.DataItems.Where(o => o.Id == entityView.Id).SingleOrDefault();

    if (existing != null)
    {
      _data.DataItems.Remove(existing);
    }

    _data.DataItems.Add(entityView);
  }

  public async Task ProcessStateUpdateAsync(StateChangedEventArgs args)
  {
    if (_loadingEntitiesFromState)
    {
      return;
    }

    // A change naming one item refreshes only that row; a change without an id reloads the whole
    // grid.
    if (args.IdItemUpdated != null)
    {
      var idItem = (long)args.IdItemUpdated;

      var existing = _data.DataItems.Where(o => ((IEntity)o)?.Id == idItem).SingleOrDefault();

      if (existing != null)
      {
        // The old row is removed first, so if the entity is gone from state or filtered out by
        // OnCustomFilterData, it stays out of the grid.
        _data.DataItems.Remove(existing);
      }

      var entity = await LoadEntityFromStateAsync(idItem, false);

      if (entity != null)
      {
        var customFilterDataArgs = new OnCustomFilterDataEventArgs<TEntity>(new TEntity[] { entity });

        OnCustomFilterData(customFilterDataArgs);

        foreach (TEntity e in customFilterDataArgs.Entities)
        {
          TEntityView newEntity = (TEntityView)Activator.CreateInstance(typeof(TEntityView), e)!;

          _data.DataItems.Add(newEntity);
        }
      }
    }
    else
    {
      await LoadDataFromStateAsync();
    }

    // After a full reload, listeners are notified twice: once inside LoadDataFromStateAsync and
    // again here.
    await NotifyDataChangedAsync();
  }

  protected virtual async Task<TEntity?> LoadEntityFromStateAsync(long idEntity, bool forceReload)
  {
    return await _entityState.GetEntityAsync(idEntity, forceReload);
  }

  public virtual TEntity GetSelectedItemForEdit()
  {
    // Throws unless exactly one row is selected.
    var selectedEntity = _data.SelectedItems.Single();
    var newEntity = CopyItemForEdit(selectedEntity);
    return newEntity;
  }

  private static TEntity CopyItemForEdit(TEntityView entity)
  {
    var newEntity = new TEntity();
    // Copies into a new TEntity, so the returned entity is a separate instance from the grid row.
    UtilReflection.ShallowCopy(entity, newEntity);

    return newEntity;
  }

  public virtual TEntity GetItemForEdit(long id)
  {
    var selectedEntity = Data.DataItems.Where(o => o.Id == id).Single();
    var entity = CopyItemForEdit(selectedEntity);
    return entity;
  }

  public TEntity GetNewItemForEdit()
  {
    var entity = new TEntity();
    UtilReflection.GetPublicProperty<TEntity>("IdDomain")?.SetValue(entity, _commons.AppContext.IdDomain);
    UtilReflection.GetPublicProperty<TEntity>("IdCompaniesGroup")?.SetValue(entity, _commons.AppContext.IdCompaniesGroup);
    UtilReflection.GetPublicProperty<TEntity>("IdCompany")?.SetValue(entity, _commons.AppContext.IdCompany);

    // The hook receives the entity wrapped in OnItemSelectedForCopyArgs and can modify it before
    // it is returned.
    OnNewItemForEdit(new OnItemSelectedForCopyArgs<TEntity>(entity));

    return entity;
  }
}
