/*
 * Holds the dialog's editable fields for a clocking request, with the instant split into
 * DateClocking and TimeClocking. The one-argument constructor starts a new request with default
 * values. The two-argument one copies an existing request's fields and keeps the request as
 * SourceRequest, which drives IsCancelled and IsReadOnly.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using ClockingDirectionType = Gallerio.Zenrinia.DomainModel.Attendance.ClockingDirectionType2;
using Company = Gallerio.Zenrinia.DomainModel.Companies.Company2;
using EmployeeRequest = Gallerio.Zenrinia.DomainModel.Attendance.EmployeeRequest2;

namespace Zenrinia.Spa.Views.Components.Attendance.EmployeeRequests.ClockingRequest;

public class ClockingRequestModel
{
    public ClockingDirectionType ClockingDirection { get; set; }
    public DateTime? DateClocking { get; set; } = UtilDateTime.Today;
    public DateTime TimeClocking { get; set; } = UtilDateTime.Today;
    public string Notes { get; set; } = string.Empty;
    public bool ForDeletion { get; set; }
    public long? IdClockingCausal { get; set; }
    public long? IdJob { get; set; }
    public EmployeeRequest SourceRequest { get; }
    public bool IsCancelled => SourceRequest?.IsCancelled ?? false;
    /// <summary>
    /// This is true only when a source request exists and IsEditableFromUser() returns false.
    /// Without a source request, null == false is false.
    /// </summary>
    public bool IsReadOnly => SourceRequest?.IsEditableFromUser() == false;
    public Company Company { get; set; }

    public ClockingRequestModel(Company company)
    {
        Company = company;
    }

    public ClockingRequestModel(Company company, EmployeeRequest request)
    {
        Company = company;

        DateClocking = request.DateTime1.Date;
        // Only the time of day matters here. It is placed on today's date, and the dialog
        // recombines it with DateClocking when saving.
        TimeClocking = UtilDateTime.Today.Add(request.DateTime1.TimeOfDay);
        ClockingDirection = request.ClockingDirection;
        Notes = request.Notes;
        // A stored causal id of 0 is read as no causal (null). The dialog writes null back as 0.
        IdClockingCausal = request.IdClockingCausal != 0 ? request.IdClockingCausal : default(long?);
        IdJob = request.IdJob;
        ForDeletion = request.ForDeletion;

        SourceRequest = request;
    }
}
