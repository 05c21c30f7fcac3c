/*
 * Names the kinds of planning rule, each pinned to an explicit integer.
 */
namespace Gallerio.Zenrinia.DomainModel.Planning
{
    /// <summary>
    /// Kind of planning rule.
    /// </summary>
    public enum PlanningRuleType
    {
        /// <summary>
        /// The numbers follow no grouping, so a new kind needs a new number; renumbering would
        /// change which kind an existing integer maps to.
        /// </summary>
        WorkedDays = 0,
        FreeDaysSequencesInPeriod = 1,
        FreeAfterWorkedDays = 2,
        FreeTimeForWorkedDay = 3,
        WeekDayFreeFrequence = 4,
        IncompatibleWorkers = 5,
        FreeBirthday = 6,
        LimitHoursAsByContract = 7,
        AlternateShifts = 8,
        MinimumShiftsDistanceMinutes = 9,
        FreeDayFrequence = 10,
        FreeDaysSequence = 11,
        WeekendFreeFrequence = 12,
        WeekendFreeInPeriod = 13,
        MaxWorkedDaysPerWeek = 14
    }
}
