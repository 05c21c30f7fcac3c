/*
 * Maps each constructed view model to its type name so that all of them can be reset together.
 * ResetViewModels calls Reset on each one and logs it. A view model whose reset throws is logged
 * and dropped from the map.
 */
using Microsoft.Extensions.Logging;
using Zenrinia.Spa.Helpers;

namespace Zenrinia.Spa.ViewModels;

public static class StaticViewModelsRegistry
{
  private static readonly Dictionary<BaseViewModel, string> _viewModelsWithDescription = new();
  private static ILogger? _logger;

  public static void RegisterViewModel(BaseViewModel viewModel)
  {
    if (_viewModelsWithDescription.ContainsKey(viewModel))
    {
      return;
    }

    string? description = viewModel.GetType().Name;

    _viewModelsWithDescription.Add(viewModel, description);
  }

  public static void ResetViewModels()
  {
    // Iterating over a ToArray snapshot lets entries be removed inside the loop.
    foreach (var vmInfo in _viewModelsWithDescription.ToArray())
    {

      try
      {
        vmInfo.Key.Reset();
        GetLogger().LogInformation("Reset called on view model: {ViewModelTypeName}", vmInfo.Value);
      }
      catch
      {
        GetLogger().LogInformation("Error resetting view model: {ViewModelTypeName}", vmInfo.Value);
        _viewModelsWithDescription.Remove(vmInfo.Key);
      }
    }
  }

  private static ILogger GetLogger()
  {
    // The logger is created on first use.
    _logger ??= StaticLoggerFactory.CreateLogger("StaticViewModelRegistry");
    return _logger;
  }
}
