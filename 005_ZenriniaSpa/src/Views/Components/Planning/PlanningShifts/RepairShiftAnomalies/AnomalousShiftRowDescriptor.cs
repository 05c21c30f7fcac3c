/*
 * Describes the anomalous-shift table to the metadata layer. It registers four fields, with Day
 * typed as a date, and orders three of them as Day, ShiftDescription, EmployeeName, which leaves
 * Id out of the ordered list. Rows sort by Day ascending.
 */
using Gallerio.Zenrinia.Metadata;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningShifts.RepairShiftAnomalies
{
    public class AnomalousShiftRowDescriptor : TableDescriptor<AnomalousShiftRow>
    {
        public AnomalousShiftRowDescriptor() : base(nameof(AnomalousShiftRow))
        {
        }

        protected override void BuildFieldDescriptors()
        {
            AddFields<AnomalousShiftRow>(
                new FieldDescriptor(nameof(AnomalousShiftRow.Id)),
                new FieldDescriptor(nameof(AnomalousShiftRow.ShiftDescription)),
                new FieldDescriptor(nameof(AnomalousShiftRow.Day), FieldDataType.DateTime),
                new FieldDescriptor(nameof(AnomalousShiftRow.EmployeeName))
            );
            
            SetFieldsOrder(
                nameof(AnomalousShiftRow.Day),
                nameof(AnomalousShiftRow.ShiftDescription),
                nameof(AnomalousShiftRow.EmployeeName)
            );
            
            SetSortOrder(new FieldSort(nameof(AnomalousShiftRow.Day), FieldSortMode.Ascending));
        }
    }
}
