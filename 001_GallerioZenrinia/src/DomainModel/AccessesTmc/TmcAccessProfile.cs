/*
 * Groups access authorization groups into a named profile through its Items list. Name starts
 * empty; Items is null until assigned.
 */
using System;
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.AccessesTmc
{
    /// <summary>
    /// Groups the access authorization groups assigned to a profile.
    /// </summary>
    public class TmcAccessProfile : BaseEntity
    {
        public string Name { get; set; } = String.Empty;
        public long IdCompany { get; set; }
        public virtual Company2 Company { get; set; }

        /// <summary>
        /// Each item indicates a TmcAccessAuthGroup assigned to the TmcAccessProfile
        /// </summary>
        public List<TmcAccessProfileItem> Items { get; set; }

        /// <summary>
        /// The profile name is used both as the entity description and as the ToString text.
        /// </summary>
        public override string GetEntityDescription()
        {
            return Name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
