using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zenrinia.Spa.ViewModels.Bases;

/// <summary>
/// Define la interfaz que proporciona los datos para los componentes que usan Grids del framework.
/// </summary>
/// <typeparam name="TData">El tipo de datos de las filas que contiene la Grid de Blazor</typeparam>
public interface IGridComponentData<TData> {
    /// <summary>
    /// Los items actuales que contiene la lista
    /// </summary>
    ObservableCollection<TData> DataItems { get; }

    /// <summary>
    /// Los items que tienen la Grid seleccionados actualmente
    /// </summary>
    IEnumerable<TData> SelectedItems { get; set; }
}
