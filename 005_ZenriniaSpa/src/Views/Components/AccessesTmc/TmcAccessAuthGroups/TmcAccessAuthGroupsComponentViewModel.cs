using System.Linq;
using System.Threading.Tasks;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessAuthGroups
{
    /// <summary>
    /// View model for the <see cref="TmcAccessAuthGroupsComponent"/> component
    /// </summary>
    public class TmcAccessAuthGroupsComponentViewModel : BaseSharedStateGridViewModel<TmcAccessAuthGroupDataView, TmcAccessAuthGroup>
    {
        #region Fields

        private readonly ClockingTerminalsSharedStateService _clockingTerminalsSharedState;

        #endregion

        #region Constructor

        /// <inheritdoc />
        public TmcAccessAuthGroupsComponentViewModel(
            IAppCommonsService appCommonsService,
            ClockingTerminalsSharedStateService clockingTerminalsSharedState,
            TmcAccessAuthGroupsSharedStateService tmcAccessAuthGroupsState)
            : base(appCommonsService, tmcAccessAuthGroupsState)
        {
            _clockingTerminalsSharedState = clockingTerminalsSharedState;
        }

        #endregion

        #region Overrides of BaseSharedStateGridViewModel<TmcAccessAuthGroup>

        /// <inheritdoc />
        protected override async Task OnInitAsync()
        {
            // The terminal labels load first, so the grid data the base load sends shows them.
            await LoadClockingTerminalsAsync();

            await base.OnInitAsync();
            // Later changes to clocking terminals rebuild the label map through the same loader.
            _clockingTerminalsSharedState.Subscribe(HandleClockingTerminalsStateChanged);
        }

        /// <summary>
        /// Get a copy of the specified entity for editing purpose
        /// </summary>
        /// <param name="id">The entity identifier</param>
        /// <returns>An instance of <typeparam name="TmcAccessAuthGroup"></typeparam>.</returns>
        /// <exception cref="System.InvalidOperationException">When no entity found with the specified id</exception>
        public override TmcAccessAuthGroup GetItemForEdit(long id)
        {
            var entity = base.GetItemForEdit(id);
            // Single throws if the id is not in the current data items, or appears there more than
            // once.
            var dataViewItem = Data.DataItems.Where(o => o.Id == id).Single();

            // Note: copy properties because of changes during entity edition
            entity.Items = dataViewItem.Items.Select(o => o.ShallowCopy()).ToList();
            
            return entity;
        }

        #endregion

        #region Methods

        private async Task LoadClockingTerminalsAsync()
        {
            var clockingTerminals = await _clockingTerminalsSharedState.GetEntitiesAsync();
            // The labels are stored in a static, so every instance of the data view shares the
            // last map loaded.
            TmcAccessAuthGroupDataView.ClockingTerminalsLabels =
                clockingTerminals.ToDictionary(cc => cc.Id, cc => cc.Name);

            // Id 0 maps to the empty list entry. Add throws if a terminal already has id 0,
            // because the key would be a duplicate.
            TmcAccessAuthGroupDataView.ClockingTerminalsLabels.Add(0, AppStrings.Commons_EmptyListItem);
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The event args are not used; any change reloads the whole label map.
        /// </summary>
        private Task HandleClockingTerminalsStateChanged(StateChangedEventArgs _) => LoadClockingTerminalsAsync();

        #endregion
    }
}
