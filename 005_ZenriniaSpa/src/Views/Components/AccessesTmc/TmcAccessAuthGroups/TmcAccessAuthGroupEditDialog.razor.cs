/*
 * Shows a modal dialog for creating, copying or editing a TMC access authorization group and
 * saving it through the shared state service. Show loads the terminal and week model lists, builds
 * a new dialog model, stores the close callback and makes the dialog visible. BuildRenderTree then
 * draws the window by hand: a validated form for name, access terminal and logic id, followed by
 * eight week model drop-down rows. Confirming validates the form, keeps only the rows with a
 * chosen week model and saves. Closing hides the dialog and reports the result and the entity to
 * the caller's callback.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessAuthGroups;

public class TmcAccessAuthGroupEditDialog : ComponentBase
{
    [Inject] IAppCommonsService AppCommons { get; set; } = null!;
    [Inject] IdProviderService IdProvider { get; set; } = null!;
    [Inject] ICommonsJsInterop CommonsJs { get; set; } = null!;
    [Inject] TmcAccessAuthGroupsSharedStateService TmcAccessAuthGroupsState { get; set; } = null!;
    [Inject] GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;
    [Inject] ClockingTerminalsSharedStateService ClockingTerminalsSharedState { get; set; } = null!;
    [Inject] TmcAccessWeekModelsSharedStateService TmcAccessWeekModelsSharedState { get; set; } = null!;
    /// <summary>
    /// Replaced by a new instance on every Show, so form fields always bind to the entity that was
    /// last passed in; the default empty model only serves renders that happen before the first
    /// Show.
    /// </summary>
    TmcAccessAuthGroupEditDialogModel Model { get; set; } = new();
    bool IsVisible { get; set; }
    /// <summary>
    /// Stored by Show and invoked by CloseAndNotify. It stays null when the caller passes no
    /// callback, and in that case closing only hides the dialog.
    /// </summary>
    Action<DialogClosedResult, TmcAccessAuthGroup>? _closedCallback;
    bool _defaultFocusSet;
    /// <summary>
    /// Assigned through the component reference capture in BuildForm, so it is only usable once the
    /// form has rendered; ConfirmDialog and CancelDialog depend on it.
    /// </summary>
    AsFluentValidator Validator { get; set; } = null!;

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        // Forzar que el foco se pone en el primer control tras mostrar el dialogo
        if (!_defaultFocusSet)
        {
            // Setting the flag before the focus call means focus is requested once per Show, since
            // Show clears the flag again. Later renders leave focus wherever the user put it.
            _defaultFocusSet = true;
            // Uses the same "name" key that BuildForm gives the name text box, so the selector
            // targets that input.
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Nothing is rendered while hidden, so AsWindowBase is only created when visible and
        // always receives true for IsVisible.
        if (!IsVisible)
            return;

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "450px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-tmc-access-auth-group-edit-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        // Title and content are passed as RenderFragment delegates. Their sequence numbers
        // continue the fixed numbering used in this method so Blazor's diff can match each call
        // site across renders.
        builder.AddAttribute(5, "Title", (RenderFragment)BuildTitle);
        builder.AddAttribute(8, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }
    void BuildTitle(RenderTreeBuilder builder)
    {
        if (Model.IsNewEntity)
        {
            builder.AddContent(6, MainStrings.TmcAccessAuthGroupEditDialog_TitleNew);
            return;
        }
        // An existing group shows the entity label followed by its id, for example a group with Id
        // 42 gives "... - [ID 42]".
        builder.AddContent(7, HtmlHelper.ToHtml(new[] { DataStrings.TmcAccessAuthGroup, " - [ID ", Model.TmcAccessAuthGroup.Id.ToString(), "]" }));
    }
    void BuildContent(RenderTreeBuilder builder)
    {
        // Formulario
        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "as-tmc-access-auth-group-edit-dialog__form-container");
        builder.OpenComponent<AsEditForm>(11);
        builder.AddAttribute(12, "Model", Model);
        builder.AddAttribute(13, "ChildContent", (RenderFragment)BuildForm);
        builder.CloseComponent();
        builder.CloseElement();

        // Titulo de la lista de modelos semanales
        builder.OpenElement(49, "div");
        builder.AddAttribute(50, "class", "as-tmc-access-auth-group-edit-dialog__list-title as-form-labels");
        builder.OpenElement(51, "label");
        builder.AddContent(52, MainStrings.TmcAccessAuthGroupEditDialog_AssignedWeekModels);
        builder.CloseElement();
        builder.CloseElement();

        // Lista de modelos semanales
        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "as-tmc-access-auth-group-edit-dialog__list-container");
        // Model.Items always holds eight slots, so eight rows are drawn. Every iteration reuses
        // the same sequence numbers, which Blazor accepts inside a loop.
        foreach (var item in Model.Items)
        {
            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "as-tmc-access-auth-group-edit-dialog__list-item");
            builder.OpenComponent<AsDropDownList<ValueLabelItem, long>>(58);
            builder.AddAttribute(59, "Data", Model.TmcAccessWeekModels);
            builder.AddAttribute(60, "AddEmptyItem", true);
            builder.AddAttribute(61, "Value", item.IdTmcAccessWeekModel);
            // The new value is written straight into the item object. For an existing group these
            // are the same objects held in the entity's Items list.
            builder.AddAttribute(62, "ValueChanged", EventCallback.Factory.Create<long>(this, value => item.IdTmcAccessWeekModel = value));
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.CloseElement();

        // Botones
        builder.OpenComponent<DefaultWindowButtons>(64);
        builder.AddAttribute(65, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(66, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }
    void BuildForm(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsFluentValidator>(14);
        // Keeps a reference to the validator component so ConfirmDialog can run ValidateAsync and
        // CancelDialog can read the edit context.
        builder.AddComponentReferenceCapture(15, value => Validator = (AsFluentValidator)value);
        builder.CloseComponent();

        builder.OpenElement(17, "fieldset");
        builder.AddAttribute(18, "class", "as-tmc-access-auth-group-edit-dialog__form grid-form");

        // Nombre
        builder.OpenElement(19, "div");
        builder.AddAttribute(20, "class", "as-tmc-access-auth-group-edit-dialog__name");
        builder.OpenComponent<AsTextBox>(21);
        builder.AddAttribute(22, "Id", IdProvider.GetId("name"));
        builder.AddAttribute(23, "Label", DataStrings.TmcAccessAuthGroups_Name);
        // The expression tells the control which model field its validation messages belong to,
        // here the group name checked by TmcAccessAuthGroupEditDialogModelValidator.
        builder.AddAttribute(24, "Validate", (Expression<Func<string>>)(() => Model.TmcAccessAuthGroup.Name));
        builder.AddAttribute(25, "Value", Model.TmcAccessAuthGroup.Name);
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.TmcAccessAuthGroup.Name = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Terminal de acceso
        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "as-tmc-access-auth-group-edit-dialog__access-clocking-terminal");
        builder.OpenComponent<AsDropDownList<LongValueLabel, long>>(30);
        builder.AddAttribute(31, "Id", IdProvider.GetId("id-clocking-terminal"));
        builder.AddAttribute(32, "Data", Model.AccessClockingTerminals);
        builder.AddAttribute(33, "Label", DataStrings.TmcAccessAuthGroups_IdClockingTerminal);
        builder.AddAttribute(34, "AddEmptyItem", true);
        builder.AddAttribute(35, "Validate", (Expression<Func<long>>)(() => Model.TmcAccessAuthGroup.IdClockingTerminal));
        builder.AddAttribute(36, "Value", Model.TmcAccessAuthGroup.IdClockingTerminal);
        builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.TmcAccessAuthGroup.IdClockingTerminal = value));
        builder.CloseComponent();
        builder.CloseElement();

        // Identificador logico
        builder.OpenElement(39, "div");
        builder.AddAttribute(40, "class", "as-tmc-access-auth-group-edit-dialog__logic-id");
        builder.OpenComponent<AsDropDownList<ValueLabelItem, int>>(41);
        builder.AddAttribute(42, "Id", IdProvider.GetId("logic-id"));
        // The options are the logic ids 0 to 20 built by the dialog model. This list has no empty
        // item, so a value is always selected.
        builder.AddAttribute(43, "Data", Model.LogicIds);
        builder.AddAttribute(44, "Label", DataStrings.TmcAccessAuthGroups_LogicId);
        builder.AddAttribute(45, "Validate", (Expression<Func<int>>)(() => Model.TmcAccessAuthGroup.LogicId));
        builder.AddAttribute(46, "Value", Model.TmcAccessAuthGroup.LogicId);
        builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.TmcAccessAuthGroup.LogicId = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Returns early and keeps the dialog open if validation fails. Otherwise it copies into the
    /// entity only the rows whose week model id is above 0, which drops the empty slots. For
    /// example, three chosen rows out of eight give an Items list of three.
    /// </summary>
    async void ConfirmDialog()
    {
        // Valida el formulario
        if (!await Validator.ValidateAsync())
            return;

        // Realiza la operacion
        Model.TmcAccessAuthGroup.Items = Model.Items.Where(o => o.IdTmcAccessWeekModel > 0).ToList();
        // Any exception is caught and returned rather than thrown; a null result means the save
        // succeeded.
        var exception = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            await TmcAccessAuthGroupsState.SaveEntityAsync(Model.TmcAccessAuthGroup);
        });

        // Terminar si se ha producido algun error al realizar la operacion a la que estamos respondiendo
        // En estos casos el metodo que ha notificado ya ha mostrado el mensaje de error correspondiente
        if (exception != null)
            return;

        // Ok
        CloseAndNotify(DialogClosedResult.Saved);
    }
    /// <summary>
    /// An unmodified form closes at once. A modified form closes only after the user accepts the
    /// unsaved-changes confirmation; declining leaves the dialog open.
    /// </summary>
    void CancelDialog()
    {
        // Si el formulario no ha cambiado de estado original se cierra sin mas..
        if (!Validator.Context.IsModified())
        {
            CloseAndNotify(DialogClosedResult.Saved);
            return;
        }
        // Si hay cambios en le estado original, se pregunta si realmente desean perderse los cambios
        GlobalDialogsState.ShowConfirmUnsavedChanges(
            () =>
            {
                CloseAndNotify(DialogClosedResult.Saved);
            }
            );
    }
    /// <summary>
    /// Hides the dialog before invoking the callback, so the caller receives the entity after the
    /// dialog has left the screen.
    /// </summary>
    void CloseAndNotify(DialogClosedResult result)
    {
        Hide();
        _closedCallback?.Invoke(result, Model.TmcAccessAuthGroup);
    }
    void Hide()
    {
        IsVisible = false;
        // Hide is reached from async work and from the global confirmation dialog, so the
        // re-render has to be requested explicitly.
        StateHasChanged();
    }
    /// <summary>
    /// Reads both shared state lists before building the model, so the drop-downs already have
    /// their options on the first visible render.
    /// </summary>
    async Task LoadModelDataAsync(TmcAccessAuthGroup tmcAccessAuthGroup, long? idCopyFromTmcAccessAuthGroup)
    {
        // Los terminales de acceso, basados en los registros horarios dados de alta
        var clockingTerminals = await ClockingTerminalsSharedState.GetEntitiesAsync();
        // Only terminals of the Access type are offered as access terminals.
        var accessClockingTerminals =
            clockingTerminals.Where(o => o.TerminalType == ClockingTerminalType2.Access).ToValueLabels();

        // Los modelos semanales
        var tmcAccessWeekModels = (await TmcAccessWeekModelsSharedState.GetEntitiesAsync()).ToValueLabels();

        // Preparar los datos especificos del tipo de ejecucion del dialogo
        if (tmcAccessAuthGroup.Id == 0 && idCopyFromTmcAccessAuthGroup.HasValue)
        {
            // For a copy (Id 0 and a source id given), the item ids and their link to the group
            // are reset to 0 so saving creates new items instead of pointing at the source group's
            // rows.
            foreach (var item in tmcAccessAuthGroup.Items)
            {
                // Los identificadores deben establecerse de nuevo tras hacer la copia
                item.IdTmcAccessAuthGroup = 0;
                item.Id = 0;
            }
        }

        // The model keeps references to the passed entity and its items rather than copies, so
        // every edit goes directly into that entity.
        Model = new TmcAccessAuthGroupEditDialogModel(tmcAccessAuthGroup)
        {
            AccessClockingTerminals = accessClockingTerminals,
            TmcAccessWeekModels = tmcAccessWeekModels
        };
    }
    /// <summary>
    /// The order matters. The focus flag and the id provider are reset, the data is loaded, and
    /// only then is the callback stored and the dialog made visible. This keeps the first visible
    /// render from showing an outdated model.
    /// </summary>
    public async void Show(TmcAccessAuthGroup tmcAccessAuthGroup, long? idCopyFromTmcAccessAuthGroup, Action<DialogClosedResult, TmcAccessAuthGroup>? closedCallback = null)
    {
        _defaultFocusSet = false;
        IdProvider.Reset();
        await LoadModelDataAsync(tmcAccessAuthGroup, idCopyFromTmcAccessAuthGroup);
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }
}
