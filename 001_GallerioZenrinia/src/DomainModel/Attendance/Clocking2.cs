/*
 * Represents one clocking (badge punch) in two forms: the source direction and time as first
 * recorded, and a final direction and time. It also carries the company, badge, causal code and
 * terminal. Badge and causal code are normalized when stored, and the causal code is normalized
 * again when read, so it compares equal to ClockingCausal2.Code in ClockingAssignClockingCausal.
 * GetThumbprint builds a string key from company, badge, source minute and causal code.
 * CreateCopyAsNewManualClockingOnDay clones a clocking onto another day as a new manual entry. The
 * static helpers normalize codes, link a causal by code and invert directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class Clocking2 : BaseEntity
    {
        /// <summary>
        /// Both timestamps start at UtilDateTime.ZeroDateTime, so an unset time can be told apart
        /// from a real one. A new instance is Valid, Manual and In in both directions, and
        /// DateCreated is taken at construction.
        /// </summary>
        public Clocking2()
        {
            DateCreated = UtilDateTime.Now;

            SourceDateTimeClocking = UtilDateTime.ZeroDateTime;
            FinalDateTimeClocking = UtilDateTime.ZeroDateTime;

            State = ClockingState2.Valid;
            Source = ClockingSourceType2.Manual;
            SourceDirection = ClockingDirectionType2.In;
            FinalDirection = ClockingDirectionType2.In;

            TerminalId = string.Empty;
        }

        public DateTime DateCreated { get; set; }

        public long IdCompany { get; set; }

        public ClockingState2 State { get; set; }

        public ClockingComputationState2 ComputationState { get; set; }

        public ClockingSourceType2 Source { get; set; }

        public long IdAssociatedEmployee { get; set; }

        private string _badge = string.Empty;
        public string Badge
        {
            get => _badge;
            // The value is trimmed on assignment, but a null is stored as null, so Badge can read
            // back null even though the field starts empty.
            set
            {
                _badge = value;
                if (_badge != null)
                {
                    _badge = _badge.Trim();
                }
            }
        }

        public ClockingDirectionType2 SourceDirection { get; set; }

        public ClockingDirectionType2 FinalDirection { get; set; }

        public DateTime SourceDateTimeClocking { get; set; }

        public DateTime FinalDateTimeClocking { get; set; }

        public long IdSourceEmployeeRequest { get; set; }

        private string _causalCode = string.Empty;
        public string CausalCode
        {
            // Normalizing on read as well as on write means the getter returns a normalized code
            // even if the field was filled without the setter.
            get => NormalizeCausalCode(_causalCode);
            set => _causalCode = NormalizeCausalCode(value);
        }

        public long IdClockingCausal { get; set; }

        public string TerminalId { get; set; }

        public virtual ClockingData2 Data { get; set; }

        /// <summary>
        /// The fields are joined without separators. The source time is formatted only to the
        /// minute, so two clockings that differ only in seconds produce the same string.
        /// </summary>
        public string GetThumbprint()
        {
            return
                $"{IdCompany}{Badge}{SourceDateTimeClocking:yyyyMMddHHmm}{CausalCode}";
        }

        /// <summary>
        /// Starts from a shallow copy and resets Id to 0 so the copy can be stored as a new row.
        /// Direction, badge, company, employee and state are kept. Each new time is dayDate plus
        /// the original time of day, so dayDate is expected at midnight: a midnight dayDate plus an
        /// original 08:15 gives 08:15 on the new day, while a dayDate of 06:00 would give 14:15.
        /// </summary>
        public Clocking2 CreateCopyAsNewManualClockingOnDay(DateTime dayDate, long? idUserModifiedBy)
        {
            var c = UtilReflection.ShallowCopy(this, false);

            c.Id = 0;
            c.CausalCode = string.Empty;
            c.ComputationState = ClockingComputationState2.Regular;
            c.DateCreated = UtilDateTime.Now;
            c.FinalDateTimeClocking = dayDate.Add(this.FinalDateTimeClocking.TimeOfDay);
            c.IdSourceEmployeeRequest = 0;
            // When no user is given, the creator id is 0.
            c.IdUserCreated = idUserModifiedBy ?? 0L;
            c.IdUserUpdated = 0;
            c.Source = ClockingSourceType2.Manual;
            c.SourceDateTimeClocking = dayDate.Add(this.SourceDateTimeClocking.TimeOfDay);
            c.TerminalId = string.Empty;

            return c;
        }

        /// <summary>
        /// A null input becomes an empty string and an empty input is returned as is. Any other
        /// input is trimmed, stripped of leading zeros and trimmed again. Examples: " 007 " becomes
        /// "7", "0 5" becomes "5", and "000" becomes empty.
        /// </summary>
        public static string NormalizeCausalCode(string code)
        {
            if (code == null)
            {
                return string.Empty;
            }

            if (code.Length == 0)
            {
                return code;
            }

            code = code.Trim().TrimStart('0').Trim();

            return code;
        }

        /// <summary>
        /// Returns true only when the clocking is non-null, the list has items, the clocking's
        /// causal code is not blank and a causal with an equal Code exists. In that case
        /// IdClockingCausal is set to the first match. Both codes are normalized, so "07" matches
        /// "7". clockingCausals must not be null, because Any throws on null.
        /// </summary>
        public static bool ClockingAssignClockingCausal(Clocking2 clocking, IEnumerable<ClockingCausal2> clockingCausals)
        {
            if (clocking == null)
            {
                return false;
            }

            if (!clockingCausals.Any())
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(clocking.CausalCode))
            {
                return false;
            }

            var cause = clockingCausals.Where(o => o.Code == clocking.CausalCode).FirstOrDefault();

            if (cause != null)
            {
                clocking.IdClockingCausal = cause.Id;
                return true;
            }

            return false;
        }

        /// <summary>
        /// In and Out swap. Undefined, and any value not listed, yields Undefined.
        /// </summary>
        public static ClockingDirectionType2 InvertDirection(ClockingDirectionType2 direction)
        {
            var invertedDirection = ClockingDirectionType2.Undefined;
            switch (direction)
            {
                case ClockingDirectionType2.In:
                    invertedDirection = ClockingDirectionType2.Out;
                    break;
                case ClockingDirectionType2.Out:
                    invertedDirection = ClockingDirectionType2.In;
                    break;
                case ClockingDirectionType2.Undefined:
                    invertedDirection = ClockingDirectionType2.Undefined;
                    break;
            }

            return invertedDirection;
        }

        /// <summary>
        /// The "G" format follows the current culture.
        /// </summary>
        public override string ToString()
        {
            return $"{SourceDirection} - {SourceDateTimeClocking:G} ({FinalDirection} - {FinalDateTimeClocking:G})";
        }

        public long IdUserCreated { get; set; }

        public long IdUserUpdated { get; set; }
    }
}
