namespace Zenrinia.Spa.Rpc.Docs.Data;

/// <summary>
/// The documents assigned to one employee, or to the whole company, in one year.
/// </summary>
public class GetDocumentsForEmployeeYearArgs
{
    public long IdCompany { get; set; }

    public long IdEmployee { get; set; }

    public int Year { get; set; }
}
