/*
 * Holds what the profile dialog edits: the profile, its item list and the planning unit choices
 * for selection. IsNewEntity treats an Id of 0 as not yet saved. StartDateValue presents the
 * profile's StartDate as a nullable date for input and converts it back through DataModelHelper on
 * set.
 */
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Helpers;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.BandShiftModelProfiles;

public class BandShiftModelProfileEditDialogModel {
    public IEnumerable<LongValueLabel> PlanningUnits { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// Used before any data is loaded: it holds an empty profile and no items.
    /// </summary>
    public BandShiftModelProfileEditDialogModel() {
        BandShiftModelProfile = new BandShiftModelProfile2();
        BandShiftModelProfileItems = Enumerable.Empty<BandShiftModelProfileItem2>();
    }

    public BandShiftModelProfileEditDialogModel(BandShiftModelProfile2 bandShiftModelProfile, IEnumerable<BandShiftModelProfileItem2> profileItems) {
        BandShiftModelProfile = bandShiftModelProfile;
        BandShiftModelProfileItems = profileItems;
    }

    public BandShiftModelProfile2 BandShiftModelProfile { get; set; }

    public bool IsNewEntity => BandShiftModelProfile.Id == 0;
    public IEnumerable<BandShiftModelProfileItem2> BandShiftModelProfileItems { get; set; }

    public DateTime? StartDateValue {
        get => DataModelHelper.GetDateAsNullable(BandShiftModelProfile.StartDate);
        set => BandShiftModelProfile.StartDate = DataModelHelper.GetDateAsNotNullable(value);
    }
}
