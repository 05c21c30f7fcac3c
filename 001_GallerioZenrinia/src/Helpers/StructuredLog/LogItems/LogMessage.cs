/*
 * Leaf entry of a structured log: one message text with its LogLevel, both fixed at construction
 * or object initialization.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Gallerio.Zenrinia.Helpers.StructuredLog.LogItems
{
    public class LogMessage : ILogItem
    {   
        public LogMessage(string message, LogLevel level)
        {
            Message = message;
            Level = level;
        }

        public LogLevel Level { get; init; }

        public string Message { get; init; }
    }
}
