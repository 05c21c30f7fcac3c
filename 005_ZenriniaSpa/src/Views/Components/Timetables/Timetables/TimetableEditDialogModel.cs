/*
 * Holds what the timetable edit dialog works on: a Timetable2 entity paired with its
 * TimetableData, plus the option lists offered for selection (custom computation profiles, absence
 * voices, overtime voices and timetable types). The parameterless constructor starts from blank
 * objects, and the other wraps the objects it is given.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Data.Timetables;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables
{
  public class TimetableEditDialogModel
  {
    public TimetableEditDialogModel()
    {
      Timetable     = new Gallerio.Zenrinia.DomainModel.Timetables.Timetable2();
      TimetableData = new TimetableData();
    }

    public TimetableEditDialogModel(Gallerio.Zenrinia.DomainModel.Timetables.Timetable2 timetable, TimetableData timetableData)
    {
      this.Timetable     = timetable;
      this.TimetableData = timetableData;
    }

    /// <summary>
    /// True only while Timetable.Id is 0; it throws if Timetable has been set to null.
    /// </summary>
    public bool IsNewEntity => this.Timetable.Id == 0L;

    public Gallerio.Zenrinia.DomainModel.Timetables.Timetable2 Timetable { get; set; }

    public TimetableData TimetableData { get; set; }

    public IEnumerable<LongValueLabel> CustomComputationProfiles { get; set; } = Enumerable.Empty<LongValueLabel>();

    public IEnumerable<LongValueLabel> AbsenceVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

    public IEnumerable<LongValueLabel> OvertimeVoices { get; set; } = Enumerable.Empty<LongValueLabel>();

    /// <summary>
    /// This is a public field rather than a property, filled once per instance from the enum's
    /// translated labels.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<TimetableType2>> TimetableTypes = UtilAppLocalization.GetEnumTranslationLabels<TimetableType2>(null);
  }
}
