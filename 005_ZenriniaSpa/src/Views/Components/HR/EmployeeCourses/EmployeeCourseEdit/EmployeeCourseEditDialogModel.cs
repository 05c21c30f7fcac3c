/*
 * Holds the edit-dialog state for one employee course record. It wraps an EmployeeCourse2 and
 * exposes bindable properties whose setters write through to that entity. A change to sessions,
 * session mode, validity years, the user-defined-expiry flag or the completion date recomputes the
 * expiry date through the static EmployeeCourse2.UpdateExpiryDate. As a result, the entity's
 * expiry follows any edit made through this model. Renewals and SourceCourse are stored without
 * triggering a recompute.
 */
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses.EmployeeCourseEdit;

public class EmployeeCourseEditDialogModel
{
    private IEnumerable<EmployeeCourseSession2> _sessions;
    private bool _hasMultipleSessions;

    /// <summary>
    /// Empty state: SourceCourse stays null, so ShowRenewals is false, and HasMultipleSessions
    /// stays false without any expiry recompute.
    /// </summary>
    public EmployeeCourseEditDialogModel()
    {
        EmployeeCourse = new EmployeeCourse2();
        _sessions = Enumerable.Empty<EmployeeCourseSession2>();
        Renewals = Enumerable.Empty<EmployeeCourseRenewal2>();
    }

    public EmployeeCourseEditDialogModel(
        EmployeeCourse2 employeeCourse,
        IEnumerable<EmployeeCourseSession2> employeeCourseSessions,
        IEnumerable<EmployeeCourseRenewal2> employeeCourseRenewals,
        Course2 sourceCourse)
    {
        EmployeeCourse = employeeCourse;
        _sessions = employeeCourseSessions;
        Renewals = employeeCourseRenewals;
        // This goes through the setter after EmployeeCourse is assigned. When sessions are
        // present, it flips false to true, which clears CompletionDate and recomputes expiry. When
        // there are none, it matches the default false and returns early.
        HasMultipleSessions = employeeCourseSessions.Any();
        SourceCourse = sourceCourse;
    }

    public Course2 SourceCourse { get; set; }
    public EmployeeCourse2 EmployeeCourse { get; init; }

    #region Sessions

    public IEnumerable<EmployeeCourseSession2> Sessions
    {
        get => _sessions;
        set
        {
            _sessions = value;
            UpdateExpiryDate();
        }
    }

    #endregion

    #region Renewals

    public IEnumerable<EmployeeCourseRenewal2> Renewals { get; set; }
    public bool ShowRenewals => SourceCourse?.RenewalMode == CourseRenewalMode.TrainingTime;

    #endregion

    public bool HasMultipleSessions
    {
        get => _hasMultipleSessions;
        set
        {
            if (_hasMultipleSessions == value)
                return;

            _hasMultipleSessions = value;

            // Turning multi-session on drops the single completion date. Turning it off empties
            // Sessions, whose setter already recomputes, so the call below runs a second time.
            if (_hasMultipleSessions)
                EmployeeCourse.CompletionDate = null;
            else
                Sessions = Enumerable.Empty<EmployeeCourseSession2>();

            UpdateExpiryDate();
        }
    }

    public int ValidityYearsValue
    {
        get => EmployeeCourse.ValidityYears;
        set
        {
            if (EmployeeCourse.ValidityYears == value)
                return;

            EmployeeCourse.ValidityYears = value;
            UpdateExpiryDate();
        }
    }

    public bool UserDefinedExpiryDateValue
    {
        get => EmployeeCourse.UserDefinedExpiryDate;
        set
        {
            if (EmployeeCourse.UserDefinedExpiryDate == value)
                return;

            EmployeeCourse.UserDefinedExpiryDate = value;
            UpdateExpiryDate();
        }
    }

    public DateTime? CompletionDateValue
    {
        get => EmployeeCourse.CompletionDate;
        set
        {
            if (EmployeeCourse.CompletionDate == value)
                return;

            EmployeeCourse.CompletionDate = value;
            UpdateExpiryDate();
        }
    }

    private void UpdateExpiryDate()
    {
        EmployeeCourse2.UpdateExpiryDate(EmployeeCourse, Sessions, HasMultipleSessions);
    }
}
