/*
 * Records a keyed event with its creation time; ToString joins Key and Created with a space,
 * formatting the date in the current culture.
 */
using System;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Application
{
    public class SystemEvent : BaseEntity
    {
        #region Constructors and parameters

        public SystemEvent()
        {
            Key = string.Empty;
        }

        #endregion Constructors and parameters

        #region Properties

        public string Key { get; set; }
        public DateTime Created { get; set; }

        public override string ToString()
        {
            return $"{Key} {Created}";
        }

        #endregion Properties
    }
}
