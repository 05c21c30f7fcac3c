using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.ViewModels.JobsAndExpenses
{
    /// <summary>
    /// View model for the <see cref="Views.Components.JobsAndExpenses.JobAreasComponents"/> component
    /// </summary>
    public class JobAreasComponentViewModel : BaseSharedStateGridViewModel<JobAreaDataView, JobArea2>
    {
        #region Fields
        #endregion // Fields

        #region Constructor
        /// <inheritdoc />
        public JobAreasComponentViewModel(
            IAppCommonsService appCommonsService,
            JobAreasSharedStateService projectAreasState)
            : base(appCommonsService, projectAreasState)
        {
        }

        #endregion // Constructor
    }
}
