/*
 * Holds the clocking custom format that the edit dialog works on, along with a TestClocking string
 * that starts empty. The entity is fixed at construction, and IsNewEntity treats an Id of 0 as an
 * entity that has not been saved yet.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;

namespace Zenrinia.Spa.Views.Components.Administration.ClockingCustomFormats;

public class ClockingCustomFormatEditDialogModel
{
    public string TestClocking { get; set; } = string.Empty;

    private readonly ClockingCustomFormat2 _clockingCustomFormat;

    public ClockingCustomFormatEditDialogModel()
        : this(new ClockingCustomFormat2())
    {

    }

    public ClockingCustomFormatEditDialogModel(ClockingCustomFormat2 clockingCustomFormat)
    {
        _clockingCustomFormat = clockingCustomFormat;
    }

    public ClockingCustomFormat2 ClockingCustomFormat => _clockingCustomFormat;

    public bool IsNewEntity => _clockingCustomFormat.Id == 0;
}
