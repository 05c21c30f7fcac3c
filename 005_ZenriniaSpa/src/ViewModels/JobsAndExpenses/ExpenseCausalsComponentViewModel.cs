/*
 * Feeds the expense causal grid from its shared state and keeps a static value-to-label lookup on
 * ExpenseCausalDataView built from the base voices state. OnInitAsync runs the base
 * initialization, builds the lookup once, then subscribes so every base voices change rebuilds it.
 * Because the lookup is static, all ExpenseCausalDataView instances read the same labels.
 */
using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.DataViews.JobsAndExpenses;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.State.JobsAndExpenses;

namespace Zenrinia.Spa.ViewModels.JobsAndExpenses
{
    /// <summary>
    /// View model for the <see cref="Views.Components.JobsAndExpenses.ExpenseCausalsComponents"/> component
    /// </summary>
    public class ExpenseCausalsComponentViewModel : BaseSharedStateGridViewModel<ExpenseCausalDataView, ExpenseCausal2>
    {
        #region Fields

        /// <summary>
        /// This state is used only to read base voice entities and to receive their change
        /// notifications.
        /// </summary>
        private readonly BaseVoicesSharedStateService _baseVoicesState;

        #endregion // Fields

        #region Constructor

        /// <inheritdoc />
        public ExpenseCausalsComponentViewModel(
            IAppCommonsService appCommonsService,
            ExpenseCausalsSharedStateService customersState,
            BaseVoicesSharedStateService baseVoicesState)
            : base(appCommonsService, customersState)
        {
            _baseVoicesState = baseVoicesState;
        }

        #endregion // Constructor

        #region Overrides of BaseSharedStateGridViewModel<ExpenseCausal>

        /// <inheritdoc/>
        protected override async Task OnInitAsync()
        {
            await base.OnInitAsync();

            // The lookup is built before subscribing, so it exists even if no change is ever
            // raised.
            await LoadBaseVoicesDataAsync();
            _baseVoicesState.Subscribe(HandleBaseVoicesStateChanged);
        }

        #endregion // Overrides of BaseSharedStateGridViewModel<ExpenseCausal>

        #region Methods

        /// <summary>
        /// The event args are ignored; any change triggers a full rebuild.
        /// </summary>
        private Task HandleBaseVoicesStateChanged(StateChangedEventArgs a) => LoadBaseVoicesDataAsync();

        private async Task LoadBaseVoicesDataAsync()
        {
            var labels = (await _baseVoicesState.GetEntitiesAsync()).ToValueLabels();
            // Assigning a new dictionary replaces the old lookup rather than editing it.
            // ToDictionary throws if two labels share the same value.
            ExpenseCausalDataView.BaseVoicesLabels = labels.ToDictionary(o => o.Value.Value, o => o.Label);
        }

        #endregion // Methods
    }
}
