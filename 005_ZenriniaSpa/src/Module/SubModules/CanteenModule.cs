/*
 * Registers the canteen screens. It adds scoped shared state services for meal categories and meal
 * voices, transient validators for the category, voice, reservation and reservation item dialogs,
 * and transient view models for the categories, voices and reservations lists.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Zenrinia.Commons.DependencyInjection;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.Views.Components.Canteen.MealCategories;
using Zenrinia.Spa.Views.Components.Canteen.MealReservations;
using Zenrinia.Spa.Views.Components.Canteen.MealVoices;
using FluentValidation;
using Zenrinia.Spa.Views.Components.Canteen.MealReservationItems;
using Zenrinia.Spa.Views.Components.Canteen.MealReservations.MealReservationDialog;

namespace Zenrinia.Spa.Module.SubModules;

internal class CanteenModule : IDependencyInjectionModule
{
    public void ContributeServices(IServiceCollection services, IConfiguration configuration)
    {
        
        #region State Services
        
        // Scoped, so the same instance of each is shared by every component and dialog that
        // injects it, including the transient view models registered below.
        services.AddScoped<MealCategoriesSharedStateService>();
        services.AddScoped<MealVoicesSharedStateService>();
        
        #endregion 
        
        #region Validators

        services.AddTransient<IValidator<MealCategoryEditDialogModel>, MealCategoryEditDialogModelValidator>();
        
        services.AddTransient<IValidator<MealVoiceEditDialogModel>, MealVoiceEditDialogModelValidator>();

        // Bound to the exact dialog model type; the validator class name does not affect which
        // model it is returned for.
        services.AddTransient<IValidator<MealReservationEditDialogModel>, MealReservationEditDialogValidator>();
      
        services.AddTransient<IValidator<MealReservationItemEditDialogModel>, MealReservationItemEditDialogValidator>();

        #endregion

        #region View Models

        services.AddTransient<MealCategoriesComponentViewModel>();

        services.AddTransient<MealVoicesComponentViewModel>();

        services.AddTransient<MealReservationsComponentViewModel>();

        #endregion
    }
}
