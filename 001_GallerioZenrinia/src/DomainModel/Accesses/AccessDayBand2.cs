/*
 * Links one day model to one access configuration for the time band from BeginInterval to
 * EndInterval. Both interval ends default to UtilDateTime.ZeroDateTime until assigned.
 */
using System;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Accesses
{
    public class AccessDayBand2 : BaseEntity
    {
        /// <summary>
        /// Day to which the AccessBand is assigned
        /// </summary>
        public long IdAccessDayModel { get; set; }
        public virtual AccessDayModel2 AccessDayModel { get; set; }

        /// <summary>
        /// Access Terminal ID
        /// </summary>
        public long IdAccessConfiguration { get; set; }
        /// <summary>
        /// The configuration this band grants access through; IdAccessConfiguration is its key
        /// value.
        /// </summary>
        public virtual AccessConfiguration2 AccessConfiguration { get; set; }

        /// <summary>
        /// Band start
        /// </summary>
        public DateTime BeginInterval { get; set; } = UtilDateTime.ZeroDateTime;

        /// <summary>
        /// Band end
        /// </summary>
        public DateTime EndInterval { get; set; } = UtilDateTime.ZeroDateTime;
    }
}
