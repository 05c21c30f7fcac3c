/*
 * Wraps one course-renewal entity for an edit dialog. The parameterless constructor creates a new
 * renewal dated today, and the other wraps an existing one. IsNewEntity treats any Id below 1,
 * including 0 and negatives, as unsaved.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.HR.EmployeeCourses
{
    public class EmployeeCourseRenewalEditDialogModel
    {
        private readonly EmployeeCourseRenewal2 _employeeCourseRenewal;

        public EmployeeCourseRenewalEditDialogModel()
        {
            _employeeCourseRenewal = new EmployeeCourseRenewal2 { RenewalDate = UtilDateTime.Today };
        }

        public EmployeeCourseRenewalEditDialogModel(EmployeeCourseRenewal2 employeeCourseRenewal)
        {
            _employeeCourseRenewal = employeeCourseRenewal;
        }

        public EmployeeCourseRenewal2 EmployeeCourseRenewal => _employeeCourseRenewal;
        public bool IsNewEntity => _employeeCourseRenewal.Id < 1L;
    }
}
