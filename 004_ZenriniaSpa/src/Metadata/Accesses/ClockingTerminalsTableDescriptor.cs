/*
 * Describes the clocking terminal table with four fields declared by name only, shown in the same
 * sequence as declared, with rows sorted by Name.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Accesses;

namespace Zenrinia.Spa.Metadata.Accesses;

public class ClockingTerminalsTableDescriptor()
    : TableDescriptor<AccessClockingTerminalDataView>("clockingTerminals")
{
    protected override void BuildFieldDescriptors()
    {
        base.AddFields<AccessClockingTerminalDataView>(
            new FieldDescriptor("Id"),
            new FieldDescriptor("Code"),
            new FieldDescriptor("Name"),
            new FieldDescriptor("TerminalId")
        );

        // Names each of the four declared fields, so none is left out of the order.
        base.SetFieldsOrder("Id", "Code", "Name", "TerminalId");
        base.SetSortOrder(new FieldSort("Name"));
    }
}
