using System.Linq;
using Gallerio.Zenrinia.Metadata;
using Xunit;
using Zenrinia.Spa.DataViews.Accesses;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Metadata.Companies;
using Zenrinia.Spa.Views.Bases.Grid;

namespace Zenrinia.Tests.Spa
{
    // (Built one test at a time: a descriptor is shared and builds once.)
    // The grids build their columns from the registered descriptors; each column is titled from 003's DataStrings
    // ("Employees_LastName" = "Last name") by the descriptor's table name, whatever its case, and the field name.
    [Collection(nameof(TableDescriptorsStaticCatalogue))]
    public class GridColumnTitlesTests
    {
        private static string TitleOf<T>(string field)
        {
            TableDescriptorsStaticCatalogue.RegisterAdditionalDescriptors(typeof(EmployeeTableDescriptor).Assembly, "Zenrinia.Spa.Metadata");
            ITableDescriptor descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<T>();
            descriptor.Build();
            return new GridBaseHelper().BuildColumnsFromMetadata<T>(descriptor.Fields).Single(o => o.Field == field).Title;
        }

        [Fact]
        public void Grid_columns_are_titled_by_the_descriptor_table_or_its_base_table()
        {
            Assert.Equal("Last name", TitleOf<EmployeeDataView>("LastName"));
            Assert.Equal("Terminal id", TitleOf<AccessClockingTerminalDataView>("TerminalId"));
            // "employeeHistories" has no titles of its own: those of its base table "employees" are taken.
            Assert.Equal("Last name", TitleOf<EmployeeHistoryDataView>("LastName"));
            // A field with no title keeps its name.
            Assert.Equal("Id", TitleOf<EmployeeDataView>("Id"));
        }

        [Fact]
        public void Grid_of_a_row_type_without_descriptor_is_titled_by_its_entity_table()
        {
            Assert.Equal("Contractual hours as minutes", TitleOf<ContractTypeDataView>("ContractualHoursAsMinutes"));
        }
    }
}
