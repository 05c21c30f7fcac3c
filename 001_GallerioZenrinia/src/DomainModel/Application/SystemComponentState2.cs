/*
 * Reports the state of a named component on a machine: its current operation and detail, when it
 * was last updated, and when an anomaly was notified. Strings start empty and LastUpdate is
 * stamped at construction.
 */
using Gallerio.Zenrinia.Model;
using System;
using System.Runtime.Serialization;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    [DataContract]
    public class SystemComponentState2 : BaseEntity
    {
        #region Constructors and parameters

        //Para EF
        public SystemComponentState2()
        {
        }
        #endregion Constructors and parameters

        #region Properties

        public string MachineName { get; set; } = string.Empty;
        public string ComponentName { get; set; } = string.Empty;

        private string _currentOperation = string.Empty;
        public string CurrentOperation
        {
            get => _currentOperation;
            // Values over 100 characters are cut to their first 97 plus "...", so a 150-character
            // operation is stored as exactly 100.
            set
            {
                if (value.Length > 100)
                {
                    value = string.Concat(value.AsSpan(0, 97), "...");
                }
                _currentOperation = value;
            }
        }
        public string CurrentOperationDetail { get; set; } = string.Empty;
        public DateTime LastUpdate { get; set; } = UtilDateTime.Now;
        public DateTime? AnomalyNotified { get; set; }

        #endregion
    }
}
