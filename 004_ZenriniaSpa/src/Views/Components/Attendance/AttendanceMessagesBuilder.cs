/*
 * Builds the user-facing text that explains how a totalizer's limits would be broken. It combines
 * the totalizer's description with the minute figures from a limit evaluation result.
 */
using System;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.Data.Attendance.Totalizers;
using Zenrinia.Spa.Services.Application;

namespace Zenrinia.Spa.Views.Components.Attendance
{
    public static class AttendanceMessagesBuilder
    {
        public static string BuildTotalizerLimitViolationMessage(TotalizerDefinition2 totalizerDefinition, TotalizerLimitsEvaluationResult result)
        {
            string message = string.Empty;
            // Exceeding the minimum limit takes precedence over exceeding the maximum. When neither
            // applies, an empty string is returned.
            if (result.LimitExceededMinutes > 0)
            {
                message = string.Format(AppStrings.Totalizers_InsufficientAvailabilityForTotalizer, totalizerDefinition.Description);
                message += " ";
                // Math.Max clamps the remaining availability at zero, so a RemainingMinutes of -30
                // is shown as zero time rather than as a negative duration.
                message += string.Format(AppStrings.Commons_AvailabilityTime, UtilFormat.MinutesToTime(Math.Max(0, result.RemainingMinutes)));
                message += " ";
                message += AppStrings.Commons_Overflow + ": " + UtilFormat.MinutesToTime(result.LimitExceededMinutes);
            }
            else if(result.MaximumExceededMinutes > 0)
            {
                message = string.Format(AppStrings.Totalizers_MaximumValueWouldBeReached, totalizerDefinition.Description);
                // Unlike the minimum branch, which joins its parts with spaces, this branch
                // separates them with an HTML line break, so the caller has to render the result
                // as markup for the break to appear.
                message += "<br/>";
                message += AppStrings.Commons_Overflow + ": " + UtilFormat.MinutesToTime(result.MaximumExceededMinutes);
            }

            return message;
        }
    }
}
