namespace Zenrinia.DomainModel.Metadata;

/// <summary>
/// Outcome of a delete that the server may refuse, for example because the row is still in use.
/// </summary>
public class DbDeleteResult
{
    public bool Success { get; set; }

    /// <summary>
    /// Why the delete was refused; empty when it succeeded.
    /// </summary>
    public string Message { get; set; } = string.Empty;
}
