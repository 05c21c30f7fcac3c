/*
 * Holds the data used to assign one health check to several employees. The constructor sorts the
 * health check's attributes into prescriptions and limitations. For each attribute, it looks up
 * the sanitary attribute with the same id and reads its type. An attribute whose sanitary
 * attribute is missing, or of another type, ends up in neither list. The parameterless constructor
 * starts every collection empty and gives a blank health check.
 */
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks.EmployeeHealthCheckAssign;

public class EmployeeHealthCheckAssignDialogModel
{
    /// <summary>
    /// Starts empty, so code that enumerates it never meets null.
    /// </summary>
    public IEnumerable<long> IdEmployees { get; set; } = Enumerable.Empty<long>();

    public EmployeeHealthCheck2 EmployeeHealthCheck { get; init; }

    public IEnumerable<EmployeeHealthCheckAttribute2> Prescriptions { get; set; }

    public IEnumerable<EmployeeHealthCheckAttribute2> Limitations { get; set; }

    public EmployeeHealthCheckAssignDialogModel()
    {
        EmployeeHealthCheck = new EmployeeHealthCheck2();
        Prescriptions = Enumerable.Empty<EmployeeHealthCheckAttribute2>();
        Limitations = Enumerable.Empty<EmployeeHealthCheckAttribute2>();
    }

    public EmployeeHealthCheckAssignDialogModel(IEnumerable<long> idEmployees, EmployeeHealthCheck2 employeeHealthCheck, IEnumerable<EmployeeHealthCheckAttribute2> employeeHealthCheckAttributes, IEnumerable<SanitaryAttribute2> sanitaryAttributes)
    {
        IdEmployees = idEmployees;
        EmployeeHealthCheck = employeeHealthCheck;

        var prescriptions = new List<EmployeeHealthCheckAttribute2>();
        var limitations = new List<EmployeeHealthCheckAttribute2>();
        foreach (var attribute in employeeHealthCheckAttributes)
        {
            // Searches the whole list once per attribute. SingleOrDefault throws if two sanitary
            // attributes share the same Id, and it returns null if none matches.
            var sanitaryAttribute = sanitaryAttributes
                .Where(o => o.Id == attribute.IdSanitaryAttribute)
                .SingleOrDefault();

            // Example: attributes pointing to sanitary ids 5 (Limitation), 7 (Prescription) and 9
            // (not in the list) give one limitation and one prescription, and 9 is dropped.
            if (sanitaryAttribute != null && sanitaryAttribute.AttributeType == SanitaryAttributeType.Limitation)
            {
                limitations.Add(attribute);
            }
            else if (sanitaryAttribute != null && sanitaryAttribute.AttributeType == SanitaryAttributeType.Prescription)
            {
                prescriptions.Add(attribute);
            }
        }

        // Replaces the collections only after the whole loop has finished.
        this.Prescriptions = prescriptions;
        this.Limitations = limitations;
    }
}
