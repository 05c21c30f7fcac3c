namespace Gallerio.Zenrinia.Data.Application.DataGridExport
{
    /// <summary>
    /// Used to indicate what additional data should be fetched during the export process.
    /// </summary>
    public enum DataGridDataType
    {
        /// <summary>
        /// The only kind of extra data currently available.
        /// </summary>
        ClockingTerminals
    }
}
