using Gallerio.Zenrinia.Data.Attendance.Totalizers;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Xunit;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Components.Attendance;

namespace Zenrinia.Tests.Domain
{
    // The back end's answer to a saved absence request or proof: the request dialog keeps itself open and shows
    // the violation message when the evaluation has a limit violation.
    public class TotalizerLimitsTests
    {
        [Fact]
        public void A_minimum_limit_exceeded_with_nothing_remaining_is_a_violation_with_its_message()
        {
            var result = new TotalizerLimitsEvaluationResult(3, 1) { LimitExceededMinutes = 30, RemainingMinutes = 0 };

            Assert.True(result.HasLimitsViolations);
            Assert.Contains(UtilFormat.MinutesToTime(30),
                AttendanceMessagesBuilder.BuildTotalizerLimitViolationMessage(new TotalizerDefinition2 { Description = "Holidays" }, result));
        }
    }
}
