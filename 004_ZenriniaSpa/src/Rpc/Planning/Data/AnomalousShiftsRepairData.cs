/*
 * Holds the data a client needs to repair anomalous planned shifts. Every array and dictionary
 * starts empty, so an instance built without setting them has no null collections.
 */
using  Zenrinia.Commons.Util;
using PlannedShift2 = Gallerio.Zenrinia.DomainModel.Planning.PlannedShift2;

namespace Zenrinia.Spa.Rpc.Planning.Data
{
    public class AnomalousShiftsRepairData
    {
        public DateTimeRange[] Weeks { get; set; } = Array.Empty<DateTimeRange>();
        public PlannedShift2[] Anomalies { get; set; } = Array.Empty<PlannedShift2>();
        public long[] IdSortedEmployees { get; set; } = Array.Empty<long>();
        /// <summary>
        /// GetAnomalousShiftsRepairDataAsync fills this from the service reply, with each value
        /// list unwrapped into a plain long array.
        /// </summary>
        public Dictionary<long, long[]> IdEmployeesForAnomaly { get; set; } = new Dictionary<long, long[]>();
        public Dictionary<long, int[]> PlannedWeekHoursAsMinutes { get; set; } = new Dictionary<long, int[]>();
        public Dictionary<long, int> PlanningUnitsWithDistanceMeters { get; set; } = new Dictionary<long, int>();
    }
}
