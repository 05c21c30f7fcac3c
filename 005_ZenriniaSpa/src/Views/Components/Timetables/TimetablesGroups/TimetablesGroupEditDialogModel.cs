/*
 * Holds the edit dialog's state: the group being edited, its items, lookup lists of timetables and
 * custom computation profiles, the chosen timetable id and the grid columns for the items list.
 * The parameterless constructor starts an empty group with no items, and the other wraps a given
 * group and items. IsNewEntity treats a group whose Id is 0 as new.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;

namespace Zenrinia.Spa.Views.Components.Timetables.TimetablesGroups;

public class TimetablesGroupEditDialogModel
{
    public IEnumerable<LongValueLabel> Timetables = Enumerable.Empty<LongValueLabel>();
    public Dictionary<long, Timetable2> TimetablesById { get; set; } = new();
    public IEnumerable<LongValueLabel> CustomComputationProfiles { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> SelectedTimetables { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// The group items grid shows a single column, headed with the DataStrings.Timetable label.
    /// </summary>
    public IEnumerable<AsSimpleColumn> GroupItemsGridColumns = new AsSimpleColumn[]
    {
        new AsSimpleColumn(DataStrings.Timetable)
    };

    public TimetablesGroupEditDialogModel()
    {
        TimetablesGroup = new TimetablesGroup2();
        TimetablesGroupItems = Enumerable.Empty<TimetablesGroupItem2>();
    }

    public TimetablesGroupEditDialogModel(
        TimetablesGroup2 timetablesGroup,
        IEnumerable<TimetablesGroupItem2> groupItems
    )
    {
        TimetablesGroup = timetablesGroup;
        TimetablesGroupItems = groupItems;
    }

    public TimetablesGroup2 TimetablesGroup { get; init; }

    public long? IdSelectedTimetable { get; set; }

    public IEnumerable<TimetablesGroupItem2> TimetablesGroupItems { get; init; }

    /// <summary>
    /// Id 0 is the "new" marker, so a group built by the parameterless constructor reports true
    /// until an Id is assigned.
    /// </summary>
    public bool IsNewEntity => TimetablesGroup.Id == 0;
}
