/*
 * Holds the editing state for one totalizer definition and converts between its list of totalizer
 * voices and two selection lists of base voices: one for voices that add and one for voices that
 * subtract. LoadTotalizerVoicesLists fills both selections from TotalizerVoices and BaseVoices, so
 * those two must be set first. After the user changes the selections,
 * UpdateTotalizerVoicesFromLists writes them back into TotalizerVoices. The other collections
 * supply the labels and grid columns the dialog displays.
 */
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using static Gallerio.Zenrinia.Data.DataStrings;

namespace Zenrinia.Spa.Views.Components.Computation.TotalizerDefinitions;

public class TotalizerDefinitionEditDialogModel
{
    /// <summary>
    /// Supplies the Id of each voice created in UpdateTotalizerVoicesFromLists, so every new voice
    /// in this dialog draws from the same provider.
    /// </summary>
    private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider();
    public IEnumerable<LongValueLabel> TotalizerDefinitions = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> BaseVoices = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> SelectedBaseVoicesToAdd { get; set; } = Enumerable.Empty<LongValueLabel>();
    public IEnumerable<LongValueLabel> SelectedBaseVoicesToSubtract { get; set; } = Enumerable.Empty<LongValueLabel>();

    public IEnumerable<TotalizerVoice2> TotalizerVoices = Enumerable.Empty<TotalizerVoice2>();

    public IEnumerable<AsSimpleColumn> BaseVoicesToAddGridColumns = new[] { new AsSimpleColumn(BaseVoice), };

    public IEnumerable<AsSimpleColumn> BaseVoicesToSubtractGridColumns = new[] { new AsSimpleColumn(BaseVoice), };

    public IEnumerable<TypedValueLabelItem<TotalizerComputationMode2>> ComputationModes { get; set; }
        = UtilAppLocalization.GetEnumTranslationLabels<TotalizerComputationMode2>();

    public IEnumerable<TypedValueLabelItem<TotalizerAccruedComputationMode2>> AccruedComputationModes { get; set; }
        = UtilAppLocalization.GetEnumTranslationLabels<TotalizerAccruedComputationMode2>();

    public IEnumerable<TypedValueLabelItem<TotalizerProportionMode>> TotalizerProportionModes { get; set; }
        = UtilAppLocalization.GetEnumTranslationLabels<TotalizerProportionMode>();

    public IEnumerable<TypedValueLabelItem<VoiceUnitType2>> UnitTypes { get; set; }
        = UtilAppLocalization.GetEnumTranslationLabels<VoiceUnitType2>();

    public TotalizerDefinitionEditDialogModel()
    {
        TotalizerDefinition = new TotalizerDefinition2();
    }

    public TotalizerDefinitionEditDialogModel(TotalizerDefinition2 timeProfile)
    {
        TotalizerDefinition = timeProfile;
    }

    public TotalizerDefinition2 TotalizerDefinition { get; init; }
    /// <summary>
    /// A definition whose Id is 0 is treated as not yet saved.
    /// </summary>
    public bool IsNewEntity => TotalizerDefinition.Id == 0;
    public long? IdSelectedBaseVoiceToAdd { get; set; }
    public long? IdSelectedBaseVoiceToSubtract { get; set; }

    public void LoadTotalizerVoicesLists()
    {
        // Voice ids are split by aggregation mode: Increment entries feed the add list and
        // Decrement entries feed the subtract list.
        var idVoicesToAdd = TotalizerVoices
            .Where(o => o.AggregationMode == VoiceAggregationMode2.Increment)
            .Select(o => o.IdVoice)
            .ToArray();
        var idVoicesToSubtract = TotalizerVoices
            .Where(o => o.AggregationMode == VoiceAggregationMode2.Decrement)
            .Select(o => o.IdVoice)
            .ToArray();

        // A base voice is selected only if its id appears in the matching split, so a voice id
        // with no entry in BaseVoices drops out of the selection.
        var selectedBaseVoicesToAdd = BaseVoices
            .Where(o => idVoicesToAdd.Contains(o.Value.Value)).ToArray();
        var selectedBaseVoicesToSubtract = BaseVoices
            .Where(o => idVoicesToSubtract.Contains(o.Value.Value)).ToArray();

        SelectedBaseVoicesToAdd = selectedBaseVoicesToAdd;
        SelectedBaseVoicesToSubtract = selectedBaseVoicesToSubtract;
    }

    public void UpdateTotalizerVoicesFromLists()
    {
        // Each selection becomes an (id, mode) pair, so the same id can appear with both modes
        // when it is selected in both lists.
        var idVoicesWithAggregationMode = new List<(long, VoiceAggregationMode2)>();

        foreach (var item in SelectedBaseVoicesToAdd)
            idVoicesWithAggregationMode.Add((item.Value.Value, VoiceAggregationMode2.Increment));

        foreach (var item in SelectedBaseVoicesToSubtract)
            idVoicesWithAggregationMode.Add((item.Value.Value, VoiceAggregationMode2.Decrement));

        // Example: the voices are 5 Increment and 7 Decrement, 5 and 9 are selected to add, and
        // nothing is selected to subtract. That gives the pairs (5, Increment) and (9, Increment).
        // Step 1 keeps 5 and drops 7. Step 2 appends 9 with a new temporary Id. The result is 5
        // and 9, and 5 keeps its existing Id.
        var voices = TotalizerVoices.ToList();

        // 1- Eliminamos los que no estén en la lista:
        voices = voices
            .Where(o => idVoicesWithAggregationMode
                .Any(v => v.Item1 == o.IdVoice && v.Item2 == o.AggregationMode))
            .ToList();

        // 2- Agregamos los que no existan
        foreach (var (idVoice, aggregationMode) in idVoicesWithAggregationMode)
        {
            // Checking the original TotalizerVoices is enough, because any pair found there has
            // already survived step 1 and is in voices.
            if (!TotalizerVoices.Any(o => o.IdVoice == idVoice && o.AggregationMode == aggregationMode))
            {
                // New voices are linked to the current definition Id, which is 0 for a definition
                // that has not been saved.
                voices.Add(new TotalizerVoice2
                {
                    AggregationMode = aggregationMode,
                    IdTotalizerDefinition = TotalizerDefinition.Id,
                    IdVoice = idVoice,
                    Id = _temporaryIdProvider.GetNextId(),
                });
            }
        }

        // A new list replaces the sequence instead of the old one being changed in place.
        TotalizerVoices = voices;
    }
}
