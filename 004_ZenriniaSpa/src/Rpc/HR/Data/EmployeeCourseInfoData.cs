using System;

namespace Zenrinia.Spa.Rpc.HR.Data;

/// <summary>
/// One course performed by an employee, as listed by the employee courses search.
/// </summary>
public class EmployeeCourseInfoData
{
    public long Id { get; set; }

    public long IdEmployee { get; set; }

    public DateTime? CompletionDate { get; set; }

    public DateTime? ExpiryDate { get; set; }

    public bool UserDefinedExpiryDate { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }

    public int ValidityYears { get; set; }

    public int Minutes { get; set; }

    public bool ForSecurity { get; set; }

    public bool HasAttachments { get; set; }
}
