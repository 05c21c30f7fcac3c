/*
 * Holds a notification for system users: optional domain scope, title, body, creation time,
 * optional expiry, type, level, optional Data payload and the recipient list. Title and Body start
 * empty, and Created takes UtilDateTime.Now when the object is built. Recipients has no
 * initializer and is null until assigned or loaded.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{ 
    /// <summary>
    /// A notification to the system users:.
    /// The context (domain...) is Global. 
    /// However if IdDomain is specified, only users of this domain wll be eligible to receive it
    /// Can expire (no more notifications accepted after that date) 
    /// Can have multiple recipients
    /// </summary>
    public class UserNotification : BaseEntity
    {
        /// <summary>
        /// If not null, this notification has been sent to a specific Domain or some users of the Domain.
        /// </summary>
        public long? IdDomain { get; set; }
        
        public string Title { get; set; } = string.Empty;
        public string Body { get; set; } = string.Empty;        
        /// <summary>
        /// Set when the instance is constructed, not when it is stored or delivered.
        /// </summary>
        public DateTime Created { get; set; } = UtilDateTime.Now;
        /// <summary>
        /// Nullable.
        /// </summary>
        public DateTime? Expiry { get; set; }
        public UserNotificationType NotificationType { get; set; }
        public UserNotificationLevel NotificationLevel { get; set; }
        
        /// <summary>
        /// Used when this notification is a DooV. The performed DOOV.
        /// </summary>
        public string? Data { get; set; }
        
        /// <summary>
        /// Recipients of this notification.
        /// (empty = all users of this or Zenrinia org) 
        /// </summary>
        public List<UserNotificationRecipient> Recipients { get; set; }
    }
}
