/*
 * Describes the ActiveEmployeeDataView table for the metadata layer. The base constructor receives
 * the table name. BuildFieldDescriptors registers fourteen fields, then fixes their field order
 * and a default sort.
 */
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Spa.DataViews.Stats;

namespace Zenrinia.Spa.Metadata.Stats;

public class ActiveEmployeeDataViewDescriptor : TableDescriptor<ActiveEmployeeDataView>
{
    public ActiveEmployeeDataViewDescriptor ()
        : base ("ActiveEmployeeDataView")
    {
    }

    protected override void BuildFieldDescriptors ()
    {
        // Fields are listed here alphabetically; the month-by-month sequence comes from the
        // SetFieldsOrder call that follows.
        AddFields<ActiveEmployeeDataView> (
            new FieldDescriptor ("April"),
            new FieldDescriptor ("August"),
            new FieldDescriptor ("December"),
            new FieldDescriptor ("EmployeeName"),
            new FieldDescriptor ("February"),
            new FieldDescriptor ("IdEmployeeCategory"),
            new FieldDescriptor ("January"),
            new FieldDescriptor ("July"),
            new FieldDescriptor ("June"),
            new FieldDescriptor ("March"),
            new FieldDescriptor ("May"),
            new FieldDescriptor ("November"),
            new FieldDescriptor ("October"),
            new FieldDescriptor ("September"));
        // Name and category come first, then the twelve months in calendar order, January to
        // December.
        SetFieldsOrder (
            "EmployeeName",
            "IdEmployeeCategory",
            "January",
            "February",
            "March",
            "April",
            "May",
            "June",
            "July",
            "August",
            "September",
            "October",
            "November",
            "December");
        // Rows are sorted by employee name, ascending.
        SetSortOrder (
            new FieldSort ("EmployeeName", FieldSortMode.Ascending));
    }
}
