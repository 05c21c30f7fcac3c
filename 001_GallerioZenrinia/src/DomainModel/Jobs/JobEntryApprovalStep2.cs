/*
 * One approval step recorded against a job entry, noting the approval state, the acting role, the
 * approving user and when it was recorded; a static helper ranks approval actors.
 */
using System;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Jobs
{
    public class JobEntryApprovalStep2: BaseEntity
    {

        /// <summary>
        /// RecordDateTime defaults to the moment of creation from UtilDateTime.Now.
        /// </summary>
        public JobEntryApprovalStep2() {
            this.RecordDateTime = UtilDateTime.Now;
        }

        public long IdJobEntry { get; set; }
        public virtual JobEntry2 JobEntry { get; set; }

        public JobApprovalState2 ApprovalState { get; set; }

        public JobApprovalActor ApprovalActor { get; set; }

        public long IdUserApprover { get; set; }

        public DateTime RecordDateTime { get; set; }

        /// <summary>
        /// Among the three named actors the ranking is ProjectResponsible below EmployeeResponsible
        /// below Office: for example (ProjectResponsible, Office) gives true, (Office,
        /// EmployeeResponsible) gives false, and any other actor2 gives false.
        /// </summary>
        public static bool ActorHasLesserPriorityThen( JobApprovalActor actor1, JobApprovalActor actor2 )
        {
            if ( actor2 == JobApprovalActor.ProjectResponsible )
                return false;
            
            switch( actor2 )
            {
                case JobApprovalActor.ProjectResponsible:
                    return false;
                case JobApprovalActor.Office:
                    return ( actor1 == JobApprovalActor.Office ? false : true );
                case JobApprovalActor.EmployeeResponsible:
                    return ( actor1 == JobApprovalActor.ProjectResponsible ? true : false );
                default:
                    return false;
            }
        }
         

    }
    
} 
