/*
 * Builds the dropdown options and holds the user's choices for the replace-in-selection dialog.
 */
using Zenrinia.Commons.Collections;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Extensions;
using BaseVoice = Gallerio.Zenrinia.DomainModel.Attendance.BaseVoice2;

namespace Zenrinia.Spa.Views.Components.Attendance.Timesheet.ReplaceResultsInSelection;

public class ReplaceResultsInSelectionDialogModel
{
	public ReplaceResultsInSelectionDialogModel(IEnumerable<BaseVoice> baseVoices, IEnumerable<long> replaceableIdBaseVoices)
	{
		AllBaseVoices = baseVoices.ToValueLabels();
		// Keeps, in AllBaseVoices order, only the voices whose id is among the replaceable ids.
		ReplaceableBaseVoices = AllBaseVoices.Where(o => replaceableIdBaseVoices.Contains(o.Value.Value)).ToArray();

        // With exactly one replaceable id, that id is preselected as the voice to replace. With
        // none or several, the user must pick one, and the validator requires it.
        if (replaceableIdBaseVoices.Count() == 1) {
            IdVoiceToReplace = replaceableIdBaseVoices.First();
        }
	}

	public IEnumerable<LongValueLabel> AllBaseVoices 	{ get; init; }
	public IEnumerable<LongValueLabel> ReplaceableBaseVoices 	{ get; init; }
	public long? IdVoiceToReplace 	{ get; set; }
	public long? IdVoiceToAssign { get; set; }
	public bool DeleteResultInsteadOfReplacingIt { get; set; }
}
