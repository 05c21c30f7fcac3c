using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.HR
{
	public class DueDate : BaseEntity
	{
		public DueDate()
			: base()
		{
			this.Description = string.Empty;
			// A new due date defaults to today. ExpiryDate stays nullable, so stored rows may
			// still have none.
			this.ExpiryDate = UtilDateTime.Today;
		}

		// FIELDS

		public long IdDomain { get; set; }
		public virtual Domain2 Domain { get; set; }

		public long IdEmployee { get; set; }
		public virtual Employee2 Employee { get; set; }

		public long? IdDueDateType { get; set; }
		public virtual DueDateType DueDateType { get; set; }

		public string Description { get; set; }
		public DateTime? ExpiryDate { get; set; }
		public string Remarks { get; set; }

		/// <summary>
		/// Used along with IdTargetObject to identify a related business entity, such as an employee course or employee health check, 
		/// which may have spawned this due date, to allow back-navigation from here to that entity.
		/// </summary>
		public DueDateTargetObjectType TargetObjectType { get; set; }

		/// <summary>
		/// Used to identify a related business entity, such as an employee course or employee health check, 
		/// which may have spawned this due date, to allow back - navigation from here to that entity.
		/// </summary>
		public long? IdTargetObject { get; set; }

		/// <summary>
		/// Points to the due date that replaced this one. It is null while this due date has not
		/// been renewed.
		/// </summary>
		public long? IdRenewedByDueDate { get; set; }

		/// <summary>
		/// When IsArchived is set, IdUserArchived and ArchivedDateTime are expected to record who
		/// archived the due date and when.
		/// </summary>
		public bool IsArchived { get; set; }
		public long? IdUserArchived { get; set; }
		public DateTime? ArchivedDateTime { get; set; }


		// PUBLIC METHODS
		public override string GetEntityDescription()
		{
			// A null ExpiryDate formats as empty, which leaves the string as " - description".
			// TrimEnd removes the trailing space when the description is empty.
			return string.Format("{0:yyyy-MM-dd} - {1}", this.ExpiryDate, this.Description).TrimEnd();
		}


	} /* DueDate */
} /* Gallerio.Zenrinia.DomainModel.HR */
