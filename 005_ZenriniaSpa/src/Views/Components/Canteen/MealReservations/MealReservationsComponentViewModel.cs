/*
 * Backs a canteen meal-reservations view: it loads a date-bounded list of reservations for a
 * company and its employees, and deletes selected rows after the user confirms. On init it fills
 * static label dictionaries for employees, meal voices and meal categories, then subscribes to
 * each shared state service so those dictionaries reload whenever that state changes. Because the
 * dictionaries are static on the row data view, every row reads the same labels. Dispose removes
 * the same three handlers.
 */
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Canteen.MealReservations;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.ViewModels;
using Ude = Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Util;
using Gallerio.Zenrinia.Dto.Canteen;

namespace Zenrinia.Spa.Views.Components.Canteen.MealReservations
{
    public class MealReservationsComponentViewModel : BaseViewModel
    {
        private readonly EmployeesSharedStateService _employeesState;
        private readonly MealCategoriesSharedStateService _mealCategoriesState;
        private readonly MealVoicesSharedStateService _mealVoicesState;
        private readonly IMealReservationRpc _mealReservationRpc;
        private readonly IAppCommonsService _commons;

        /// <summary>
        /// Empty until the first search; each search replaces it, and deletion filters it row by
        /// row.
        /// </summary>
        public IEnumerable<MealReservationItemInfoDataView> DataItems { get; set; } = Enumerable.Empty<MealReservationItemInfoDataView>();
        /// <summary>
        /// Only the date fields are passed to the search here; the time fields are not read by this
        /// view model.
        /// </summary>
        public MealReservationsSearchModel SearchFormModel { get; set; } = new MealReservationsSearchModel();

        public MealReservationsComponentViewModel(
            EmployeesSharedStateService employeesState,
            MealCategoriesSharedStateService mealCategoriesState,
            MealVoicesSharedStateService mealVoicesState,
            IMealReservationRpc mealReservationRpc,
            IAppCommonsService commons)
        {
            _employeesState = employeesState;
            _mealReservationRpc = mealReservationRpc;
            _mealCategoriesState = mealCategoriesState;
            _mealVoicesState = mealVoicesState;
            _commons = commons;
        }

        /// <summary>
        /// Each label set is loaded before its subscription is added, so rows already have labels
        /// when the first change notification can arrive.
        /// </summary>
        protected override async Task OnInitAsync()
        {
            // charge employees
            await LoadEmployeesAsync();
            _employeesState.Subscribe(HandleEmployeesStateChanged);
            // charge voices
            await LoadMealVoicesAsync();
            _mealVoicesState.Subscribe(HandleMealVoicesStateChanged);
            // charge categories
            await LoadMealCategoriesAsync();
            _mealCategoriesState.Subscribe(HandleMealCategoriesStateChanged);
        }

        /// <summary>
        /// Unsubscribes the same handlers added in OnInitAsync so the long-lived state services
        /// stop calling into a disposed view model.
        /// </summary>
        protected override void OnDispose()
        {
            // dispose state subscriptions
            _employeesState.Unsubscribe(HandleEmployeesStateChanged);
            _mealVoicesState.Unsubscribe(HandleMealVoicesStateChanged);
            _mealCategoriesState.Unsubscribe(HandleMealCategoriesStateChanged);
            base.OnDispose();
        }

        private async Task LoadEmployeesAsync()
        {
            // Overwrites the shared static dictionary, so this affects every row data view at
            // once.
            MealReservationItemInfoDataView.EmployeesLabels = (await _employeesState.GetEntitiesAsync()).ToValueLabels(false).ToDictionary();
        }

        private async Task LoadMealVoicesAsync()
        {
            MealReservationItemInfoDataView.MealVoicesLabels = (await _mealVoicesState.GetEntitiesAsync()).ToValueLabels().ToDictionary();
        }

        private async Task LoadMealCategoriesAsync()
        {
            MealReservationItemInfoDataView.MealCategoriesLabels = (await _mealCategoriesState.GetEntitiesAsync()).ToValueLabels().ToDictionary();
        }

