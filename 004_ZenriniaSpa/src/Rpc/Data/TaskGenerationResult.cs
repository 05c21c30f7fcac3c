namespace Zenrinia.Spa.Rpc.Data;

/// <summary>
/// Id of the processing task the server created, used to follow the task until it ends.
/// </summary>
public class TaskGenerationResult
{
    public TaskGenerationResult(long idTask)
    {
        IdTask = idTask;
    }

    public long IdTask { get; }
}
