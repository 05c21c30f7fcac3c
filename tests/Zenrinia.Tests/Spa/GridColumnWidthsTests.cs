using System.Linq;
using System.Reflection;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Metadata;
using Xunit;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Components.Companies.CostCenters;

namespace Zenrinia.Tests.Spa
{
    // The list screens that size their columns by field name (cost centers, clocking terminals, companies groups,
    // contract types, access terminals, holidays) match the grid's field names, the descriptor's property names.
    public class GridColumnWidthsTests
    {
        [Fact]
        public void Cost_centers_grid_sizes_its_columns_by_field_name()
        {
            var grid = new GridBaseHelper();
            grid.ColumnFromFieldCreated += typeof(CostCentersComponent).GetMethod("HandleGridBaseColumnFromFieldCreated", BindingFlags.NonPublic | BindingFlags.Static)!
                .CreateDelegate<ColumnFromFieldCreatedDelegate>();
            var descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<CostCenter2>();
            descriptor.Build();
            Assert.Equal("70px", grid.BuildColumnsFromMetadata<CostCenterDataView>(descriptor.Fields).Single(o => o.Field == "Id").Width);
        }
    }
}
