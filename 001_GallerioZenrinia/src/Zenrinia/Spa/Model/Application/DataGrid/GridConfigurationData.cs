/*
 * Saves a grid's layout (columns, widths, sorting, grouping and two toggles) as one delimited
 * string and rebuilds it. Serialize writes a version number followed by seven blocks, each closed
 * by '|'. TryParse reads the version first and dispatches to ParseVersion1, the only format
 * handled. Values must not contain any of the three separators, since parsing splits on them
 * without escaping.
 */
using System.Linq;
using System.Text;

namespace Zenrinia.Spa.Model.Application.DataGrid
{
    /// <summary>
    /// Clase utilitaria para mapear y guardar configuraciones de grids.
    /// </summary>
    public class GridConfigurationData
    {
        /// <summary>
        /// Three nesting levels: blocks, items inside a block, and the name and value parts of one
        /// item.
        /// </summary>
        private const char BlockSeparator = '|';
        private const char ItemSeparator = ';';
        private const char InfoSeparator = '§';

        public const int Version = 1;


        /// <summary>
        /// Nombre de la configuración
        /// </summary>
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Id del Grid
        /// </summary>
        public string GridId { get; set; } = string.Empty;
 

        /// <summary>
        /// Columnas visibles
        /// </summary>
        public IEnumerable<GridVisibleField> VisibleFields { get; set; } = Array.Empty<GridVisibleField>();

        /// <summary>
        /// Ordenación
        /// </summary>
        public IEnumerable<GridSortingField> SortingFields { get; set; } = Array.Empty<GridSortingField>();

        /// <summary>
        /// Campos de agrupación
        /// </summary>
        public IEnumerable<string> GroupedFields { get; set; } = Array.Empty<string>();

        /// <summary>
        /// Indica si en grid está aplicado el filtrado rápido
        /// </summary>
        public bool FilterActive { get; set; }

        /// <summary>
        /// Indica si en grid está aplicada la agrupación
        /// </summary>
        public bool GroupActive { get; set; }
        
        /// <summary>
        /// Serializa asegurando la versión mínima.
        /// </summary>
        /// <returns></returns>
        public string Serialize()
        {
            //Proteger por compatibilidad con versiones anteriores.
            StringBuilder sb = new StringBuilder();

            // Take GridId g1, Name Mine, filter on, grouping off, grouped field Dept, sorting Name
            // ascending and column Name 120 wide. This layout serializes to
            // 1|g1|Mine|1|0|Dept|Name§1|Name§120|
            sb.Append(Version);
            sb.Append(BlockSeparator);

            sb.Append(GridId);
            sb.Append(BlockSeparator);

            sb.Append(Name);
            sb.Append(BlockSeparator);

            sb.Append(FilterActive ? "1" : "0");
            sb.Append(BlockSeparator);

            sb.Append(GroupActive ? "1" : "0");
            sb.Append(BlockSeparator);


            sb.Append(string.Join(ItemSeparator, GroupedFields));
            sb.Append(BlockSeparator);

            var sortingF = SortingFields.Select(o => $"{o.FieldName}{InfoSeparator}{(o.Ascending ? "1":"0")}");
            sb.Append(string.Join(ItemSeparator, sortingF));
            sb.Append(BlockSeparator);


            // Columns with a blank FieldName are left out; the width is written as stored.
            var visibleF = VisibleFields.Where(o=>!string.IsNullOrWhiteSpace(o.FieldName)).Select(o => $"{o.FieldName}{InfoSeparator}{o.Width}");
            sb.Append(string.Join(ItemSeparator, visibleF));
            // The trailing separator means Split later yields an empty ninth block, which
            // ParseVersion1 ignores.
            sb.Append(BlockSeparator);
            




            return sb.ToString();
        }

        /// <summary>
        /// There are three outcomes. Blank input, a non-numeric first block or a version other than
        /// 1 gives a default model. Any exception during parsing gives null. Otherwise the filled
        /// model is returned.
        /// </summary>
        public static GridConfigurationData? TryParse(string serialized)
        {
            GridConfigurationData? result = null;

            try
            {
                GridConfigurationData model = new();

                if (string.IsNullOrWhiteSpace(serialized))
                {
                    return model;
                }
                


                var blocks = serialized.Split(BlockSeparator).ToList();
                //Protección por versión
                if (!int.TryParse(blocks[0], out int version))
                {
                    return model;
                }



                switch (version)
                {
                    case 1:
                        ParseVersion1(model, blocks);
                        break;
                }

               
                result = model;
            }
            catch {}


            return result;
        }

        private static void ParseVersion1(GridConfigurationData model, List<string> blocks)
        {
            model.GridId = blocks[1];
            model.Name = blocks[2];
            model.FilterActive = blocks[3] == "1";
            model.GroupActive = blocks[4] == "1";

            // RemoveEmptyEntries turns an empty block into an empty array instead of one empty
            // name.
            model.GroupedFields = blocks[5].Split(ItemSeparator, StringSplitOptions.RemoveEmptyEntries);

            var sortingFields = blocks[6].Split(ItemSeparator, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Split(InfoSeparator)).ToArray();
            // An entry without '§' has no o[1] and throws, which makes TryParse return null.
            model.SortingFields = sortingFields.Select(o => new GridSortingField(o[0], o[1]==  "1")).ToArray();


            var visibleFields = blocks[7].Split(ItemSeparator, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Split(InfoSeparator)).ToArray();
            // Width stays a string, copied as the text after '§'.
            model.VisibleFields = visibleFields.Select(o => new GridVisibleField(o[ 0], o[ 1])).ToArray();
        }
    }
}
