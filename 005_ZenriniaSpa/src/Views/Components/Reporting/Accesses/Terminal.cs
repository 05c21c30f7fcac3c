namespace Zenrinia.Spa.Views.Components.Reporting.Accesses;

/// <summary>
/// The kinds of terminal an access can come from; the accesses report is limited to the ids of the checked ones.
/// </summary>
public sealed class Terminal
{
    public static readonly Terminal NativeTerminal = new("NATIVE");

    public static readonly Terminal PayrollCheckTerminal = new("EHIN");

    private Terminal(string id)
    {
        Id = id;
    }

    public string Id { get; }
}
