/*
 * Drives a dialog for creating or editing one meal reservation and its items. Show loads the
 * reservation, fetches items for an existing Id, snapshots them, fills the model and the employee
 * description, then stores the close callback and makes the dialog visible. ConfirmDialog either
 * deletes the reservation when no items remain or validates and saves it, once per target employee
 * when several were selected. CancelDialog compares the current state with the snapshot before
 * closing. Both paths end in CloseAndNotify, which hides the dialog and invokes the callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Shared;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Canteen.MealReservations;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using FluentValidation;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Util;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Canteen.MealReservations.MealReservationDialog;

public sealed partial class MealReservationEditDialog : ComponentBase
{
    /// <summary>
    /// Set by each Show call and invoked by CloseAndNotify with the result and
    /// Model.MealReservation.
    /// </summary>
    private Action<DialogClosedResult, MealReservation2>? _closedCallback;

    /// <summary>
    /// Cleared by Show so the next render moves focus to the reservation date input once; it is set
    /// before the focus call so later renders skip it.
    /// </summary>
    private bool                _defaultFocusSet;

    [Inject]
    private IdProviderService          IdProvider           { get; set; } = null!;
    [Inject]
    private EmployeesSharedStateService EmployeesStateService { get; set; } = null!;
    [Inject]
    private IMealReservationRpc        MealReservationRpc { get; set; } = null!;
    [Inject]
    private IAppCommonsService         AppCommons { get; set; } = null!;
    [Inject]
    private ICommonsJsInterop          CommonsJs { get; set; } = null!;

    private AsFluentValidator Validator { get; set; } = null!;

    private bool IsVisible { get; set; }

    /// <summary>
    /// Item state as loaded, captured in LoadModelDataAsync before the model is built; CancelDialog
    /// diffs the current items against it.
    /// </summary>
    private IEnumerable<MealReservationItem2> _originalMealReservationItems = Enumerable.Empty<MealReservationItem2>();

    private MealReservationEditDialogModel Model { get; set; } = new();

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;

            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("reservation-date")}", true);
        }
    }

    private async void ConfirmDialog()
    {
        //si por una edición queda sin reservationItems, lo usamos para eliminar la reserva en total
        if (!Model.MealReservationItems.Any())
        {
            // This runs before validation, so a reservation whose items were all removed is
            // deleted even when other fields would fail validation, and the dialog closes as OpOk.
            // A failed delete is reported and leaves the dialog open.
            var deleteException = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                await MealReservationRpc.DeleteMealReservationsAsync(new[] { Model.MealReservation.Id });
            });

            if (deleteException != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved); 

            return;
        }

        if (!Validator.Context.Validate())
        {
            return;
        }


        List<(MealReservation2, IEnumerable<MealReservationItem2>)> toSaveItems = new ();

        // With several selected employees, the template reservation and its items are
        // shallow-copied per employee so each save carries its own IdEmployee; for example, three
        // ids yield three entries and three SaveMealReservationAsync calls, sent one after
        // another.
        if (Model.IdTargetEmployeesForCreation.Any())
        {
            foreach (var idEmployee in Model.IdTargetEmployeesForCreation)
            {
                var newModel = UtilReflection.ShallowCopy(Model.MealReservation);

                newModel.IdEmployee = idEmployee;

                var newModelItems = Model.MealReservationItems.Select(o => UtilReflection.ShallowCopy(o)).ToList();

                toSaveItems.Add((newModel, newModelItems));
            }
        }
        else
        {
            // For a single employee, a guest or an existing reservation, the model's own objects
            // are saved as they are.
            toSaveItems.Add((Model.MealReservation, Model.MealReservationItems));
        }



        // An exception in any save stops the loop and leaves the dialog open; saves already sent
        // earlier in the loop are not rolled back by this method.
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            foreach (var (mealReservation, mealReservationItems) in toSaveItems)
            {
                await MealReservationRpc.SaveMealReservationAsync(mealReservation, mealReservationItems);
            }
        });

        if (exception != null)
        {
            return;
        }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // True only when the item collection shows no changes against the loaded snapshot and the
        // validation context reports no edited field; only then does the dialog close without
        // asking.
        var justVerifyModelEquals = !UtilModel.DetectCollectionUpdateOperations(_originalMealReservationItems, Model.MealReservationItems).HasChanges && !Validator.Context.IsModified();

        if (justVerifyModelEquals)
        {
            CloseAndNotify(DialogClosedResult.Cancel);

            return;
        }

        // Otherwise the dialog closes only if the user confirms discarding the changes.
        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }

    /// <summary>
    /// Clearing the items makes the next ConfirmDialog delete the whole reservation instead of
    /// saving it.
    /// </summary>
    private void HandleDeleteAllItems()
    {
        if (!Model.MealReservationItems.Any())
        {
            return;
        }

        Model.MealReservationItems = Enumerable.Empty<MealReservationItem2>();

        StateHasChanged();
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();

        // In the multi-employee case this passes the template reservation, not the per-employee
        // copies that were saved.
        _closedCallback?.Invoke(result, Model.MealReservation);
    }

    private void Hide()
    {
        IsVisible = false;

        StateHasChanged();
    }

    private async Task LoadModelDataAsync(MealReservation2 mealReservation, IEnumerable<long> idEmployees)
    {
        var items = Enumerable.Empty<MealReservationItem2>();

        // New reservations start with no items and skip the fetch.
        if (mealReservation.Id > 0)
        {
            items = await MealReservationRpc.GetMealReservationItemsAsync(mealReservation.Id);
        }

        _originalMealReservationItems = items.ShallowCopyCollection();

        Model = new MealReservationEditDialogModel(mealReservation, items);

        // Only an Id of exactly 0 gets the employee preselection; a negative Id falls to the else
        // branch even though IsNewEntity treats it as new.
        if (mealReservation.Id == 0)
        {
            // One id is written straight into the reservation and described by name; several ids
            // are kept for per-employee creation and described by a count.
            if (idEmployees?.Count() == 1)
            {
                mealReservation.IdEmployee = idEmployees.Single();

                Model.EmployeesSelectionDescription = (await EmployeesStateService.GetEntityAsync(idEmployees.First())).GetLastFirstName();
            }
            else if (idEmployees?.Count() > 1)
            {
                Model.IdTargetEmployeesForCreation = idEmployees;

                Model.EmployeesSelectionDescription = string.Format(AppStrings.Commons_EmployeesCountSelected, idEmployees.Count());
            }
        }
        else
        {
            // For an existing reservation without an employee, the description stays empty, so the
            // validator then requires a guest name.
            if (mealReservation.IdEmployee != null)
            {
                Model.EmployeesSelectionDescription = (await EmployeesStateService.GetEntityAsync(mealReservation.IdEmployee.Value)).GetLastFirstName();
            }
        }
    }

    public async Task Show(IEnumerable<long> idEmployees, MealReservation2 entity, Action<DialogClosedResult, MealReservation2>? closedCallback = null)
    {
        _defaultFocusSet = false;

        IdProvider.Reset();

        // The model is loaded before the callback is stored and the dialog is made visible, so an
        // exception from the load leaves the dialog hidden.
        await LoadModelDataAsync(entity, idEmployees);

        _closedCallback = closedCallback;

        IsVisible = true;

        StateHasChanged();
    }
}

public class MealReservationEditDialogModel
{
    public MealReservationEditDialogModel()
    {
        MealReservation = new();

        MealReservationItems = Enumerable.Empty<MealReservationItem2>();
    }

    public MealReservationEditDialogModel(MealReservation2 mealReservation, IEnumerable<MealReservationItem2> mealReservationItems)
    {
        MealReservation = mealReservation;

        MealReservationItems = mealReservationItems;
    }

    public MealReservation2 MealReservation { get; set; }

    public bool IsDuplicatedForValidation { get; set; }

    public IEnumerable<MealReservationItem2> MealReservationItems { get; set; }

    /// <summary>
    /// Negative Ids also count as new here.
    /// </summary>
    public bool IsNewEntity => MealReservation.Id <= 0;

    public string EmployeesSelectionDescription { get; set; } = string.Empty;

    public IEnumerable<long> IdTargetEmployeesForCreation { get; set; } = Enumerable.Empty<long>();
}

public class MealReservationEditDialogValidator : AbstractValidator<MealReservationEditDialogModel>
{
    public MealReservationEditDialogValidator()
    {
        // An employee selection or a guest name must be present, because each field is required
        // only while the other is empty. For example, a guest name with no employees turns this
        // rule off and checks the name for being non-empty and at most 50 characters.
        RuleFor(data => data.EmployeesSelectionDescription)
            .NotEmpty()
            .When(data => data.MealReservation.GuestName == string.Empty);

        RuleFor(data => data.MealReservation.GuestName)
            .Cascade(CascadeMode.Stop)
            .NotEmpty().WithMessage(AppStrings.Validation_GenericFieldRequired)
            .MaximumLength(50).WithMessage(o => string.Format(AppStrings.Validation_MaximumLength, 50))
            .When(data => data.EmployeesSelectionDescription == string.Empty);
    }
}
