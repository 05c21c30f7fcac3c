using Gallerio.Zenrinia.Dto.Application;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.DataViews.Application;

/// <summary>
/// Grid row of a queued task: the task's own fields, copied from it.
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
}
