/*
 * Represents an employee request, such as an absence proof, availability, cancellation, clocking,
 * free request or overtime. It carries a DateTime1–DateTime2 span, a minute count, a state, an
 * approval state with three kinds of approver, an optional causal and job, and a link to any
 * request it cancels. IsEditableFromUser decides whether the requester may still change it.
 * GetDateTimeDescription selects a private formatter by RequestType; each formatter builds display
 * text from the two dates, the times formatted by UtilFormat, and Minutes.
 */
using System;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Attendance
{
	public class EmployeeRequest2 : BaseEntity
	{
		/// <summary>
		/// A new request starts as Approved and AutomaticallyApproved, with direction In and both
		/// dates at UtilDateTime.ZeroDateTime.
		/// </summary>
		public EmployeeRequest2()
		{
			Notes = string.Empty;
			ClockingDirection = ClockingDirectionType2.In;
			State = EmployeeRequestState2.Approved;
			ApprovalState = EmployeeRequestApprovalState2.AutomaticallyApproved;
			DateTime1 = UtilDateTime.ZeroDateTime;
			DateTime2 = UtilDateTime.ZeroDateTime;
			ExternalReference = string.Empty;
			DateCreated = UtilDateTime.Now;
			ApprovalComment = string.Empty;
		}

		public long IdEmployee { get; set; }

		public virtual Employee2 Employee { get; set; }

		public long IdVoice { get; set; }

		public virtual BaseVoice2 Voice { get; set; }

		public ClockingDirectionType2 ClockingDirection { get; set; }

		public DateTime DateTime1 { get; set; }

		public DateTime DateTime2 { get; set; }

		public string Notes { get; set; }

		public EmployeeRequestType2 RequestType { get; set; }

		public int Minutes { get; set; }

		public EmployeeRequestState2 State { get; set; }

		public EmployeeRequestApprovalState2 ApprovalState { get; set; }

		public long IdResponsibleApprover { get; set; }

		public virtual Employee2 ResponsibleApprover { get; set; }

		public long IdSupervisorApprover { get; set; }

		public virtual Employee2 SupervisorApprover { get; set; }

		public long IdUserApprover { get; set; }

		public virtual User2 UserApprover { get; set; }

		public long IdClockingCausal { get; set; }

		public virtual ClockingCausal2 ClockingCausal { get; set; }

		public string ParentalLeaveRef { get; set; } = string.Empty;

		public long? IdJob { get; set; }

		public virtual Job2 Job { get; set; }

		public bool ForDeletion { get; set; }

		public string ExternalReference { get; set; }

		public DateTime DateCreated { get; set; }

		public string ApprovalComment { get; set; }

		public bool OverwritePreceding { get; set; }

		public bool IsCancelled { get; set; }

		public long? IdEmployeeRequestToCancel { get; set; }

		public virtual EmployeeRequest2 EmployeeRequestToCancel { get; set; }

		public DateTime? ApprovalDate { get; set; }

		public int RequestSubtype { get; set; }

		/// <summary>
		/// The cast has no range check, so any stored int converts to the enum even when it matches
		/// no named value.
		/// </summary>
		public FreeRequestSubtype GetFreeRequestSubtype()
		{
			return (FreeRequestSubtype)this.RequestSubtype;
		}

		public DateTimeRange GetDateTimeRange()
		{
			return new DateTimeRange(this.DateTime1, this.DateTime2);
		}

		/// <summary>
		/// A request is editable only while it is WaitingApproval, no supervisor, responsible or
		/// user approver id is set, and it is not cancelled. Any one of these conditions failing
		/// returns false.
		/// </summary>
		public bool IsEditableFromUser()
		{
			if (this.State != EmployeeRequestState2.WaitingApproval)
			{
				return false;
			}

			if (this.IdSupervisorApprover > 0)
			{
				return false;
			}

			if (this.IdResponsibleApprover > 0)
			{
				return false;
			}

			if (this.IdUserApprover > 0)
			{
				return false;
			}

			if (this.IsCancelled)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Cancellation requests and any unlisted type produce an empty string.
		/// </summary>
		public string GetDateTimeDescription()
		{
			switch (RequestType)
			{
				case EmployeeRequestType2.AbsenceProof:
					return GetAbsenceRequestDateTimeDescription();
				case EmployeeRequestType2.Availability:
					return GetAvailabilityRequestDateTimeDescription();
				case EmployeeRequestType2.Cancellation:
					return "";
				case EmployeeRequestType2.Clocking:
					return GetClockingRequestDateTimeDescription();
				case EmployeeRequestType2.FreeRequest:
					return GetFreeRequestDateTimeDescription();
				case EmployeeRequestType2.Overtime:
					return GetOvertimeRequestDateTimeDescription();
				default:
					return "";
			}
		}

		/// <summary>
		/// The end date is added as "begin-end" only when DateTime2 is set and falls on a different
		/// day. The time part is shown when the begin and end time strings differ; an unset
		/// DateTime2 leaves endTime empty, so only "begin - " appears. The "(ore …)" suffix is
		/// appended only when Minutes is positive.
		/// </summary>
		private string GetAbsenceRequestDateTimeDescription()
		{
			var beginDateTime = DateTime1.ToShortDateString();
			string endDateTime = string.Empty;
			var beginTime = UtilFormat.TimeFull(DateTime1.TimeOfDay);
			string endTime = string.Empty;
			if (!UtilDateTime.IsEmptyDate(DateTime2))
			{
				endDateTime = DateTime2.ToShortDateString();
				endTime = UtilFormat.TimeFull(DateTime2.TimeOfDay);
			}

			if (!string.IsNullOrWhiteSpace(endDateTime) && endDateTime != beginDateTime)
			{
				beginDateTime += "-" + endDateTime;
			}

			string time = string.Empty;
			if (beginTime != endTime)
			{
				time = beginTime + " - " + endTime;
			}

			string hours = string.Empty;
			if (Minutes > 0)
			{
				hours = UtilFormat.MinutesToTimeFull(Minutes);
			}

			string result = beginDateTime + " " + time;
			if (!string.IsNullOrWhiteSpace(hours))
			{
				result = result + " (ore " + hours + ")";
			}

			return result;
		}

		/// <summary>
		/// Traced cases: on the same day at the same time only the date is shown. On the same day
		/// with different times the result is "date begin - end". On different days it is "begin
		/// date [begin time] - end date end time". An unset DateTime2 counts as a different day
		/// with empty end text.
		/// </summary>
		private string GetAvailabilityRequestDateTimeDescription()
		{
			var beginDateTime = DateTime1.ToShortDateString();
			string endDateTime = string.Empty;
			var beginTime = UtilFormat.TimeFull(DateTime1.TimeOfDay);
			string endTime = string.Empty;
			if (!UtilDateTime.IsEmptyDate(DateTime2))
			{
				endDateTime = DateTime2.ToShortDateString();
				endTime = UtilFormat.TimeFull(DateTime2.TimeOfDay);
			}

			string result = beginDateTime;
			if (beginTime != endTime)
			{
				result = result + " " + beginTime;
			}

			if (endTime != beginTime || endDateTime != beginDateTime)
			{
				result += " - ";
			}

			if (endDateTime != beginDateTime)
			{
				result = result + endDateTime + " " + endTime;
			}
			else if (endTime != beginTime)
			{
				result += endTime;
			}

			return result;
		}

		/// <summary>
		/// Only DateTime1 is shown, as date with time.
		/// </summary>
		private string GetClockingRequestDateTimeDescription()
		{
			return UtilFormat.DateWithTime(DateTime1);
		}

		/// <summary>
		/// The date part is built the same way as for absences. The time part becomes "begin - end"
		/// when the two differ and is left out only when the resulting text is exactly "00:00", so
		/// a request whose times format to "00:00" shows dates alone.
		/// </summary>
		private string GetFreeRequestDateTimeDescription()
		{
			var beginDateTime = DateTime1.ToShortDateString();
			string endDateTime = string.Empty;
			if (!UtilDateTime.IsEmptyDate(DateTime2))
			{
				endDateTime = DateTime2.ToShortDateString();
			}

			if (!string.IsNullOrWhiteSpace(endDateTime) && endDateTime != beginDateTime)
			{
				beginDateTime += "-" + endDateTime;
			}

			var beginTime = UtilFormat.TimeFull(DateTime1.TimeOfDay);
			string endTime = string.Empty;
			if (!UtilDateTime.IsEmptyDate(DateTime2))
			{
				endTime = UtilFormat.TimeFull(DateTime2.TimeOfDay);
			}

			if (endTime != beginTime)
			{
				beginTime = beginTime + " - " + endTime;
			}

			string result = beginDateTime;
			if (beginTime != "00:00")
			{
				result = result + " " + beginTime;
			}

			return result;
		}

		/// <summary>
		/// Always appends the lower-cased localized hours word and the formatted Minutes, even when
		/// Minutes is 0.
		/// </summary>
		private string GetOvertimeRequestDateTimeDescription()
		{
			var beginDateTime = DateTime1.ToShortDateString();
			string endDateTime = string.Empty;
			if (!UtilDateTime.IsEmptyDate(DateTime2))
			{
				endDateTime = DateTime2.ToShortDateString();
			}

			string hours = UtilFormat.MinutesToTimeFull(Minutes);
			if (!string.IsNullOrWhiteSpace(endDateTime) && endDateTime != beginDateTime)
			{
				beginDateTime += "-" + endDateTime;
			}

			return beginDateTime + " " + ApplicationStrings.Commons_Hours.ToLower() + " " + hours;
		}
	}
}
