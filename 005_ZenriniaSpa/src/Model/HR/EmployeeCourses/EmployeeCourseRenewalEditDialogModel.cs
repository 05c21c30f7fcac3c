using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Model.HR.EmployeeCourses
{
    /// <summary>
    /// Wraps a course renewal for the edit dialog; a new renewal starts dated today.
    /// </summary>
    public class EmployeeCourseRenewalEditDialogModel
    {
        private readonly EmployeeCourseRenewal _employeeCourseRenewal;

        public EmployeeCourseRenewalEditDialogModel()
        {
            _employeeCourseRenewal = new EmployeeCourseRenewal { RenewalDate = UtilDateTime.Today };
        }

        public EmployeeCourseRenewalEditDialogModel(EmployeeCourseRenewal employeeCourseRenewal)
        {
            _employeeCourseRenewal = employeeCourseRenewal;
        }

        public EmployeeCourseRenewal EmployeeCourseRenewal => _employeeCourseRenewal;
        /// <summary>
        /// Ids below 1 mean the renewal has not been stored yet.
        /// </summary>
        public bool IsNewEntity => _employeeCourseRenewal.Id < 1L;
    }
}
