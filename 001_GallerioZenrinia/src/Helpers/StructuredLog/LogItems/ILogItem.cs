namespace Gallerio.Zenrinia.Helpers.StructuredLog.LogItems
{
    /// <summary>
    /// An item of a structured log: a section holding other items, or a message.
    /// </summary>
    public interface ILogItem
    {
    }
}
