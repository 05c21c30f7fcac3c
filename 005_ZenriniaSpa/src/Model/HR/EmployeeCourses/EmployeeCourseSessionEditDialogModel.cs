/*
 * Wraps one course-session entity for an edit dialog. The parameterless constructor creates a new
 * session dated today, and the other wraps an existing one. IsNewEntity treats any Id below 1,
 * including 0 and negatives, as unsaved.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.HR.EmployeeCourses
{
    public class EmployeeCourseSessionEditDialogModel
    {
        private readonly EmployeeCourseSession2 _employeeCourseSession;

        public EmployeeCourseSessionEditDialogModel()
        {
            _employeeCourseSession = new EmployeeCourseSession2 { SessionDate = UtilDateTime.Today };
        }

        public EmployeeCourseSessionEditDialogModel(EmployeeCourseSession2 employeeCourseSession)
        {
            _employeeCourseSession = employeeCourseSession;
        }

        public EmployeeCourseSession2 EmployeeCourseSession => _employeeCourseSession;
        public bool IsNewEntity => _employeeCourseSession.Id < 1L;
    }
}
