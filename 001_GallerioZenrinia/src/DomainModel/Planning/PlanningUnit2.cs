/*
 * Holds a planning unit's data and turns its text-encoded fields into typed values and back.
 * Competences holds a sequence of long Ids, read back through UtilSimpleSerializer. OpeningBands
 * holds one line per weekday, separated by CRLF. Each line is a one-digit day key, one separator
 * character, and a serialized sequence of HHMM-HHMM bands. The Simple methods read and write one
 * band per day, while the obsolete pair keeps a list per day. Coordinates are stored as two
 * nullable doubles and exchanged as a CoordinatePoint.
 */
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;
using Zenrinia.Commons.Util.Geospatial;

namespace Gallerio.Zenrinia.DomainModel.Planning
{
    /// <summary>
    /// Unidad de planificación.
    /// </summary>
    public class PlanningUnit2 : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdCompany { get; set; }
        public long? IdDefaultPlanningConfiguration { get; set; }
        public long? IdParent { get; set; }
        public string Code { get; set; } = String.Empty;
        public string Name { get; set; } = String.Empty;
        public string Telephone { get; set; } = String.Empty;
        public string Remarks { get; set; } = String.Empty;
        public int Level { get; set; }
        public Double? Latitude { get; set; }
        public Double? Longitude { get; set; }
        public String Competences { get; set; } = String.Empty;
        /// <summary>
        /// Horarios de apertura automáticos.
        /// </summary>
        public String OpeningBands { get; set; } = String.Empty;
        public bool HideFromLists { get; set; }

        public void SetCoordinates(CoordinatePoint point)
        {
            this.Longitude = point.Longitude;
            this.Latitude = point.Latitude;
        }

        public CoordinatePoint GetCoordinates()
        {
            // A missing latitude or longitude becomes 0 through GetValueOrDefault, so a unit with
            // no coordinates reports the point (0, 0) rather than nothing.
            return new CoordinatePoint(this.Longitude.GetValueOrDefault(), this.Latitude.GetValueOrDefault());
        }

        public List<long> GetIdCompetencesForInclusion()
        {
            // Each item goes through long.Parse, so a non-numeric entry in Competences throws a
            // FormatException.
            return UtilSimpleSerializer.ValuesFromSequence2(this.Competences, (String s) => long.Parse(s)).ToList();
        }

        /// <summary>
        /// Restituisce il dizionario<giorno della settimana+intervalli di apertura>
        /// </summary>
        public Dictionary<int, DateTimeRange> GetOpeningBandsSimple()
        {
            // Text that is null, empty or only whitespace means no opening hours, and the method
            // returns an empty dictionary instead of failing.
            if (String.IsNullOrWhiteSpace(this.OpeningBands))
            {
                return new Dictionary<int, DateTimeRange>();
            }
            // The split uses CRLF only and drops empty lines. Text joined with bare LF stays one
            // line and then fails the count check.
            var values = this.OpeningBands.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Any count other than seven lines counts as no configuration and returns an empty
            // dictionary. A dictionary saved with fewer than seven days therefore reads back
            // empty.
            if (values.Length != 7)
            {
                return new Dictionary<int, DateTimeRange>();
            }
            var dic = new Dictionary<int, DateTimeRange>();
            foreach (var val in values)
            {
                // The day key is the first character only, and the band text starts at position 2.
                // For example, "1|0800-1200" gives key 1 and "0800-1200". A repeated key makes
                // dic.Add throw.
                var index = int.Parse(val.Substring(0, 1));
                var bands = UtilSimpleSerializer.ValuesFromSequence2(
                    val.Substring(2, val.Length - 2),
                    s =>
                    {
                        // The band is read at fixed positions: hours at 0-1 and minutes at 2-3 for
                        // the start, then hours at 5-6 and minutes at 7-8 for the end. For
                        // example, "0800-1200" gives 08:00 to 12:00.
                        var daH = s.Substring(0, 2);
                        var daM = s.Substring(2, 2);
                        var aH = s.Substring(5, 2);
                        var aM = s.Substring(7, 2);
                        var da = new TimeSpan(int.Parse(daH), int.Parse(daM), 0);
                        var a = new TimeSpan(int.Parse(aH), int.Parse(aM), 0);
                        return new DateTimeRange(da, a);
                    });
                // Only the first band of the day is kept. If the sequence yields no band, First
                // throws.
                dic.Add(index, bands.First());
            }
            return dic;
        }

