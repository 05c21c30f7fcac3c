using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.ViewModels.JobsAndExpenses
{
    /// <summary>
    /// View model for the <see cref="Views.Components.JobsAndExpenses.JobTypesComponents"/> component
    /// </summary>
    public class JobTypesComponentViewModel : BaseSharedStateGridViewModel<JobTypeDataView, JobType2>
    {
        #region Fields
        #endregion // Fields

        #region Constructor
        /// <inheritdoc />
        public JobTypesComponentViewModel(
            IAppCommonsService appCommonsService,
            JobTypesSharedStateService projectTypesState)
            : base(appCommonsService, projectTypesState)
        {
        }
        #endregion // Constructor
    }
}
