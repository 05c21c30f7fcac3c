/*
 * Describes the pay export table with three employee fields, each given a caption from resource
 * strings, ordered as declared and sorted by EmployeeName.
 */
using Zenrinia.Spa.DataViews.Attendance;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Metadata.Attendance;

public class PayExportDataViewDescriptor()
    : TableDescriptor<PayExportDataView>("PayExportDataView")
{
    protected override void BuildFieldDescriptors()
    {
        // EmployeeName takes its caption from AppStrings.Employee; the other two use DataStrings
        // entries.
        base.AddFields<EmployeeDataView>(
            new FieldDescriptor("Id", DataStrings.Employees_Id),
            new FieldDescriptor("EmployeeName", AppStrings.Employee),
            new FieldDescriptor("RegistrationNumber", DataStrings.Employees_RegistrationNumber)
        );

        base.SetFieldsOrder("Id", "EmployeeName", "RegistrationNumber");
        base.SetSortOrder(new FieldSort("EmployeeName"));
    }
}
