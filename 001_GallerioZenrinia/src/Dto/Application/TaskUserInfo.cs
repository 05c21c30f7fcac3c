/*
 * Read model of a Task2 for users: the task constructor copies its id, description, type, subtype,
 * state and creation time, and keeps the task itself for GetSourceTask.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Application;

namespace Gallerio.Zenrinia.Dto.Application
{
    public class TaskUserInfo
    {
        private readonly Task2 _sourceTask;

        /// <summary>
        /// Leaves the source task unset, so GetSourceTask returns null for instances built this
        /// way.
        /// </summary>
        public TaskUserInfo()
        {
        }

        /// <summary>
        /// Values are copied once, so later changes to the task show only through GetSourceTask;
        /// Ticket is not filled here.
        /// </summary>
        public TaskUserInfo(Task2 task)
        {
            this._sourceTask = task;

            Id = task.Id;
            Description = task.Description;
            Type = task.Type;
            SubType = task.SubType;
            TaskState = task.State;
            CreationTime = task.CreationTime;
        }

        public long Id { get; set; }
        public string Ticket { get; set; } = null!;
        public string Description { get; set; } = null!;
        public TaskType2 Type { get; set; }
        public int SubType { get; set; }
        public TaskState2 TaskState { get; set; }
        public DateTime CreationTime { get; set; }

        public Task2 GetSourceTask()
        {
            return this._sourceTask;
        }
    }
}
