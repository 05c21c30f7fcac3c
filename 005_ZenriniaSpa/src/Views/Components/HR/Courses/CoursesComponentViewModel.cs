/*
 * Grid view model for courses: it passes both injected services to its shared-state grid base
 * class and adds no members of its own.
 */
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.HR.Courses;

public class CoursesComponentViewModel  : BaseSharedStateGridViewModel<CourseDataView, Course2>
{
    public CoursesComponentViewModel(IAppCommonsService appCommonsService, CoursesSharedStateService coursesState) : base(appCommonsService, coursesState)
    {
    }

}
