/*
 * Immutable pair of a task state and its description text.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Zenrinia.Spa.Rpc.Application.Data
{
    public record TaskStateDto(TaskState2 State, string Description);
}
