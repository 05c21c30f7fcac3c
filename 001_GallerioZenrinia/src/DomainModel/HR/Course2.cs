using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// An employee course.
    /// </summary>
    public class Course2: BaseEntity
    {

        public string Code { get; set; } = string.Empty;

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdCompaniesGroup { get; set; }
        public virtual CompaniesGroup2 CompaniesGroup { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// If the course is for employee safety.
        /// </summary>
        public bool ForSecurity { get; set; }

        /// <summary>
        /// Durata del corso in anni
        /// </summary>
        public int ValidityYears { get; set; }

        /// <summary>
        /// Durata del corso in mesi, da aggiungere a ValidityYears.
        /// </summary>
        [Obsolete( "Mai utilizzato, sarà rimosso." )]
        public int ValidityMonths { get; set; }

        /// <summary>
        /// Durata del corso in giorni, da aggiungere a ValidityYears e ValidityMonths.
        /// </summary>
        [Obsolete( "Mai utilizzato, sarà rimosso." )]
        public int ValidityDays { get; set; }

        public int Minutes { get; set; }

        public string Remarks { get; set; }

        /// <summary>
        /// Days by which to anticipate the deadline and look for due dates
        /// </summary>
        public int CustomExpiryImminentDays { get; set; }

        public CourseRenewalMode RenewalMode { get; set; }

        public int RenewalTrainingMinutes { get; set; }

        /// <summary>
        /// RenewalYears and RenewalTrainingMinutes sit beside RenewalMode. This file does not show
        /// how they are applied.
        /// </summary>
        public int RenewalYears { get; set; }

        /// <summary>
        /// Serialized identifier list of the courses that can be used to renew a course expiry date.
        /// </summary>
        public string RenewalTrainingCoursesIds { get; set; } = string.Empty;

        /// <summary>
        /// The ids are parsed with long.Parse, so a malformed entry in the stored sequence makes
        /// this throw.
        /// </summary>
        public List<long> GetRenewalTrainingCoursesIds()
        {
            return UtilSimpleSerializer.ValuesFromSequence2<long>(this.RenewalTrainingCoursesIds,
                long.Parse, false);
        } /* GetRenewalTrainingCoursesIds */

        /// <summary>
        /// The list is stored as a serialized string rather than as a relation. Replacing it
        /// overwrites the whole previous list.
        /// </summary>
        public void SetRenewalTrainingCoursesIds(ICollection<long> idCourses)
        {
            this.RenewalTrainingCoursesIds = UtilSimpleSerializer.ValuesToSequence2(idCourses, null);
        } /* SetRenewalTrainingCoursesIds */

        public override string GetEntityDescription()
        {
            return this.Name;
        }

    } /* Course */

} /* Gallerio.Zenrinia.DomainModel.HR */
