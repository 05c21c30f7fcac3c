/*
 * Builds the customer grid from the shared customer state. In OnLoadData it drops closed customers
 * from the loaded entities unless ShowClosedCustomers is set.
 */
using System.Linq;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.ViewModels.JobsAndExpenses
{
    /// <summary>
    /// View model for the <see cref="Views.Components.JobsAndExpenses.CustomersComponents"/> component
    /// </summary>
    public class CustomersComponentViewModel : BaseSharedStateGridViewModel<CustomerDataView, Customer2>
    {
        #region Fields
        #endregion // Fields

        #region Constructor

        /// <inheritdoc />
        public CustomersComponentViewModel(
            IAppCommonsService appCommonsService,
            CustomersSharedStateService customersState)
            : base(appCommonsService, customersState)
        {
        }
        #endregion // Constructor
        #region Properties

        /// <summary>
        /// Gets or sets whether show the closed customers or not.
        /// </summary>
        public bool ShowClosedCustomers { get; set; }

        #endregion // Properties

        #region Overrides of BaseSharedStateGridViewModel<Customer>

        /// <inheritdoc/>
        protected override void OnLoadData(OnLoadDataEventArgs<Customer2> args)
        {
            // ShowClosedCustomers defaults to false, so closed customers are hidden unless the
            // flag is turned on.
            if (!ShowClosedCustomers)
            {
                // ToArray materialises the filter, so args.Entities holds the reduced set from
                // here on. For example, four customers with one closed leave three rows.
                args.Entities = args.Entities.Where(o => !o.Closed).ToArray();
            }
        }
        #endregion
    }
}
