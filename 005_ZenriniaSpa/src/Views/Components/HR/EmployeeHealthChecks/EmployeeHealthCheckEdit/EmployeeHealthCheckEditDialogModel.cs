using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit;

public class EmployeeHealthCheckEditDialogModel
{
    /// <summary>
    /// Starts a blank check with empty prescription and limitation lists.
    /// </summary>
    public EmployeeHealthCheckEditDialogModel()
    {
        EmployeeHealthCheck = new EmployeeHealthCheck();
        Prescriptions = Enumerable.Empty<EmployeeHealthCheckAttribute>();
        Limitations = Enumerable.Empty<EmployeeHealthCheckAttribute>();
    }

    public EmployeeHealthCheckEditDialogModel(EmployeeHealthCheck employeeHealthCheck,
        IEnumerable<EmployeeHealthCheckAttribute> employeeHealthCheckAttributes,
        IEnumerable<SanitaryAttribute> sanitaryAttributes)
    {
        EmployeeHealthCheck = employeeHealthCheck;
        var prescriptions = new List<EmployeeHealthCheckAttribute>();
        var limitations = new List<EmployeeHealthCheckAttribute>();
        
        foreach (var attribute in employeeHealthCheckAttributes)
        {
            // SingleOrDefault throws if two sanitary attributes share this id, and yields null
            // when none matches. The lookup scans the whole sanitary list for each attribute.
            var relatedSanitaryAttribute = sanitaryAttributes.Where(o => o.Id == attribute.IdSanitaryAttribute)
                .SingleOrDefault();

            // An attribute whose sanitary attribute is missing, or has any type other than
            // Limitation or Prescription, is dropped from both lists.
            if (relatedSanitaryAttribute is { AttributeType: SanitaryAttributeType.Limitation })
            {
                limitations.Add(attribute);
            }
            else if (relatedSanitaryAttribute is { AttributeType: SanitaryAttributeType.Prescription })
            {
                prescriptions.Add(attribute);
            }
        }

        Prescriptions = prescriptions;
        Limitations = limitations;
    }

    public long? IdEmployeeHealthCheckToRenew { get; set; }
    public EmployeeHealthCheck EmployeeHealthCheck { get; init; }
    public IEnumerable<EmployeeHealthCheckAttribute> Prescriptions { get; set; }
    public IEnumerable<EmployeeHealthCheckAttribute> Limitations { get; set; }
    /// <summary>
    /// An Id of zero marks a check that has not been saved yet, so the dialog creates rather than
    /// edits.
    /// </summary>
    public bool IsNewEntity => EmployeeHealthCheck.Id == 0;
}
