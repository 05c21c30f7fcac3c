/*
 * Links a health check to a sanitary attribute, adding a description and remarks for that
 * observation.
 */
using System;
using System.ComponentModel;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// An observation registered on the occasion of an employee health examination.
    /// </summary>
    public class EmployeeHealthCheckAttribute2: BaseEntity
    {
        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdEmployeeHealthCheck { get; set; }
        public virtual EmployeeHealthCheck2 HealthCheck { get; set; }

        public long IdSanitaryAttribute { get; set; }
        public virtual SanitaryAttribute2 Attribute { get; set; }

        public string Description { get; set; } = string.Empty;

        public string Remarks { get; set; }

        public override string GetEntityDescription()
        {
            // Falls back to an empty string when the Attribute navigation is not loaded or its
            // Name is null.
            return this.Attribute?.Name ?? string.Empty;
        }

    } /* EmployeeHealthCheckAttribute */

} /* Gallerio.Zenrinia.DomainModel.HR */
