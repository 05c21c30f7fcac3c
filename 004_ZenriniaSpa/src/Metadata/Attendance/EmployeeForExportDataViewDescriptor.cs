/*
 * Describes the EmployeeForExportDataView table with three fields, each given a caption from a
 * resource class. The fields are shown as Id, EmployeeName, RegistrationNumber and sorted by
 * EmployeeName.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Attendance;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Metadata.Attendance;

public class EmployeeForExportDataViewDescriptor : TableDescriptor<EmployeeForExportDataView>
{
	public EmployeeForExportDataViewDescriptor() : base(nameof(EmployeeForExportDataView))
	{
	}

	protected override void BuildFieldDescriptors()
	{
		// The second constructor argument is the caption. EmployeeName takes the general
		// AppStrings.Employee text, while Id and RegistrationNumber use the DataStrings entries
		// named Employees_Id and Employees_RegistrationNumber.
		AddFields<EmployeeForExportDataView>(
			new FieldDescriptor(nameof(EmployeeForExportDataView.Id),DataStrings.Employees_Id),
			new FieldDescriptor(nameof(EmployeeForExportDataView.EmployeeName),AppStrings.Employee),
			new FieldDescriptor(nameof(EmployeeForExportDataView.RegistrationNumber),DataStrings.Employees_RegistrationNumber)
		);
		SetFieldsOrder(nameof(EmployeeForExportDataView.Id), nameof(EmployeeForExportDataView.EmployeeName),
			nameof(EmployeeForExportDataView.RegistrationNumber));
		SetSortOrder(new FieldSort(nameof(EmployeeForExportDataView.EmployeeName)));
	}
}
