/*
 * Edits one MealVoice2 in a modal dialog. Show wraps the entity in a fresh model, loads the meal
 * category options and makes the dialog visible, and the next render focuses the name input.
 * Confirm runs the validator, whose name rule checks the stored meal voices for duplicates, then
 * saves through MealVoicesSharedStateService. Confirm and cancel both end in CloseAndNotify, which
 * hides the dialog and passes the result and the model's entity to the callback given to Show.
 */
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Canteen;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util.Validation;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Canteen;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Canteen.MealVoices;

/// <summary>
/// Pairs the entity being edited with the category options offered for it; the parameterless
/// constructor backs the dialog's initial Model before Show replaces it.
/// </summary>
public class MealVoiceEditDialogModel
{
    private readonly MealVoice2 _mealVoice;

    public MealVoiceEditDialogModel()
    {
        _mealVoice = new MealVoice2();
    }

    public MealVoiceEditDialogModel(MealVoice2 mealVoice)
    {
        _mealVoice = mealVoice;
    }

    public MealVoice2 MealVoice => _mealVoice;
    /// <summary>
    /// An Id of 0 marks an entity not yet saved.
    /// </summary>
    public bool IsNewEntity => MealVoice.Id == 0;

    /// <summary>
    /// Starts empty rather than null, so the picker can enumerate it before LoadMealCategoriesAsync
    /// completes.
    /// </summary>
    public IEnumerable<LongValueLabel> MealCategories { get; set; } = Enumerable.Empty<LongValueLabel>();
}

public class MealVoiceEditDialogModelValidator : AbstractValidator<MealVoiceEditDialogModel>
{
    private readonly MealVoicesSharedStateService _mealVoicesState;

    public MealVoiceEditDialogModelValidator(MealVoicesSharedStateService mealVoicesState)
    {
        _mealVoicesState = mealVoicesState;

        // With the Stop cascade, the duplicate lookup, which fetches every stored entity, runs
        // only after the name passes the string checks.
        RuleFor(data => data.MealVoice.Name)
            .Cascade(CascadeMode.Stop)
            .AddValidateString(maxLength: 50)
            .MustAsync(HasNoDuplicatedNameAsync).WithMessage(AppStrings.Validation_NameAlreadyInUse);

        // NotEmpty rejects 0 for a long, so an unselected category fails here.
        RuleFor(data => data.MealVoice.IdMealCategory)
            .NotEmpty()
            .WithMessage(AppStrings.Validation_GenericFieldRequired);
    }

    /// <summary>
    /// Returns false when another stored meal voice has a name that UtilValidation.SameName
    /// matches. The Id test skips the entity itself, so re-saving voice 5 under its own name
    /// passes, while a new entity with Id 0 is compared against all stored ones.
    /// </summary>
    private async Task<bool> HasNoDuplicatedNameAsync(MealVoiceEditDialogModel model, string _, CancellationToken __)
    {
        var entities = await _mealVoicesState.GetEntitiesAsync();
        return !entities.Any(o => o.Id != model.MealVoice.Id
                                  && UtilValidation.SameName(o.Name, model.MealVoice.Name));
    }
}

public sealed partial class MealVoiceEditDialog : ComponentBase
{
    private MealVoiceEditDialogModel Model { get; set; } = new();

    [Inject]
    private IAppCommonsService AppCommons { get; set; } = null!;

    [Inject]
    private IdProviderService IdProvider { get; set; } = null!;

    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; } = null!;

    [Inject]
    private MealVoicesSharedStateService MealVoicesSharedState { get; set; } = null!;

    [Inject]
    private MealCategoriesSharedStateService MealCategoriesSharedState { get; set; } = null!;

    private bool IsVisible { get; set; }

    private Action<DialogClosedResult, MealVoice2>? _closedCallback;
    private bool _defaultFocusSet;
    private AsFluentValidator Validator { get; set; } = null!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // Show clears this flag, so focus is set once after each opening and not on every render.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"));
        }
    }

    private async void ConfirmDialog()
    {
        var isValid = await Validator.ValidateAsync();
        if (!isValid) return;

        var entity = Model.MealVoice;
        var operationResult = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
            RequestedOperationType.Processing,
            async () => { entity = await MealVoicesSharedState.SaveEntityAsync(entity); });
        // A non-null result from the facade means the save failed, so the dialog stays open with
        // the user's input.
        if (operationResult != null) return;

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        // An unmodified form closes at once; otherwise closing waits until the user confirms
        // discarding the changes.
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }
        else
        {
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        _closedCallback?.Invoke(result, Model.MealVoice);
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    private void HandleIdMealCategoryChanged(long idMealCategory)
    {
        // Skips the assignment when the picker reports the value already held.
        if (Model.MealVoice.IdMealCategory == idMealCategory) return;
        Model.MealVoice.IdMealCategory = idMealCategory;
    }

    private async Task LoadMealCategoriesAsync()
    {
        var mealCategories = await MealCategoriesSharedState.GetEntitiesAsync();
        Model.MealCategories = mealCategories.ToValueLabels();
    }

    public async void Show(MealVoice2 mealVoice, Action<DialogClosedResult, MealVoice2>? closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();

        Model = new MealVoiceEditDialogModel(mealVoice);

        // Categories load before the dialog becomes visible, so the picker opens with its options
        // filled.
        await LoadMealCategoriesAsync();

        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}
