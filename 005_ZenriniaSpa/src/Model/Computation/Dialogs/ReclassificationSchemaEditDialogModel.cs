/*
 * Backs a dialog that edits a reclassification schema and its operations. The schema and its
 * existing operations are fixed when the model is built. Lookup lists and editable rows are filled
 * in afterward. GetNewProfileItems converts the current rows into new operation objects linked to
 * the schema's id.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Model.Computation.Dialogs;

public class ReclassificationSchemaEditDialogModel
{
    public IEnumerable<LongValueLabel> ReclassificationSchemas = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> Timetables = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<ValueLabelItem> TimeItems { get; set; } = Enumerable.Empty<ValueLabelItem>();

    public List<ProfileItemDataRow> ProfileItemsDataRows { get; set; } =
        new List<ProfileItemDataRow>();

    /// <summary>
    /// The parameterless form starts with a new schema object and an empty operation list.
    /// </summary>
    public ReclassificationSchemaEditDialogModel()
    {
        ReclassificationSchema = new ReclassificationSchema2();
        AssignedRecalculations = Enumerable.Empty<ReclassificationSchemaOperation2>();
    }

    public ReclassificationSchemaEditDialogModel(
        ReclassificationSchema2 timeProfile,
        IEnumerable<ReclassificationSchemaOperation2> profileItems
    )
    {
        ReclassificationSchema = timeProfile;
        AssignedRecalculations = profileItems;
    }

    /// <summary>
    /// These are init-only, so they can only be set in a constructor or an object initializer.
    /// </summary>
    public ReclassificationSchema2 ReclassificationSchema { get; init; }
    public IEnumerable<ReclassificationSchemaOperation2> AssignedRecalculations { get; init; }

    public bool IsNewEntity => ReclassificationSchema.Id == 0;

    public int ValidateNightTimesSequence { get; set; }

    /// <summary>
    /// Builds one operation per row, setting only IdReclassificationSchema from the schema's Id
    /// read at call time. The row's Priority, IdAssignedRecalculation and IdComputation are not
    /// copied. Example: three rows on schema 4 give three operations, each with schema id 4.
    /// </summary>
    public List<ReclassificationSchemaOperation2> GetNewProfileItems()
    {
        List<ReclassificationSchemaOperation2> assignRecalculations =
            new List<ReclassificationSchemaOperation2>();
        foreach (var item in ProfileItemsDataRows)
        {
            ReclassificationSchemaOperation2 assignRecalc = new ReclassificationSchemaOperation2
            {
                IdReclassificationSchema = ReclassificationSchema.Id,
            };
            assignRecalculations.Add(assignRecalc);
        }

        return assignRecalculations;
    }

    public class ProfileItemDataRow
    {
        public long? IdAssignedRecalculation { get; set; }
        public int Priority { get; set; }
        public long? IdComputation { get; set; }
    }
}
