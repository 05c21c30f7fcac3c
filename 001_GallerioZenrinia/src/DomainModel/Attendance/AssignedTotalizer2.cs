/*
 * Holds one employee's instance of a totalizer definition: its initial, accrued, computed and
 * overflow values, and its validity window and periodicity. ComputeExpiryDate turns BeginDate,
 * Periodicity and PeriodsNumber into the window's end. ComputeProportionedInitialValue uses that
 * end to shrink InitialValue when the employee is present for only part of the window.
 * GetContainingPeriod walks calendar-aligned sub-periods from BeginDate up to that same end.
 * IsInClosedPeriod compares the stored ExpiryDate against a closing date.
 */
using System;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class AssignedTotalizer2 : BaseEntity
    {
        public AssignedTotalizer2()
        {
            // Defaults give a one-year totalizer that runs to the natural period end with no
            // expiry mode; zero dates mean "not set" for UtilDateTime.IsZeroDate checks.
            ToNaturalPeriodEnd = true;
            PeriodsNumber = 1;
            ComputedDate = UtilDateTime.ZeroDateTime;
            BeginDate = UtilDateTime.ZeroDateTime;
            ExpiryDate = UtilDateTime.ZeroDateTime;
            ExpiryMode = TotalizerExpiryMode2.None;
            Periodicity = TotalizerPeriodicityType2.Yearly;
            ForcedStartComputingDate = UtilDateTime.ZeroDateTime;
            ExternalReference = string.Empty;
        }

        public long IdTotalizerDefinition { get; set; }
        public virtual TotalizerDefinition2 TotalizerDefinition { get; set; }
        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }
        public decimal InitialValue { get; set; }
        public decimal InitialProportionedValue { get; set; }
        public decimal AccruedValue { get; set; }
        public decimal ReportedValue { get; set; }
        public decimal ComputedValue { get; set; }
        public decimal OverflowValue { get; set; }
        public DateTime ComputedDate { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime ForcedStartComputingDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        public TotalizerPeriodicityType2 Periodicity { get; set; }
        public int PeriodsNumber { get; set; }
        public bool ToNaturalPeriodEnd { get; set; }
        public decimal MaximumValue { get; set; }
        public decimal MinimumRemainingValue { get; set; }
        public long? IdOverflowTotalizerDefinition { get; set; }
        public TotalizerExpiryMode2 ExpiryMode { get; set; }
        /// <summary>
        /// Refers to another AssignedTotalizer2 row, so totalizers of the same type can be chained.
        /// </summary>
        public long IdCarryOverTotalizer { get; set; }
        public virtual AssignedTotalizer2 CarryOverTotalizer { get; set; }
        public decimal ForcedComputedValue { get; set; }
        public string ExternalReference { get; set; }
        public bool ProportionsAutomatically { get; set; }

        /// <summary>
        /// Derived from BeginDate, Periodicity and PeriodsNumber through ComputeExpiryDate; it can
        /// differ from the stored ExpiryDate property.
        /// </summary>
        public DateTime GetComputedExpiryDate()
        {
            return ComputeExpiryDate(this);
        }

        /// <summary>
        /// Calcula el valor inicial proporcionado a un empleado
        /// </summary>
        /// <param name="employee"></param>
        /// <param name="assignedTotalizer"></param>
        /// <param name="totalizerDefinition"></param>
        /// <returns></returns>
        public static decimal ComputeProportionedInitialValue(Employee2 employee, AssignedTotalizer2 assignedTotalizer, TotalizerDefinition2 totalizerDefinition)
        {
            // When automatic proportioning is off, InitialValue is returned as it is, with no
            // part-time or date adjustment.
            decimal proportionedValue = assignedTotalizer.InitialValue;
            if (!assignedTotalizer.ProportionsAutomatically)
                return proportionedValue;

            // The part-time reduction is applied before any date proportioning, so the monthly or
            // daily split scales the already reduced value.
            proportionedValue = employee.ApplyPartTimePercent(proportionedValue);

            DateTime definitionBegin = assignedTotalizer.BeginDate;
            DateTime definitionEnd = assignedTotalizer.GetComputedExpiryDate();

            // The employee window starts as the totalizer window and is narrowed only by a later
            // hiring date or an earlier, non-zero dismissal date.
            DateTime employeePreestablished = definitionBegin;
            DateTime employeePresenceEnd = definitionEnd;

            if (employee.HiringDate > employeePreestablished)
            {
                employeePreestablished = employee.HiringDate;
            }

            if (!UtilDateTime.IsZeroDate(employee.DismissalDate) && employee.DismissalDate < employeePresenceEnd)
            {
                employeePresenceEnd = employee.DismissalDate;
            }

            // Proportioning runs only if the employee window differs from the totalizer window; an
            // employee present for the whole window keeps the part-time value unchanged.
            if (definitionBegin != employeePreestablished || definitionEnd != employeePresenceEnd)
            {
                // Any proportion mode other than Monthly or Daily leaves the part-time value
                // untouched.
                switch (totalizerDefinition.ProportionMode)
                {
                    case TotalizerProportionMode.Monthly:
                        proportionedValue = ProportionByMonths(employeePreestablished, employeePresenceEnd, definitionBegin, definitionEnd, proportionedValue);
                        break;
                    case TotalizerProportionMode.Daily:
                        proportionedValue = ProportionByDays(employeePreestablished, employeePresenceEnd, definitionBegin, definitionEnd, proportionedValue);
                        break;
                }
            }

            return proportionedValue;
        }

        /// <summary>
        /// Returns true only when a closing date is given, ExpiryDate is set, and that expiry is on
        /// or before the closing date; it uses the stored ExpiryDate, not the computed one.
        /// </summary>
        public bool IsInClosedPeriod(DateTime? closingDate)
        {
            if (!closingDate.HasValue)
                return false;

            DateTime lastClosingDate = closingDate.Value;

            if (!UtilDateTime.IsZeroDate(ExpiryDate) && ExpiryDate <= lastClosingDate)
                return true;

            return false;
        }

        /// <summary>
        /// Calcula la inicalización proporcionada por meses
        /// </summary>
        /// <param name="beginEmployeePresence"></param>
        /// <param name="endEmployeePresence"></param>
        /// <param name="beginTotalizerValidity"></param>
        /// <param name="endTotalizerValidity"></param>
        /// <param name="valueToProportion"></param>
        /// <returns></returns>
        private static decimal ProportionByMonths(DateTime beginEmployeePresence,
            DateTime endEmployeePresence,
            DateTime beginTotalizerValidity,
            DateTime endTotalizerValidity,
            decimal valueToProportion)
        {
            // Both counts come from the same helper with the same flag, so the result is value /
            // totalMonths × monthsInPeriod; for example, 24 spread over 12 months with 3 months
            // present gives 6.
            int totalMonths = UtilDateTime.CountMonthsInRange(beginTotalizerValidity, endTotalizerValidity, true);
            int monthsInPeriod = UtilDateTime.CountMonthsInRange(beginEmployeePresence, endEmployeePresence, true);

            // A total of zero months makes the decimal division throw DivideByZeroException.
            return (valueToProportion / totalMonths) * monthsInPeriod;
        }

        /// <summary>
        /// Calcula la inialización proporcionada por días naturales
        /// </summary>
        /// <param name="beginEmployeePresence"></param>
        /// <param name="endEmployeePresence"></param>
        /// <param name="beginTotalizerValidity"></param>
        /// <param name="endTotalizerValidity"></param>
        /// <param name="valueToProportion"></param>
        /// <returns></returns>
        private static decimal ProportionByDays(DateTime beginEmployeePresence,
            DateTime endEmployeePresence,
            DateTime beginTotalizerValidity,
            DateTime endTotalizerValidity,
            decimal valueToProportion)
        {
            // Example: 365 over a validity of 365 days with 30 days present gives 365 / 365 × 30 =
            // 30. A zero day count throws DivideByZeroException.
            int totalDays = UtilDateTime.CountDaysInRange(beginTotalizerValidity, endTotalizerValidity);
            int daysInPeriod = UtilDateTime.CountDaysInRange(beginEmployeePresence, endEmployeePresence);

            return (valueToProportion / totalDays) * daysInPeriod;
        }

        /// <summary>
        /// Calcula la fecha de caducidad de cómputo
        /// </summary>
        /// <param name="assignedTotalizer"></param>
        /// <returns></returns>
        public static DateTime ComputeExpiryDate(AssignedTotalizer2 assignedTotalizer)
        {
            // An unrecognised periodicity returns BeginDate itself as the expiry.
            DateTime expiryDate = assignedTotalizer.BeginDate;

            switch (assignedTotalizer.Periodicity)
            {
                // InDays and Weekly add whole days with no one-day subtraction, while Monthly and
                // Yearly subtract one day so the result is the last day inside the span.
                case TotalizerPeriodicityType2.InDays:
                    expiryDate = expiryDate.AddDays(assignedTotalizer.PeriodsNumber);
                    break;
                case TotalizerPeriodicityType2.Monthly:
                    expiryDate = expiryDate.AddMonths(assignedTotalizer.PeriodsNumber).AddDays(-1);
                    break;
                case TotalizerPeriodicityType2.TimeInterval:
                    expiryDate = assignedTotalizer.ExpiryDate;
                    break;
                case TotalizerPeriodicityType2.Weekly:
                    expiryDate = expiryDate.AddDays(7 * assignedTotalizer.PeriodsNumber);
                    break;
                case TotalizerPeriodicityType2.Yearly:
                    // Example: with BeginDate on the first day of a year and PeriodsNumber 1, this
                    // yields the last day of that same year.
                    expiryDate = expiryDate.AddYears(assignedTotalizer.PeriodsNumber).AddDays(-1);
                    break;
            }

            return expiryDate;
        }

        /// <summary>
        /// Obtiene el rango de fechas del periodo que contiene la fecha indicada
        /// </summary>
        /// <param name="containedDate"></param>
        /// <returns></returns>
        public DateTimeRange GetContainingPeriod(DateTime containedDate, TotalizerDefinition2 totalizerDefinition)
        {
            // This empty DateTimeRange is what comes back if no period contains the date,
            // including dates before BeginDate.
            var range = new DateTimeRange();

            DateTime beginDate = this.BeginDate;
            var expiryDate = GetComputedExpiryDate();

            // Recorrer próximos periodos hasta que encontremos el que contiene la consulta o bien no haya más posibilidades
            do
            {
                DateTime periodExpiryDate = UtilDateTime.ZeroDateTime;

                // Each period is calendar-aligned, so the first may be partial. InDays periods
                // last a single day, Monthly ends at the month's end, Weekly at the week's end,
                // Yearly on the last day of December, and TimeInterval at the stored ExpiryDate.
                switch (this.Periodicity)
                {
                    case TotalizerPeriodicityType2.InDays:
                        periodExpiryDate = beginDate;
                        break;
                    case TotalizerPeriodicityType2.Monthly:
                        periodExpiryDate = UtilDateTime.GetEndOfMonth(beginDate);
                        break;
                    case TotalizerPeriodicityType2.TimeInterval:
                        periodExpiryDate = this.ExpiryDate;
                        break;
                    case TotalizerPeriodicityType2.Weekly:
                        periodExpiryDate = UtilDateTime.GetEndOfWeek(beginDate);
                        break;
                    case TotalizerPeriodicityType2.Yearly:
                        periodExpiryDate = new DateTime(beginDate.Year, 12, 31);
                        break;
                }

                // Example: Monthly with BeginDate on the 15th, and a query on the 3rd of the next
                // month. The first period, from the 15th to the month's end, fails, and the next
                // period, the whole following month, is returned.
                if (containedDate >= beginDate && containedDate <= periodExpiryDate)
                {
                    return new DateTimeRange(beginDate, periodExpiryDate);
                }

                // Se añade 1 día a la fecha de expiración calculada para obtener el inicio del siguiente periodo y ya no estará contenido en el que acabamos de revisar
                beginDate = periodExpiryDate.AddDays(1);
            }
            while (beginDate <= expiryDate);

            // The loop stops once the next period's start passes the computed expiry; the last
            // period returned is not clipped to that expiry.
            return range;
        }
    }
}
