/*
 * Holds one visible grid column: the field name and its width, kept as text rather than a number.
 */
using System.Diagnostics.CodeAnalysis;

namespace Zenrinia.Spa.Model.Application.DataGrid
{
    
    public class GridVisibleField
    {
        public GridVisibleField(string fieldName, string width)
        {
            FieldName = fieldName;
            Width = width;
        }

        public string FieldName { get; set; } 
        public string Width { get; set; }
    }
}
