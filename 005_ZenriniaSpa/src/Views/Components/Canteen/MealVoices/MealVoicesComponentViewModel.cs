/*
 * Grid view model for meal voices, built on the shared-state grid base. It also loads meal
 * category labels into a static dictionary on MealVoiceDataView and reloads them whenever the
 * category shared state changes. The category subscription is made during init and removed during
 * dispose.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.Dto.Canteen;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Zenrinia.Commons;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.DataViews.Canteen;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Components.Companies;

namespace Zenrinia.Spa.Views.Components.Canteen.MealVoices
{
    public class MealVoicesComponentViewModel : BaseSharedStateGridViewModel<MealVoiceDataView, MealVoice2>
    {
        /// <summary>
        /// Source of the meal categories whose labels the voice rows display.
        /// </summary>
        private readonly MealCategoriesSharedStateService _mealCategoriesStateService;
        
        public MealVoicesComponentViewModel(IAppCommonsService appCommonsService, MealCategoriesSharedStateService mealCategoriesStateService, MealVoicesSharedStateService mealVoicesSharedState) : base(appCommonsService, mealVoicesSharedState)
        {
            _mealCategoriesStateService = mealCategoriesStateService;
        }

        protected override async Task OnInitAsync()
        {
            // Base init runs first, then the first label load, and only then the subscription to
            // category changes.
            await base.OnInitAsync();
            await LoadMealCategoriesAsync();
            _mealCategoriesStateService.Subscribe(HandleCustomersStateChanged);
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            _mealCategoriesStateService.Unsubscribe(HandleCustomersStateChanged);
        }

        private async Task LoadMealCategoriesAsync()
        {
            // Converts the categories to value/label pairs and keys the dictionary by value. The
            // property is static, so every MealVoiceDataView instance shares the same labels.
            MealVoiceDataView.MealCategoriesLabels = (await _mealCategoriesStateService.GetEntitiesAsync()).ToValueLabels().ToDictionary((o) => o.Value!.Value, (o) => o.Label);
            // Raises DataChanged so the grid re-renders with the new labels.
            NotifyDataChanged();
        }

        private Task HandleCustomersStateChanged(StateChangedEventArgs a)
        {
            // The event args are not inspected; any category change triggers a full label reload.
            return LoadMealCategoriesAsync();
        }
    }
}
