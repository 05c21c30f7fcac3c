/*
 * Entity attaching to a timetable a time window and a quantity of minutes, together with the base
 * voice to generate. Each link is held as an id plus a navigation property.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Timetables
{
    public class AutomaticVoice2 : BaseEntity
    {
        private DateTime _beginTime = UtilDateTime.ZeroDateTime;
        private DateTime _endTime = UtilDateTime.ZeroDateTime;

        public long IdTimetable { get; set; }
        public virtual Timetable2 Timetable { get; set; } = null!;
        /// <summary>
        /// Both window bounds start at UtilDateTime.ZeroDateTime, and every assigned value passes
        /// through UtilDateTime.SetDateToZeroDate, so the getter returns that adjusted value rather
        /// than the one given.
        /// </summary>
        public DateTime BeginTime
        {
            get { return _beginTime; }
            set { _beginTime = UtilDateTime.SetDateToZeroDate(value); }
        }
        public DateTime EndTime
        {
            get { return _endTime; }
            set { _endTime = UtilDateTime.SetDateToZeroDate(value); }
        }

        public int QuantityTime { get; set; }

        public long IdVoiceToGenerate { get; set; }
        public virtual BaseVoice2 VoiceToGenerate { get; set; } = null!;

        public TimeSpan GetQuantityTime()
        {
            return TimeSpan.FromMinutes(this.QuantityTime);
        }
        /// <summary>
        /// Stored as whole minutes and the cast truncates, so 1 h 30 min 45 s is stored as 90, and
        /// GetQuantityTime then returns 1 h 30 min.
        /// </summary>
        public void SetQuantityTime(TimeSpan time)
        {
            this.QuantityTime = (int)time.TotalMinutes;
        }
    }
}
