/*
 * Lets the user choose a planning configuration, or picks it without showing anything when only
 * one exists. Show applies an optional title, loads configurations through the wait-and-catch
 * wrapper and preselects the given id or the first entry. Confirm validates the model and passes
 * the chosen id to the callback; Cancel passes null.
 */
using FluentValidation;

using Microsoft.AspNetCore.Components;

using Gallerio.Zenrinia.DomainModel.Planning;

using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningConfigurationSelection;

public sealed partial class PlanningConfigurationSelectionDialog : ComponentBase
{
    [Inject] private IdProviderService IdProvider { get; set; }
    [Inject] private IAppCommonsService AppCommons { get; set; }
    [Inject] private PlanningConfigurationsSharedStateService PlanningConfigurationsState { get; set; }

    private Action<DialogClosedEventArgs, long?> _callback;

    /// <summary>
    /// Replaced only by a non-blank title from Show and never reset, so a custom title stays for
    /// later openings.
    /// </summary>
    public string Title { get; set; } = MainStrings.PlanningConfigurationSelection_Title;

    private bool IsVisible { get; set; }

    private PlanningConfigurationSelectionModel Model { get; set; } = new();

    private Bases.Validation.AsFluentValidator Validator { get; set; }

    private void ConfirmDialog()
    {
        if (!Validator.Context.Validate())
        {
            return;
        }

        _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok), Model.IdPlanningConfiguration);
        Hide();
    }

    private void CancelDialog()
    {
        _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Cancel), null);
        Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private async Task SetupModelAsync(long? idPlanningConfiguration)
    {
        var planningConfigurations = await PlanningConfigurationsState.GetEntitiesAsync();
        // The given id wins; otherwise the first loaded configuration's id is used, and with no
        // configurations it stays null.
        Model = new PlanningConfigurationSelectionModel
        {
            IdPlanningConfiguration = idPlanningConfiguration ?? planningConfigurations.FirstOrDefault()?.Id,
            PlanningConfigurations = planningConfigurations.ToValueLabels()
        };
    }

    /// <summary>
    /// The method is async void, so results reach the caller only through the callback.
    /// </summary>
    public async void Show(string? title, long? idDefaultPlanningConfiguration, Action<DialogClosedEventArgs, long?> callback)
    {
        _callback = callback;

        if (!string.IsNullOrWhiteSpace(title))
        {
            Title = title;
        }

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                     async () =>
                                                                     {
                                                                         await SetupModelAsync(idDefaultPlanningConfiguration);
                                                                     });

        // With exactly one configuration, Ok is reported immediately without validation or
        // display; with none, the dialog opens and validation rejects the null id.
        if (Model.PlanningConfigurations.Count() == 1)
        {
            _callback?.Invoke(new DialogClosedEventArgs(DialogResult.Ok), Model.IdPlanningConfiguration);
            return;
        }

        IsVisible = true;
        StateHasChanged();
    }
}
