namespace Zenrinia.Spa.Rpc.Data;

/// <summary>
/// Ticket of a file the server prepared, used to download it.
/// </summary>
public class FileGenerationResult
{
    public FileGenerationResult(string ticket)
    {
        Ticket = ticket;
    }

    public string Ticket { get; }
}
