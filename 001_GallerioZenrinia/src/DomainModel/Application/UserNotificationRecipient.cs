/*
 * Tracks one user's copy of a notification. Shown and Discarded record when it was seen and
 * dismissed, and IsShown and IsDiscarded test them through UtilDateTime.IsEmptyDate.
 */
using System;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// A user that receives a notification
    /// </summary>
    public class UserNotificationRecipient : BaseEntity
    {
        public long IdDomain { get; set; }
        public long IdUser { get; set; }
        public User2? User { get; set; }
        
        public long IdUserNotification { get; set; }
        public UserNotification? UserNotification { get; set; }
        
        /// <summary>
        /// When the user sees/receives the notification
        /// </summary>
        public DateTime? Shown { get; set; }
        
        /// <summary>
        /// When the user discards (marks as read) the notification
        /// </summary>
        public DateTime? Discarded { get; set; }

        public bool IsShown()
        {
            // True unless UtilDateTime.IsEmptyDate reports Shown as empty.
            return !UtilDateTime.IsEmptyDate(Shown);
        }
        
        public bool IsDiscarded()
        {
            // Uses the same test as IsShown, applied to Discarded.
            return !UtilDateTime.IsEmptyDate(Discarded);
        }
    }
}
