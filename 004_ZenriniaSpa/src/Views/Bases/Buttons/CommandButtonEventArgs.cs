/*
 * Carries the data AsCommandButton passes to its click handler: the command string, an optional
 * caller-supplied tag, and the mouse event that started it.
 */
using Microsoft.AspNetCore.Components.Web;

namespace Zenrinia.Spa.Views.Bases.Buttons
{
    public class CommandButtonEventArgs
    {
        public CommandButtonEventArgs(string command, object? tag, MouseEventArgs mouseEventArgs)
        {
            this.SourceEventArgs = mouseEventArgs;
            this.Command = command;
            this.Tag = tag;
        }

        public string Command { get; init; }

        public object? Tag { get; init; }

        public MouseEventArgs SourceEventArgs { get; init; }
    }
}
