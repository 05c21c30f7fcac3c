/*
 * Logs an event with a title, description, level and shown flag, optionally tied to a domain since
 * IdDomain is nullable. DateCreated is not set by the constructor and stays at default(DateTime)
 * until assigned.
 */
using Gallerio.Zenrinia.Model;
using System;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class LogEvent2 : BaseEntity
    {
        #region Constructors and parameters

        public LogEvent2()
        {
            Title = string.Empty;
            Description = string.Empty;
        }

        #endregion Constructors and parameters

        #region Properties

        public long? IdDomain { get; set; }
        public Domain2 Domain { get; set; }

        public string Title { get; set; }
        public string Description { get; set; }
        public LogLevel Level { get; set; }
        public DateTime DateCreated { get; set; }
        public bool IsShown { get; set; }

        #endregion Properties
    }
}
