using System;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
    /// <summary>
    /// Una sessione di partecipazione di un dipendente a un corso.
    /// </summary>
    public class EmployeeCourseSession2: BaseEntity
    {

        // FIELDS

        public long IdDomain { get; set; }
        public virtual Domain2 Domain { get; set; }

        public long IdEmployeeCourse { get; set; }
        public virtual EmployeeCourse2 EmployeeCourse { get; set; }

        /// <summary>
        /// Durata in minuti della sessione di formazione.
        /// </summary>
        public int Minutes { get; set; }

        /// <summary>
        /// Data di svolgimento della sessione.
        /// Si assume che l'orario non sia tenuto in considerazione, e che si svolga "in giornata".
        /// </summary>
        public DateTime SessionDate { get; set; }

        public string Remarks { get; set; }


        // PUBLIC METHODS

        public override string GetEntityDescription()
        {
            return $"idEmployeeCourse: {this.IdEmployeeCourse}; minutes: {this.Minutes}";
        }


    } /* EmployeeCourseSession */
} /* Gallerio.Zenrinia.DomainModel.HR */
