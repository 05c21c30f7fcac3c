namespace Zenrinia.Commons.Exceptions;

/// <summary>
/// An error of the application's own rules, carrying one or more messages meant for the user.
/// </summary>
public class ZenriniaException : Exception
{
    public ZenriniaException(params string[] messages) : base(string.Join(Environment.NewLine, messages))
    {
        Messages = messages;
    }

    public IReadOnlyList<string> Messages { get; }
}
