/*
 * Grid commands: add, edit, copy, delete, or a custom command.
 */
namespace Zenrinia.Spa.Views.Bases.Grid;

public enum GridCommandType
{
    Add,

    Edit,

    Copy,

    Delete,

    Custom
}
