/*
 * Gives view models one-time sync and async initialization guarded by flags. Reset clears both
 * flags so that Init and InitAsync run again. Views listen through a DataChanged event, and
 * disposal calls OnDispose only once. Each instance registers itself in StaticViewModelsRegistry
 * on construction.
 */
namespace Zenrinia.Spa.ViewModels;

public abstract class BaseViewModel : IDisposable
{
  public event Func<Task>? DataChanged;

  private bool _disposedValue;

  public BaseViewModel()
  {
    StaticViewModelsRegistry.RegisterViewModel(this);
  }

  protected bool Initialized { get; set; }
  protected bool InitializedAsync { get; set; }

  public void Init()
  {
    if (!Initialized)
    {
      Initialized = true;
      OnInit();
    }
  }

  public async Task InitAsync()
  {
    if (!InitializedAsync)
    {
      // The flag is set before the await, so a second call returns at once even though the first
      // has not finished.
      InitializedAsync = true;
      await OnInitAsync();
    }
  }

  public void Reset()
  {
    if (Initialized || InitializedAsync)
    {
      Initialized = false;
      InitializedAsync = false;
      OnReset();
    }
  }

  protected virtual void OnInit()
  {
  }

  protected virtual Task OnInitAsync()
  {
    return Task.CompletedTask;
  }

  protected virtual void OnReset()
  {
  }

  protected virtual void OnDispose()
  {
  }

  protected Task NotifyDataChangedAsync()
  {
    // With several handlers, Invoke returns only the last handler's task, so only that one is
    // awaited.
    return DataChanged?.Invoke() ?? Task.CompletedTask;
  }

  protected void NotifyDataChanged()
  {
    DataChanged?.Invoke();
  }

  protected void Dispose(bool disposing)
  {
    if (!_disposedValue)
    {
      if (disposing)
      {
        OnDispose();
      }

      _disposedValue = true;
    }
  }

  public void Dispose()
  {
    Dispose(true);
    GC.SuppressFinalize(this);
  }
}
