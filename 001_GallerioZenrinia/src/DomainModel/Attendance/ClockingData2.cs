/*
 * Holds extra data for a clocking, keyed by IdClocking: computation state text, optional
 * coordinates, an IP address and an optional job link.
 */
using Gallerio.Zenrinia.DomainModel.Jobs;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    public class ClockingData2
    {
        public long IdClocking { get; set; }

        public virtual Clocking2 Clocking { get; set; }

        public string ComputationStateData { get; set; } = string.Empty;

        public double? Latitude { get; set; }

        public double? Longitude { get; set; }

        public string IpAddress { get; set; } = string.Empty;

        public long? IdJob { get; set; }

        public virtual Job2 Job { get; set; }

        /// <summary>
        /// Both coordinates must be present and strictly positive. A null, zero or negative
        /// latitude or longitude returns false.
        /// </summary>
        public bool HasGeolocationData()
        {
            return this.Latitude is > 0 && this.Longitude is > 0;
        }
    }
}
