namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Field kinds of a custom pay export row
    /// </summary>
    public enum PayExportFieldType
    {
        /// <summary>
        /// Field kinds for a custom pay export row.
        /// </summary>
        EmployeeCode,
        CompanyCode,
        PayCode,
        Date,
        Value,
        Filler
    }
}
