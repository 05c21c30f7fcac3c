using Gallerio.Zenrinia.Dto.Application;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Application;

namespace Zenrinia.Spa.Metadata.Attendance;

public class TaskDataViewDescriptor : TableDescriptor<TaskDataView>
{
	/// <summary>
	/// Using nameof makes the table name follow the class name if the class is renamed.
	/// </summary>
	public TaskDataViewDescriptor() : base(nameof(TaskDataView))
	{
	}
        
	protected override void BuildFieldDescriptors()
	{
		// Fields are registered against TaskUserInfo, not TaskDataView. Through nameof, each name
		// is checked against a TaskUserInfo property at compile time. SubType is typed Int (a code),
		// and CreationTime is typed Date rather than DateTime.
		AddFields<TaskUserInfo>(new FieldDescriptor(nameof(TaskUserInfo.Id)),
			new FieldDescriptor(nameof(TaskUserInfo.CreationTime), FieldDataType.Date),
			new FieldDescriptor(nameof(TaskUserInfo.Description)),
			new FieldDescriptor(nameof(TaskUserInfo.SubType), FieldDataType.Int),
			new FieldDescriptor(nameof(TaskUserInfo.TaskState)),
			new FieldDescriptor(nameof(TaskUserInfo.Type)));
		SetFieldsOrder(nameof(TaskUserInfo.TaskState), nameof(TaskUserInfo.Description), nameof(TaskUserInfo.Type), nameof(TaskUserInfo.SubType), nameof(TaskUserInfo.CreationTime));
		// Descending on CreationTime, so the most recent tasks come first.
		SetSortOrder(new FieldSort(nameof(TaskUserInfo.CreationTime), FieldSortMode.Descending));
	}
}
