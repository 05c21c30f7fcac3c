/*
 * Describes the VariableDataView table with three fields that carry no explicit data type. It
 * shows them as Id, Name, Description and sorts by Description.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Application;

namespace Zenrinia.Spa.Metadata.Attendance;

public class VariableDataViewDescriptor : TableDescriptor<VariableDataView>
{
	public VariableDataViewDescriptor() : base(nameof(VariableDataView))
	{
	}

	protected override void BuildFieldDescriptors()
	{
		// The fields are registered alphabetically, which differs from the display order set just
		// below.
		AddFields<VariableDataView>(
			new FieldDescriptor(nameof(VariableDataView.Description)),
			new FieldDescriptor(nameof(VariableDataView.Id)),
			new FieldDescriptor(nameof(VariableDataView.Name))
		);
		SetFieldsOrder(nameof(VariableDataView.Id), nameof(VariableDataView.Name),
			nameof(VariableDataView.Description));
		SetSortOrder(new FieldSort(nameof(VariableDataView.Description)));
	}
}
