using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.DataViews.Application;

/// <summary>
/// Grid row of a queued task: the task's own fields, copied from it, and the labels the grid shows in place of its
/// state and type.
/// </summary>
public class TaskDataView : TaskUserInfo
{
    public TaskDataView()
    {
    }

    public TaskDataView(TaskUserInfo task)
    {
        UtilReflection.ShallowCopy(task, this);
    }

    [LabelFor(nameof(TaskState))]
    public string TaskStateLabel => TaskState.GetEnumLabel();

    [LabelFor(nameof(Type))]
    public string TypeLabel => Type.GetEnumLabel();
}
