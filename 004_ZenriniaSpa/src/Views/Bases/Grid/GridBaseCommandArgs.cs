/*
 * Pairs a grid command type with an optional custom command string, which stays null unless given.
 */
namespace Zenrinia.Spa.Views.Bases.Grid;

/// <summary>
///     Grid base helper command args.
/// </summary>
public class GridBaseCommandArgs
{
    public GridBaseCommandArgs(GridCommandType commandType, string customCommand = null)
    {
        CommandType = commandType;
        CustomCommand = customCommand;
    }

    public GridCommandType CommandType { get; init; }

    public string CustomCommand { get; init; }
}
