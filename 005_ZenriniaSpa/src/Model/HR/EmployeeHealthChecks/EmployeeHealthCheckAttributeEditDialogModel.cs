/*
 * Wraps a health-check attribute entity for an edit dialog, together with the sanitary attributes
 * offered as options. The parameterless constructor gives a blank entity and no options. The other
 * constructor converts the supplied attributes with ToValueLabels. IsNewEntity treats any Id below
 * 1 as unsaved, and the option list stays settable so it can be replaced later.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
namespace Zenrinia.Spa.Model.HR.EmployeeHealthChecks
{
    public class EmployeeHealthCheckAttributeEditDialogModel
    {
        public EmployeeHealthCheckAttributeEditDialogModel()
        {
            EmployeeHealthCheckAttribute = new EmployeeHealthCheckAttribute2();
            FilteredSanitaryAttributes = Enumerable.Empty<LongValueLabel>();
        }

        public EmployeeHealthCheckAttributeEditDialogModel(IEnumerable<SanitaryAttribute2> filteredSanitaryAttributes,
            EmployeeHealthCheckAttribute2 employeeHealthCheckAttribute)
        {
            EmployeeHealthCheckAttribute = employeeHealthCheckAttribute;
            FilteredSanitaryAttributes = filteredSanitaryAttributes.ToValueLabels();
        }

        public EmployeeHealthCheckAttribute2 EmployeeHealthCheckAttribute { get; init; }
        public IEnumerable<LongValueLabel> FilteredSanitaryAttributes { get; set; }
        public bool IsNewEntity => EmployeeHealthCheckAttribute.Id < 1L;
    }
}
