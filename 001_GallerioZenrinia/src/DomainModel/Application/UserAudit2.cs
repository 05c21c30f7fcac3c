/*
 * Records one user action for auditing: the user id, action type, time, details and client IP. The
 * constructor stamps ActionTime with UtilDateTime.Now at creation and starts Details and IpAddress
 * empty.
 */
using Gallerio.Zenrinia.Model;
using System;
using System.Runtime.Serialization;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Create audit login
    /// </summary>
    [DataContract]
    public class UserAudit2 : BaseEntity
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public UserAudit2()
        {
            this.ActionTime = UtilDateTime.Now;
            this.Details = string.Empty;
            this.IpAddress = string.Empty;
        }


        /// <summary>
        /// ID of user 
        /// </summary>
        public long IdUser { get; set; }

        /// <summary>
        /// Login action
        /// </summary>
        public UserAction2 ActionType { get; set; }

        /// <summary>
        /// Login action datetime
        /// </summary>
        public DateTime ActionTime { get; set; }

        /// <summary>
        /// Login details
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Connection IP
        /// </summary>
        public string IpAddress { get; set; }
    }
}
