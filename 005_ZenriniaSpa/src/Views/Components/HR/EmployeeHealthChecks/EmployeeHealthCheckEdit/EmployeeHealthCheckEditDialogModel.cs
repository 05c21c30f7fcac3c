/*
 * Holds the data for a dialog that edits one employee health check: the check itself and its
 * attributes, split into prescriptions and limitations. The parameterless constructor starts with
 * an empty check and empty lists. The other constructor sorts each attribute by the type of the
 * sanitary attribute whose Id matches its IdSanitaryAttribute.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckEdit;

public class EmployeeHealthCheckEditDialogModel
{
    public EmployeeHealthCheckEditDialogModel()
    {
        EmployeeHealthCheck = new EmployeeHealthCheck2();
        Prescriptions = Enumerable.Empty<EmployeeHealthCheckAttribute2>();
        Limitations = Enumerable.Empty<EmployeeHealthCheckAttribute2>();
    }

    public EmployeeHealthCheckEditDialogModel(EmployeeHealthCheck2 employeeHealthCheck,
        IEnumerable<EmployeeHealthCheckAttribute2> employeeHealthCheckAttributes,
        IEnumerable<SanitaryAttribute2> sanitaryAttributes)
    {
        EmployeeHealthCheck = employeeHealthCheck;
        var prescriptions = new List<EmployeeHealthCheckAttribute2>();
        var limitations = new List<EmployeeHealthCheckAttribute2>();
        
        foreach (var attribute in employeeHealthCheckAttributes)
        {
            // SingleOrDefault throws if two sanitary attributes share the Id; an attribute with no
            // match gets null and lands in neither list.
            var relatedSanitaryAttribute = sanitaryAttributes.Where(o => o.Id == attribute.IdSanitaryAttribute)
                .SingleOrDefault();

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
    public EmployeeHealthCheck2 EmployeeHealthCheck { get; init; }
    public IEnumerable<EmployeeHealthCheckAttribute2> Prescriptions { get; set; }
    public IEnumerable<EmployeeHealthCheckAttribute2> Limitations { get; set; }
    /// <summary>
    /// Only an Id of exactly 0 counts as new; any other value counts as existing.
    /// </summary>
    public bool IsNewEntity => EmployeeHealthCheck.Id == 0;
}
