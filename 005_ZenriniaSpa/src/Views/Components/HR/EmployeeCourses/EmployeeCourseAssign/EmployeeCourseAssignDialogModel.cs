/*
 * Holds the form state for assigning one course to a set of employees. Its setters update
 * CourseModel and then call the shared expiry date calculation, so the expiry date follows every
 * change to the course, the completion date, the sessions, the multiple-sessions flag or the
 * user-defined expiry flag. All of those setters except Sessions skip the work when the value has
 * not changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseAssign
{
    public class EmployeeCourseAssignDialogModel
    {
        private bool _hasMultipleSessions = false;
        private long? _idSelectedCourse;
        private IEnumerable<EmployeeCourseSession2> _sessions = Enumerable.Empty<EmployeeCourseSession2>();

        public EmployeeCourse2 CourseModel { get; } = new EmployeeCourse2();

        public EmployeeCourseAssignDialogModel()
        {
            IdEmployees = Enumerable.Empty<long>();
            Courses = Enumerable.Empty<LongValueLabel>();
        }

        public EmployeeCourseAssignDialogModel(IEnumerable<long> idEmployees, IEnumerable<Course2> courses)
        {
            IdEmployees = idEmployees;
            Courses = courses.ToValueLabels();
        }

        public IEnumerable<EmployeeCourseSession2> Sessions
        {
            get => _sessions;
            // This setter has no equality guard, so assigning the same sequence still recalculates
            // the expiry date.
            set
            {
                _sessions = value;
                UpdateExpiryDate();
            }
        }

        public long? IdSelectedCourse
        {
            get => _idSelectedCourse;
            set
            {
                // Setting the same id again returns here, so course fields already copied into
                // CourseModel are not overwritten with the course's values a second time.
                if (_idSelectedCourse == value)
                    return;

                _idSelectedCourse = value;
                UpdateValuesFromSelectedCourse();
            }
        }

        public bool HasMultipleSessions
        {
            get => _hasMultipleSessions;
            set
            {
                if (_hasMultipleSessions == value)
                    return;

                _hasMultipleSessions = value;
                // Turning multiple sessions on clears the single completion date. Turning it off
                // clears the sessions, and that Sessions assignment already recalculates once
                // before the call below.
                if (_hasMultipleSessions)
                    CourseModel.CompletionDate = null;
                else
                    Sessions = Enumerable.Empty<EmployeeCourseSession2>();
                UpdateExpiryDate();
            }
        }
        public bool UserDefinedExpiryDateValue
        {
            get => CourseModel.UserDefinedExpiryDate;
            set
            {
                if (CourseModel.UserDefinedExpiryDate == value)
                    return;

                CourseModel.UserDefinedExpiryDate = value;
                UpdateExpiryDate();
            }
        }

        public DateTime? CompletionDateValue
        {
            get => CourseModel.CompletionDate;
            set
            {
                if (CourseModel.CompletionDate == value)
                    return;

                CourseModel.CompletionDate = value;
                UpdateExpiryDate();
            }
        }

        public IEnumerable<long> IdEmployees { get; }
        public long? IdEmployeeCourseToRenew { get; set; }
        public IEnumerable<LongValueLabel> Courses { get; }

        private void UpdateValuesFromSelectedCourse()
        {
            // The result is null when no course is selected or the id is not in the list, and
            // every field below then falls back to empty, 0 or false. SingleOrDefault throws if
            // two labels share the same value.
            var course = Courses.Where(o => o.Value == _idSelectedCourse).Select(o => o.GetTag<Course2>()).SingleOrDefault();

            CourseModel.IdSourceCourse = course?.Id;
            CourseModel.Code = course?.Code ?? string.Empty;
            CourseModel.ValidityYears = course?.ValidityYears ?? 0;
            CourseModel.Minutes = course?.Minutes ?? 0;
            CourseModel.Name = course?.Name ?? string.Empty;
            CourseModel.ForSecurity = course?.ForSecurity ?? false;
            CourseModel.CustomExpiryImminentDays = course?.CustomExpiryImminentDays ?? 0;

            UpdateExpiryDate();
        }

        private void UpdateExpiryDate()
        {
            // Passes the current sessions and flag, so the result depends on the state each setter
            // has just updated.
            EmployeeCourse2.UpdateExpiryDate(CourseModel, Sessions, HasMultipleSessions);
        }
    }
}
