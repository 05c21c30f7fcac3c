using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Bases.Grid;

/// <summary>
///     Event args for the ColumnFromFieldCreated event.
///     This event is triggered when a column is created from a field descriptor.
///     It allows the client developer to modify the column definition or suppress it.
/// </summary>
public class ColumnFromFieldCreatedEventArgs
{
    public ColumnFromFieldCreatedEventArgs(GridColumnDefinition columnDefinition, FieldDescriptor fieldDescriptor)
    {
        Column = columnDefinition;
        Field  = fieldDescriptor;
    }

    /// <summary>
    /// This is the same instance that is added to the grid, so a handler's changes to it show in
    /// the final column.
    /// </summary>
    public GridColumnDefinition Column { get; }

    public FieldDescriptor Field { get; }

    /// <summary>
    ///     Flag for suppressing the column from being added to the grid.
    /// </summary>
    public bool SuppressColumn { get; set; }
}
