namespace Gallerio.Zenrinia.Data.Export.PayFileExport
{
    /// <summary>
    /// A company's free text options of its pay file format.
    /// </summary>
    public class PayFileFormatOptions
    {
        public string Options { get; set; } = string.Empty;
    }
}
