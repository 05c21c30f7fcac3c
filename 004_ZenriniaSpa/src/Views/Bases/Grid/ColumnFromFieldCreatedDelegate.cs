/*
 * Callback signature that receives the arguments for a column created from a field.
 */
namespace Zenrinia.Spa.Views.Bases.Grid;

public delegate void ColumnFromFieldCreatedDelegate(ColumnFromFieldCreatedEventArgs args);