        /// <summary>
        /// Restituisce il dizionario<giorno della settimana+intervalli di apertura>
        /// </summary>
        [Obsolete("Passare all'utilizzo di GetOpeningBandsSimple")]
        public Dictionary<int, List<DateTimeRange>> GetOpeningBands()
        {
            // This reads the same layout as GetOpeningBandsSimple, but each day keeps every band
            // it lists.
            if (String.IsNullOrWhiteSpace(this.OpeningBands))
            {
                return new Dictionary<int, List<DateTimeRange>>();
            }
            string[] values = this.OpeningBands.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length != 7)
            {
                return new Dictionary<int, List<DateTimeRange>>();
            }
            var dic = new Dictionary<int, List<DateTimeRange>>();
            foreach (string val in values)
            {
                int index = Int32.Parse(val.Substring(0, 1));
                List<DateTimeRange> bands = UtilSimpleSerializer.ValuesFromSequence2(
                    val.Substring(2, val.Length - 2),
                    (String s) =>
                    {
                        String daH = s.Substring(0, 2);
                        String daM = s.Substring(2, 2);
                        String aH = s.Substring(5, 2);
                        String aM = s.Substring(7, 2);
                        var da = new TimeSpan(Int32.Parse(daH), Int32.Parse(daM), 0);
                        var a = new TimeSpan(Int32.Parse(aH), Int32.Parse(aM), 0);
                        return new DateTimeRange(da, a);
                    });
                // The whole list is stored for the day. For example, bands 0800-1200 and 1400-1800
                // both stay under the same key.
                dic.Add(index, bands);
            }
            return dic;
        }

        public void SetOpeningBandsSimple(Dictionary<int, DateTimeRange> dic)
        {
            var list = new List<String>();
            foreach (var k in dic.Keys)
            {
                // Only the time-of-day parts are written, and the date is dropped. The zero-padded
                // two-digit fields match the fixed offsets the reader expects.
                var st = UtilSimpleSerializer.ValuesToSequence2(
                    new List<DateTimeRange>() { dic[k] },
                    (DateTimeRange v) => String.Format("{0:00}{1:00}-{2:00}{3:00}", v.Start.TimeOfDay.Hours,
                        v.Start.TimeOfDay.Minutes,
                        v.End.TimeOfDay.Hours,
                        v.End.TimeOfDay.Minutes));
                // The key comes before "|" to match the reader, which takes the first character as
                // the day and skips the separator.
                st = k + "|" + st;
                list.Add(st);
            }
            // Lines are joined with CRLF, the separator the getters split on.
            this.OpeningBands = String.Join("\r\n", list);
        }

        [Obsolete("Passare all'utilizzo di SetOpeningBandsSimple")]
        public void SetOpeningBands(Dictionary<int, List<DateTimeRange>> dic)
        {
            var list = new List<String>();
            foreach (var k in dic.Keys)
            {
                // Every band in the day's list is serialized into one sequence on that day's line.
                var st = UtilSimpleSerializer.ValuesToSequence2(dic[k],
                    (DateTimeRange v) => String.Format("{0:00}{1:00}-{2:00}{3:00}", v.Start.TimeOfDay.Hours,
                        v.Start.TimeOfDay.Minutes,
                        v.End.TimeOfDay.Hours,
                        v.End.TimeOfDay.Minutes));
                st = k + "|" + st;
                list.Add(st);
            }
            this.OpeningBands = String.Join("\r\n", list);
        }
    }
}
