/*
 * Describes how the metadata layer shows the table of anomalous band shift rows. It registers four
 * fields, with Day typed as a date, sets the display order and sorts the rows by day, earliest
 * first.
 */
using Gallerio.Zenrinia.Metadata;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftsPlannings.RepairBandShiftAnomalies
{
    public class AnomalousBandShiftRowDescriptor : TableDescriptor<AnomalousBandShiftRow>
    {
        public AnomalousBandShiftRowDescriptor() : base(nameof(AnomalousBandShiftRow)) { }

        protected override void BuildFieldDescriptors()
        {
            AddFields<AnomalousBandShiftRow>(
                new FieldDescriptor(nameof(AnomalousBandShiftRow.Id)),
                new FieldDescriptor(nameof(AnomalousBandShiftRow.BandShiftDescription)),
                new FieldDescriptor(nameof(AnomalousBandShiftRow.Day), FieldDataType.DateTime),
                new FieldDescriptor(nameof(AnomalousBandShiftRow.EmployeeName))
            );

            // Id is registered above but not named in this order list.
            SetFieldsOrder(
                nameof(AnomalousBandShiftRow.Day),
                nameof(AnomalousBandShiftRow.BandShiftDescription),
                nameof(AnomalousBandShiftRow.EmployeeName)
            );

            SetSortOrder(new FieldSort(nameof(AnomalousBandShiftRow.Day), FieldSortMode.Ascending));
        }
    }
}