        private Task HandleEmployeesStateChanged(StateChangedEventArgs a)
        {
            return LoadEmployeesAsync();
        }

        private Task HandleMealVoicesStateChanged(StateChangedEventArgs a)
        {
            return LoadMealVoicesAsync();
        }

        private Task HandleMealCategoriesStateChanged(StateChangedEventArgs a)
        {
            return LoadMealCategoriesAsync();
        }

        /// <summary>
        /// Ids are deleted one RPC call at a time, and each row is removed from DataItems only
        /// after its own call returns. If a later call throws, rows already deleted stay removed,
        /// and the wrapper handles the exception.
        /// </summary>
        private async void PerformDeleteSelectedItems(IEnumerable<long> idItemsToDelete)
        {
            await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing,
                async () =>
                {
                    foreach (long id in idItemsToDelete)
                    {
                        await _mealReservationRpc.DeleteMealReservationsAsync(new long[] { id });
                        DataItems = DataItems.Where(o => o.Id != id).ToArray();
                    }
                    NotifyDataChangedAsync();
                }
            );
        }

        public async Task<Ude.MealReservation2?> GetMealReservationAsync(long idMealReservation)
        {
            return await _mealReservationRpc.GetMealReservationAsync(idMealReservation);
        }

        /// <summary>
        /// Only ids that match a loaded row are kept. For example, with rows {1, 2, 3} and
        /// requested ids {2, 5}, only row 2 is listed as "description [ID 2]" and deleted.
        /// </summary>
        public void DeleteSelectedItems(IEnumerable<long> idEntities)
        {
            MealReservationItemInfoDataView[] itemsToDelete = DataItems.Where(o => idEntities.Contains(o.Id)).ToArray();
            // This sequence is lazy, so the descriptions are built only when the dialog enumerates
            // them.
            IEnumerable<string> itemsDescr = itemsToDelete.Select(o => $"{o.GetEntityDescription()} [ID {o.Id}]");
            // delegates confirmarion
            _commons.GlobalDialogsState.ShowConfirmDelete(
                itemsDescr,
                (bool result) =>
                {
                    if (result) // delete is confirmed
                    {
                        // The ids come from the matched rows, not from the caller's list, so
                        // unknown ids never reach the RPC.
                        PerformDeleteSelectedItems(itemsToDelete.Select(o => o.Id).ToArray());
                    }
                }
            );
        }

        /// <summary>
        /// A null FromDate or ToDate falls back to today. With both unset, the search covers only
        /// the current day.
        /// </summary>
        public async Task PerformSearchAsync(
            long idCompany,
            IEnumerable<long> idEmployees)
        {
            // perform the search
            IEnumerable<MealReservationItemInfo> dataItems = await _mealReservationRpc.SearchMealReservationsItemsAsync(
                idCompany,
                idEmployees,
                SearchFormModel.FromDate ?? UtilDateTime.Today,
                SearchFormModel.ToDate ?? UtilDateTime.Today
            );
            // make data items available
            DataItems = dataItems.Select(o => new MealReservationItemInfoDataView(o)).ToArray();
            // notify no results
            if (!dataItems.Any())
            {
                // An empty result still replaces DataItems, so earlier rows are cleared before the
                // warning toast appears.
                _commons.ApplicationStateFacade.ShowToast(AppStrings.Commons_NoDataToShow, ToastMessageType.Warning);
            }
        }
    }

    public class MealReservationsSearchModel
    {
        public DateTime? FromDate { get; set; } = UtilDateTime.Today;
        public DateTime? ToDate { get; set; } = UtilDateTime.Today;
        /// <summary>
        /// Both times default to the utility's zero value rather than null.
        /// </summary>
        public DateTime? FromTime { get; set; } = UtilDateTime.ZeroDateTime;
        public DateTime? ToTime { get; set; } = UtilDateTime.ZeroDateTime;
    }
}
