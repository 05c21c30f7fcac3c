using System.Linq;
using Gallerio.Zenrinia.Metadata;
using Xunit;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Metadata.Companies;
using Zenrinia.Spa.Views.Bases.Grid;

namespace Zenrinia.Tests.Spa
{
    // The employees grid takes its columns from the descriptor registered for EmployeeDataView: the listed fields are
    // shown in the listed order, every other field is hidden but available, and rows sort by last name.
    [Collection(nameof(TableDescriptorsStaticCatalogue))]
    public class EmployeeGridDescriptorTests
    {
        [Fact]
        public void Employee_grid_shows_the_listed_columns_in_order_and_sorts_by_last_name()
        {
            TableDescriptorsStaticCatalogue.RegisterAdditionalDescriptors(typeof(EmployeeTableDescriptor).Assembly, "Zenrinia.Spa.Metadata");

            ITableDescriptor descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<EmployeeDataView>();
            descriptor.Build();

            Assert.IsType<EmployeeTableDescriptor>(descriptor);
            string[] shown = descriptor.Fields.Where(o => o.ColumnOrder >= 0).OrderBy(o => o.ColumnOrder).Select(o => o.Name).ToArray();
            Assert.Equal(new[] { "Id", "LastName", "FirstName", "HiringDate", "DismissalDate", "Badge1", "IdTimeProfile",
                "IdRecalculationProfile", "IdAccessProfile", "IdAccessProfileTmc", "Code", "IdCostCenter" }, shown);

            FieldDescriptor birthDate = descriptor.Fields.Single(o => o.Name == "BirthDate");
            Assert.Equal(-1, birthDate.ColumnOrder);
            Assert.Equal(FieldDataType.DateTime, birthDate.DataType);

            FieldDescriptor sorted = descriptor.Fields.Single(o => o.SortOrder >= 0);
            Assert.Equal("LastName", sorted.Name);
            Assert.True(sorted.SortAscending);
        }

        // The processing queue's sub type column holds the task's sub type code, an int, as the grid is told.
        [Fact]
        public void T11_processing_queue_grid_types_the_task_sub_type_column_as_a_number()
        {
            TableDescriptorsStaticCatalogue.RegisterAdditionalDescriptors(typeof(EmployeeTableDescriptor).Assembly, "Zenrinia.Spa.Metadata");

            ITableDescriptor descriptor = TableDescriptorsStaticCatalogue.GetTableDescriptor<TaskDataView>();
            descriptor.Build();

            GridColumnDefinition subType = new GridBaseHelper().BuildColumnsFromMetadata<TaskDataView>(descriptor.Fields).Single(o => o.Field == nameof(TaskDataView.SubType));
            Assert.Equal(FieldDataType.Int, subType.FieldDataType);
        }
    }
}
