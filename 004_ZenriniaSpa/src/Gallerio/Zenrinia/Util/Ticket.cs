namespace Gallerio.Zenrinia.Util
{
    /// <summary>
    /// Handle of a file the server has prepared; the download url is built from SourceValue.
    /// </summary>
    public class Ticket
    {
        public Ticket(string sourceValue)
        {
            SourceValue = sourceValue;
        }

        public string SourceValue { get; }
    }
}
