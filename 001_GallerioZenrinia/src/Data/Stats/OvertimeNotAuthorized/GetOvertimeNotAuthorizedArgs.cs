/*
 * Carries the filters for the unauthorized-overtime statistics: period, search type, company,
 * employees and seven weekday flags. GetSelectedWeekDays turns the weekday flags into index
 * numbers that a query can use.
 */
using Gallerio.Zenrinia.DomainModel;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.Data.Stats.OvertimeNotAuthorized
{
    public class GetOvertimeNotAuthorizedArgs
    {

        public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();
        public GetOvertimeNotAuthorizedArgs()
        {
            // Sets IdEmployees to an empty array, so the property is not null unless a caller
            // assigns null.
            IdEmployees = Array.Empty<long>();
        }
        public DateTimeRange Period { get; set; }
        public int SearchType { get; set; }

        public long IdCompany { get; set; }

        public bool Monday { get; set; }

        public bool Tuesday { get; set; }

        public bool Wednesday { get; set; }

        public bool Thursday { get; set; }

        public bool Friday { get; set; }

        public bool Saturday { get; set; }

        public bool Sunday { get; set; }

        /// <returns>Lista de los indices de los dias de la semana seleccionados</returns>
        public List<int> GetSelectedWeekDays()
        {
            // Sunday comes first so that each index equals the matching System.DayOfWeek value,
            // Sunday 0 through Saturday 6. For example, Monday and Friday set gives [1, 5], and no
            // flags set gives an empty list.
            var daynaa = new bool[] { Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday };
            var result = new List<int>();

            for (int i = 0; i < daynaa.Length; i++)
            {
                if (daynaa[i])
                {
                    result.Add(i);
                }
            }

            return result;
        }
    }
}
