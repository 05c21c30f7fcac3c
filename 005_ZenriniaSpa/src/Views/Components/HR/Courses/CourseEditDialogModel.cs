/*
 * Supplies the data behind the course edit dialog and the validation run against it. The model
 * wraps one course, either a blank one for a new entry or one passed in, and copies the renewal
 * training course selection between the course's id list and the label list the dialog binds to.
 * The validator checks that code and name are unique among the courses in shared state, skipping
 * the course being edited. It requires renewal years and minutes only when the renewal mode is
 * training time.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.HR;
using Gallerio.Zenrinia.Metadata;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.SimpleGrid;

namespace Zenrinia.Spa.Views.Components.HR.Courses;

public class CourseEditDialogModel
{
    private readonly Course2 _course;

    /// <summary>
    /// Labels for every renewal mode, built once for each model instance.
    /// </summary>
    public IEnumerable<TypedValueLabelItem<CourseRenewalMode>> CourseRenewalModes { get; } = UtilAppLocalization.GetEnumTranslationLabels<CourseRenewalMode>();

    public IEnumerable<AsSimpleColumn> CoursesForTrainingGridColumns = new[] { new AsSimpleColumn(DataStrings.Course) };

    public CourseEditDialogModel()
    {
        _course = new Course2();
    }

    public CourseEditDialogModel(Course2 course)
    {
        _course = course;
    }

    public Course2 Course => _course;
    /// <summary>
    /// A course is treated as new while its Id is 0, the default for a course built by the
    /// parameterless constructor.
    /// </summary>
    public bool IsNewEntity => _course.Id == 0;

    public IEnumerable<LongValueLabel> Courses = Enumerable.Empty<LongValueLabel>();

    public long? IdSelectedCourseToAdd { get; set; }

    public IEnumerable<LongValueLabel> SelectedCoursesForTraining { get; set; } = Enumerable.Empty<LongValueLabel>();

    public bool ShowRenewalSettingsTab => Course.RenewalMode == CourseRenewalMode.TrainingTime;

    /// <summary>
    /// Keeps only the entries of Courses whose value is among the course's stored ids, so Courses
    /// must be filled first; with the default empty Courses the selection comes out empty. Ids with
    /// no matching label are dropped, and a later UpdateSelectedTrainingCoursesOnCourse then drops
    /// them from the course as well.
    /// </summary>
    public void LoadTrainingCoursesFromCourse()
    {
        var idSelectedCourses = _course.GetRenewalTrainingCoursesIds();
        SelectedCoursesForTraining = Courses.Where(o => idSelectedCourses.Contains(o.Value.Value)).ToArray();
    }

    /// <summary>
    /// Replaces the course's renewal training course ids with the values of the current selection,
    /// in selection order.
    /// </summary>
    public void UpdateSelectedTrainingCoursesOnCourse()
    {
        var ids = SelectedCoursesForTraining.Select(o => o.Value.Value).ToArray();
        _course.SetRenewalTrainingCoursesIds(ids);
    }
}

public class CourseEditDialogModelValidator : AbstractValidator<CourseEditDialogModel>
{
    private readonly CoursesSharedStateService _coursesState;

    public CourseEditDialogModelValidator(CoursesSharedStateService coursesState)
    {
        _coursesState = coursesState;

        // Stop cascade means the state lookup for duplicates runs only after the string checks on
        // the same property pass.
        RuleFor(data => data.Course.Code).Cascade(CascadeMode.Stop).AddValidateString(true, 30).MustAsync(HasNoDuplicatedCodeAsync)
            .WithMessage(AppStrings.Validation_CodeAlreadyInUse);

        RuleFor(data => data.Course.Name).Cascade(CascadeMode.Stop).AddValidateString(true, 100).MustAsync(HasNoDuplicatedNameAsync)
            .WithMessage(AppStrings.Validation_NameAlreadyInUse);

        // The renewal rules are registered under this condition, so for any other renewal mode the
        // years and minutes are not checked at all.
        When(data => data.Course.RenewalMode == CourseRenewalMode.TrainingTime, AddRenewalSettingsRules);
    }

    private async Task<bool> HasNoDuplicatedCodeAsync(CourseEditDialogModel model, string code, CancellationToken cancellationToken)
    {
        // A blank code is not compared here and counts as unique.
        if (string.IsNullOrWhiteSpace(code))
        {
            return true;
        }

        var entities = await _coursesState.GetEntitiesAsync();

        // Excluding the course's own Id lets an edited course keep its code. A new course has Id
        // 0, so it is compared against every stored course with a nonzero Id.
        return !entities.Any(o => o.Id != model.Course.Id && UtilValidation.SameName(o.Code, model.Course.Code));
    }

    /// <summary>
    /// Unlike the code check, a blank name still goes through the comparison.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(CourseEditDialogModel model, string name, CancellationToken cancellationToken)
    {
        var entities = await _coursesState.GetEntitiesAsync();

        return !entities.Any(o => o.Id != model.Course.Id && UtilValidation.SameName(o.Name, model.Course.Name));
    }

    /// <summary>
    /// NotEmpty rejects the default value, so a value of 0 years or 0 minutes fails as if the field
    /// were left empty.
    /// </summary>
    private void AddRenewalSettingsRules()
    {
        RuleFor(data => data.Course.RenewalYears).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);

        RuleFor(data => data.Course.RenewalTrainingMinutes).NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired);
    }
}
