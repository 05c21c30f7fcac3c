using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Collections;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.AutomaticVoices
{
    /// <summary>
    /// Represents the model behind the AutomaticVoiceEditDialog component
    /// </summary>
    public class AutomaticVoiceEditDialogModel
    {
        // Private

        /// <summary>
        /// Base voices
        /// </summary>
        private readonly IEnumerable<BaseVoice2> _baseVoices;

        /// <summary>
        /// Constructor
        /// </summary>
        public AutomaticVoiceEditDialogModel ()
        {
            // The parameterless model edits a blank entry with no base voices, so the unit type
            // falls back to its default.
            AutomaticVoice = new AutomaticVoice2 ();
            _baseVoices = Enumerable.Empty<BaseVoice2> ();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="automaticVoice">Automatic voice</param>
        /// <param name="baseVoices">Base voices</param>
        public AutomaticVoiceEditDialogModel (AutomaticVoice2 automaticVoice, IEnumerable<BaseVoice2> baseVoices)
        {     
            // The entry is held by reference, so edits in the dialog change the caller's object
            // even when the dialog is cancelled.
            AutomaticVoice = automaticVoice;
            _baseVoices = baseVoices;
        }

        // Properties

        /// <summary>
        /// The automatic voice
        /// </summary>
        public AutomaticVoice2 AutomaticVoice { get; set; }

        /// <summary>
        /// The base voices, as a list of value-labels
        /// </summary>
        public IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel> ();

        /// <summary>
        /// Gets the voice unit type of the selected base voice
        /// </summary>
        public VoiceUnitType2 SelectedVoiceUnitType => _baseVoices.SingleOrDefault (o => o.Id == AutomaticVoice.IdVoiceToGenerate)?.ComputingType ?? default;

        /// <summary>
        /// Gets or sets the quantity time as a decimal value
        /// </summary>
        public decimal QuantityTimeValue { get => AutomaticVoice.QuantityTime; set => AutomaticVoice.QuantityTime = (int)value; }

        /// <summary>
        /// Gets the begin time in minutes
        /// </summary>
        public int BeginTimeMinutes { get => (int)AutomaticVoice.BeginTime.TimeOfDay.TotalMinutes; set => AutomaticVoice.BeginTime = UtilDateTime.ZeroDateTime.AddMinutes (value); }

        /// <summary>
        /// Gets the end time in minutes
        /// </summary>
        public int EndTimeMinutes { get => (int)AutomaticVoice.EndTime.TimeOfDay.TotalMinutes; set => AutomaticVoice.EndTime = UtilDateTime.ZeroDateTime.AddMinutes (value); }

        // Other

        /// <summary>
        /// Indicates whether this is a new entity
        /// </summary>
        public bool IsNewEntity => AutomaticVoice.Id <= 0;
    }
}
