/*
 * Editable row for one grid column. It copies the title, field name and visibility from a
 * GridColumnDefinition, and it writes visibility back only when
 * ApplyChangesToSourceGridColumnDefinition is called.
 */
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Bases.Grid;

public class GridColumnRowData
{
    public string FieldTitle { get; set; } = string.Empty;

    public string FieldName { get; set; } = string.Empty;

    public GridColumnRowData(GridColumnDefinition col)
    {
        FieldTitle = col.Title;
        FieldName  = col.Field;
        IsVisible  = col.Visible;
        SourceColumn = col;
    }

    public GridColumnDefinition SourceColumn { get; set; }

    public bool IsVisible { get; set; }

    /// <summary>
    ///     Apply changes to the source grid column definition object.
    /// </summary>
    public void ApplyChangesToSourceGridColumnDefinition()
    {
        SourceColumn.Visible        = IsVisible;

        if (!IsVisible)
        {
            // Hidden columns get int.MaxValue so they sort after every visible one.
            SourceColumn.ColumnOrder = int.MaxValue;
        }
        else
        {

            // Column visibilty related actions.
            if (string.IsNullOrWhiteSpace(SourceColumn.Width))
            {
                // A column being shown without a width gets a fixed 100px.
                SourceColumn.Width = "100px";
            }
        }
    }
}
