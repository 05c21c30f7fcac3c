/*
 * Holds one sort column of a grid layout: the field name and whether sorting is ascending.
 */
namespace Zenrinia.Spa.Model.Application.DataGrid
{
    public class GridSortingField
    {
        public GridSortingField(string fieldName, bool ascending)
        {
            FieldName = fieldName;
            Ascending = ascending;
        }

        public string FieldName { get; set; }
        public bool Ascending { get; set; }
    }
}
