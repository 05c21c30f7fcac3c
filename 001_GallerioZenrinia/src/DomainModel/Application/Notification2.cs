/*
 * Tracks a notification to a target mail address for a domain, with its type, state, body, error
 * messages, input parameters and sending progress. DateCreated is stamped at construction. The
 * text fields start empty except TargetMail, which starts null. DateSent starts null and
 * SendAttempts starts at zero.
 */
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class Notification2 : BaseEntity
    {
        #region Constructors and parameters

        public Notification2()
        {
            DateCreated = UtilDateTime.Now;
            SystemErrorMessage = string.Empty;
            UserErrorMessage = string.Empty;
            InputParams = string.Empty;
        }

        #endregion Constructors and parameters
       
        #region Properties

        public long IdDomain { get; set; }
        public Domain2 Domain { get; set; }

        public string TargetMail { get; set; }

        public NotificationType2 NotificationType { get; set; }
        public NotificationState2 State { get; set; }

        public string Body { get; set; } = string.Empty;
        public string SystemErrorMessage { get; set; }
        public string UserErrorMessage { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime? DateSent { get; set; }
        public int SendAttempts { get; set; }

        public string InputParams { get; set; }

        #endregion
    }
}
