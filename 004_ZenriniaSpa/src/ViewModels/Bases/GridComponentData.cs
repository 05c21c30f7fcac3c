using System.Collections.ObjectModel;

namespace Zenrinia.Spa.ViewModels.Bases;

/// <summary>
/// Handles the <see cref="DataItems"/> and <see cref="SelectedItems"/>
/// </summary>
/// <typeparam name="TData">Data type for the grid</typeparam>
public class GridComponentData<TData> : IGridComponentData<TData>
{
    /// <summary>
    /// Stores the grid data for the component
    /// </summary>
    public ObservableCollection<TData> DataItems { get; set; } = new();

    /// <summary>
    /// Stores the selected items for the component
    /// </summary>
    public IEnumerable<TData> SelectedItems { get; set; } = Array.Empty<TData>();
}
