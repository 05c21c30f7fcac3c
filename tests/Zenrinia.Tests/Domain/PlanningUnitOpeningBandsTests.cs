/*
 * Sets a band for days 1 to 7 on a new PlanningUnit2, reads the dictionary back and checks its
 * size and day 3's start and end times.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Planning;
using Xunit;
using Zenrinia.Commons.Util;

namespace Zenrinia.Tests.Domain
{
    // The planning unit dialog writes one opening band per week day and reads them back.
    public class PlanningUnitOpeningBandsTests
    {
        [Fact]
        public void Opening_bands_written_for_seven_days_read_back_as_the_same_times()
        {
            var unit = new PlanningUnit2();
            var bands = new Dictionary<int, DateTimeRange>();
            for (int day = 1; day <= 7; day++)
                bands[day] = new DateTimeRange(new TimeSpan(8, 30, 0), new TimeSpan(18, day, 0));

            unit.SetOpeningBandsSimple(bands);
            Dictionary<int, DateTimeRange> read = unit.GetOpeningBandsSimple();

            Assert.Equal(7, read.Count);
            Assert.Equal(new TimeSpan(8, 30, 0), read[3].Start.TimeOfDay);
            Assert.Equal(new TimeSpan(18, 3, 0), read[3].End.TimeOfDay);
        }
    }
}
