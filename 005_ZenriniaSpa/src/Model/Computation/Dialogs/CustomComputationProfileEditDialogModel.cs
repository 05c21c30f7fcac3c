/*
 * Holds the state of a dialog that edits a custom computation profile and its ordered items. It
 * carries the profile entity, its stored items, lookup lists for profiles, timetables and time
 * choices, and the editable grid rows. The parameterless constructor creates a blank profile whose
 * Id is 0, so IsNewEntity reports true; the other constructor wraps data that already exists.
 * GetNewProfileItems turns the current grid rows into fresh item entities tied to the profile's
 * Id.
 */
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using System.ComponentModel.DataAnnotations;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Model.Computation.Dialogs
{
    public class CustomComputationProfileEditDialogModel
    {
        public CustomComputationProfileEditDialogModel()
        {
            CustomComputationProfile = new CustomComputationProfile();
            CustomComputationProfileItems = Enumerable.Empty<CustomComputationProfileItem>();
        }

        public CustomComputationProfileEditDialogModel(CustomComputationProfile timeProfile, IEnumerable<CustomComputationProfileItem> profileItems)
        {
            CustomComputationProfile = timeProfile;
            CustomComputationProfileItems = profileItems;
        }

        public CustomComputationProfile CustomComputationProfile { get; init; }
        public IEnumerable<CustomComputationProfileItem> CustomComputationProfileItems { get; init; }

        /// <summary>
        /// True only when Id is exactly 0; a negative Id counts as existing here.
        /// </summary>
        public bool IsNewEntity => CustomComputationProfile.Id == 0;

        public IEnumerable<LongValueLabel> CustomComputationProfiles = Enumerable.Empty<LongValueLabel>();

        public IEnumerable<LongValueLabel> Timetables = Enumerable.Empty<LongValueLabel>();

        public int ValidateNightTimesSequence { get; set; } = 0;

        public IEnumerable<ValueLabelItem> TimeItems { get; set; } = Enumerable.Empty<ValueLabelItem>();

        public List<ProfileItemDataRow> ProfileItemsDataRows { get; set; } = new();

        /// <summary>
        /// Builds one item per grid row, in row order, copying only Priority. The row's
        /// IdCustomComputationProfileItem and IdComputation are not carried over. For a new profile
        /// every item gets IdCustomComputationProfile 0, and with no rows the result is an empty
        /// list.
        /// </summary>
        public List<CustomComputationProfileItem> GetNewProfileItems()
        {
            var newProfileItems = new List<CustomComputationProfileItem>();
            foreach (var item in ProfileItemsDataRows)
            {
                var newProfileItem = new CustomComputationProfileItem()
                {
                    IdCustomComputationProfile = CustomComputationProfile.Id,
                    Priority = item.Priority
                };
                newProfileItems.Add(newProfileItem);
            }
            return newProfileItems;
        }

        /// <summary>
        /// One editable grid row. The nullable ids let a row exist before an item or computation is
        /// chosen; Priority starts at 0.
        /// </summary>
        public class ProfileItemDataRow
        {
            public long? IdCustomComputationProfileItem { get; set; }
            public int Priority { get; set; } = 0;

            public long? IdComputation { get; set; }

            public ProfileItemDataRow() { }
        }
    }
}
