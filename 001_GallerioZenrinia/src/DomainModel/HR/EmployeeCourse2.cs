using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// A course received by an employee.
    /// </summary>
    public class EmployeeCourse2 : BaseEntity
    {

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdEmployee { get; set; }
        public virtual Employee2 Employee { get; set; }

        public string Code { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Durata in anni, valore fisso al momento dell'inserimento, che sarà copiato nella riga ma non aggiornato al
        /// variare nel corso di prove correlato.
        /// </summary>
        public int ValidityYears { get; set; }

        public int Minutes { get; set; }

        public DateTime? CompletionDate { get; set; }
        public DateTime? ExpiryDate { get; set; }

        /// <summary>
        /// Specifies whether or not this course employee's expiry has been manually set by the user.
        /// </summary>
        public bool UserDefinedExpiryDate { get; set; }

        public string Remarks { get; set; }

        /// <summary>
        /// If the course is for employee safety.
        /// </summary>
        public bool ForSecurity { get; set; }

        /// <summary>
        /// Days by which to anticipate the expiry date in order to search the imminent due dates
        /// </summary>
        public int CustomExpiryImminentDays { get; set; }

        /// <summary>
        /// Identifica il corso presente in anagrafica dal quale la riga è stata creata.
        /// </summary>
        public long? IdSourceCourse { get; set; }
        public virtual Course2 SourceCourse { get; set; }

        /// <summary>
        /// Tempo di formazione valido al momento dell'ultimo prolungamento della validità, utilizzato per compararlo 
        /// con quello corrente del corso di provenienza, per capire se rieseguire il prolungamento.
        /// </summary>
        public int CurrentRenewalTrainingTimeMinutes { get; set; }

        public ICollection<EmployeeCourseRenewal2> Renewals { get; set; }

        public ICollection<EmployeeCourseSession2> Sessions { get; set; }

        public override string GetEntityDescription()
        {
            return (this.Code + " " + this.Name).Trim();
        } /* GetEntityDescription */

        /// <summary>
        /// Once there are sessions, the latest session date overrides the stored CompletionDate.
        /// For example, sessions on 3 and 10 March give 10 March.
        /// </summary>
        public static DateTime? GetCompletionDate(EmployeeCourse2 employeeCourse, 
            IEnumerable<EmployeeCourseSession2> sessions)
        {
            DateTime? dtCompletion = employeeCourse.CompletionDate;
            if (sessions.Any())
                dtCompletion = sessions.Max( o => o.SessionDate );

            return dtCompletion;
        } /* GetCompletionDate */


        /// <summary>
        /// A user-set expiry is never touched. With useCourseSessions and no sessions, the expiry
        /// is cleared. A missing completion date leaves the expiry unchanged. ValidityYears of 0
        /// clears it, meaning no expiry.
        /// </summary>
        public static void UpdateExpiryDate(EmployeeCourse2 employeeCourse, 
            IEnumerable<EmployeeCourseSession2> employeeCourseSession, bool useCourseSessions)
        {
            if (employeeCourse.UserDefinedExpiryDate)
                return;

            if (useCourseSessions && !employeeCourseSession.Any())
            {
                employeeCourse.ExpiryDate = default;
                return;
            }

            DateTime? dtCompletion = employeeCourse.CompletionDate;
            if (useCourseSessions)
                dtCompletion = employeeCourseSession.Select(o => o.SessionDate).Max();
            if (! dtCompletion.HasValue)
                return;

            if ( employeeCourse.ValidityYears == 0 )
            {
                employeeCourse.ExpiryDate = default;

                return;
            }

            // Completion on 10 Mar 2020 with 3 validity years gives 10 Mar 2023. AddYears turns 29
            // Feb into 28 Feb in non-leap years.
            DateTime dtExpiry = dtCompletion.Value.AddYears( employeeCourse.ValidityYears );

            employeeCourse.ExpiryDate = dtExpiry;
        } /* UpdateExpiryDate */
        
    } /* EmployeeCourse */
    
} /* Gallerio.Zenrinia.DomainModel.HR */
