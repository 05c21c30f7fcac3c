/*
 * Backs a dialog that edits a recalculation profile and its assigned recalculations. The profile
 * and its existing assignments are fixed when the model is built. Lookup lists and the editable
 * rows in ProfileItemsDataRows are filled in afterward. GetNewProfileItems turns the current rows
 * into fresh assignment objects tied to the profile's id.
 */
using Gallerio.Zenrinia.DomainModel.Recalculations;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Model.Computation.Dialogs;

public class RecalculationProfileEditDialogModel
{
    public IEnumerable<LongValueLabel> RecalculationProfiles = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> Timetables = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<ValueLabelItem> TimeItems { get; set; } = Enumerable.Empty<ValueLabelItem>();
    public List<ProfileItemDataRow> ProfileItemsDataRows { get; set; } =
        new List<ProfileItemDataRow>();

    /// <summary>
    /// The parameterless form starts with a new profile object and no existing assignments.
    /// </summary>
    public RecalculationProfileEditDialogModel()
    {
        RecalculationProfile = new RecalculationProfile2();
        AssignedRecalculations = Enumerable.Empty<AssignedRecalculation2>();
    }

    public RecalculationProfileEditDialogModel(
        RecalculationProfile2 timeProfile,
        IEnumerable<AssignedRecalculation2> profileItems
    )
    {
        RecalculationProfile = timeProfile;
        AssignedRecalculations = profileItems;
    }

    /// <summary>
    /// These are init-only, so a different profile or assignment set needs a new model instance.
    /// </summary>
    public RecalculationProfile2 RecalculationProfile { get; init; }
    public IEnumerable<AssignedRecalculation2> AssignedRecalculations { get; init; }

    public bool IsNewEntity => RecalculationProfile.Id == 0;

    public int ValidateNightTimesSequence { get; set; }

    /// <summary>
    /// Builds one assignment per row, copying the row's Priority and reading
    /// RecalculationProfile.Id at call time. A call made while IsNewEntity is true stamps id zero.
    /// IdAssignedRecalculation and IdComputation are not carried over. Example: rows with
    /// priorities 1 and 2 on profile 7 yield two items, each with profile 7, and priorities 1 and
    /// 2.
    /// </summary>
    public List<AssignedRecalculation2> GetNewProfileItems()
    {
        List<AssignedRecalculation2> assignRecalculations = new List<AssignedRecalculation2>();
        foreach (var item in ProfileItemsDataRows)
        {
            AssignedRecalculation2 assignRecalc = new AssignedRecalculation2
            {
                IdRecalculationProfile = RecalculationProfile.Id,
                Priority = item.Priority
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
