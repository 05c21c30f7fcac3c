/*
 * Holds the editing state for a planning unit dialog. The two-argument constructor unpacks the
 * unit's per-weekday opening bands and stored competence ids into editable lists.
 * SaveSettingsToModel later writes both lists back into the same PlanningUnit instance.
 */
using System.Security.Claims;
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Planning;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitEdit;

public class PlanningUnitEditDialogModel
{
  public IEnumerable<DayTimeBands> DaysTimeBands { get; set; } = Enumerable.Empty<DayTimeBands>();

  public IEnumerable<LongValueLabel> PlanningConfigurations { get; set; } =
    Enumerable.Empty<LongValueLabel>();
  
  public string[] DayOfWeekLabels { get; } = UtilDateTime.GetDaysOfWeekLabels(true);

  public IEnumerable<LongValueLabel> SelectedRequiredCompetences { get; set; } =
    Enumerable.Empty<LongValueLabel>();

  public IEnumerable<AsSimpleColumn> RequiredCompetencesGridColumns = new[]
  {
    new AsSimpleColumn(DataStrings.EmployeeCompetence)
  };

  /// <summary>
  /// This constructor skips LoadOpeningBands and LoadCompetenceSettings, so DaysTimeBands and
  /// SelectedRequiredCompetences stay empty and a later SaveOpeningBands overwrites no day.
  /// </summary>
  public PlanningUnitEditDialogModel()
  {
    PlanningUnit = new PlanningUnit2();
    Competences = Enumerable.Empty<LongValueLabel>();
  }

  public PlanningUnitEditDialogModel(PlanningUnit2 planningUnit, IEnumerable<LongValueLabel> competences)
  {
    PlanningUnit = planningUnit;
    Competences = competences;

    LoadOpeningBands();
    LoadCompetenceSettings();
  }

  public PlanningUnit2 PlanningUnit { get; set; }
  /// <summary>
  /// An Id of 0 marks a unit that has not been stored yet.
  /// </summary>
  public bool IsNewEntity => PlanningUnit.Id == 0;
  public IEnumerable<LongValueLabel> Competences { get; init; }
  public long? IdSelectedRequiredCompetence { get; set; }
  
  public void SaveSettingsToModel()
  {
    SaveOpeningBands();
    SaveCompetenceSettings();
  }

  private void LoadOpeningBands()
  {
    var bands = new List<DayTimeBands>();

    var dictionary = PlanningUnit.GetOpeningBandsSimple();

    // Always yields exactly seven bands with days 1 to 7 in order, which SaveOpeningBands depends
    // on.
    for (var i = 1; i <= 7; i++)
    {
      // Por defecto se pasa un rango con inicio y final a cero
      dictionary.TryGetValue(i, out var range);
      
      bands.Add(new DayTimeBands(i, range ?? DateTimeRange.EmptyRange));
    }

    DaysTimeBands = bands;
  }

  /// <summary>
  /// De la lista de la ventana volcamos los valores finales en el modelo original
  /// </summary>
  private void SaveOpeningBands()
  {
    var dictionary = PlanningUnit.GetOpeningBandsSimple();
    
    // The day key comes from each band's position in DaysTimeBands, not from the band itself, so
    // the third band writes key 3. Starting from the current dictionary keeps any key that is not
    // overwritten.
    var idDay = 0;
    foreach (var band in DaysTimeBands)
    {
      idDay++;
      // Minutes become TimeSpans, so 510 and 1080 give 08:30 to 18:00.
      var dateTimeRange = new DateTimeRange(
        TimeSpan.FromMinutes(band.MondayOpeningTimeMinutes),
        TimeSpan.FromMinutes(band.MondayClosingTimeMinutes));
      dictionary[idDay] = dateTimeRange;
    }
    
    PlanningUnit.SetOpeningBandsSimple(dictionary);
  }
  
  private void SaveCompetenceSettings()
  {
    // Only the Value of each selected item is serialised; labels are rebuilt from Competences on
    // load.
    PlanningUnit.Competences = UtilSimpleSerializer.ValuesToSequence2(SelectedRequiredCompetences
      .Select(o => o.Value)
      .ToArray());
  }

  /// <summary>
  /// Stored ids with no matching entry in Competences are dropped from the selection, so saving
  /// afterwards removes them from the unit.
  /// </summary>
  private void LoadCompetenceSettings()
  {
    // Obtenemos los Ids de las competencias seleccionadas
    var idCompetencesForInclusion = UtilSimpleSerializer.ValuesFromSequence2(PlanningUnit.Competences, s => long.Parse(s));
    
    // Obtenemos las Labels a Mostrar
    var selectedCompetences = Competences.Where(o => idCompetencesForInclusion.Contains(o.Value!.Value)).ToArray();
    
    // Actualizamos el datasource de la grid
    SelectedRequiredCompetences = selectedCompetences;
  }
}
