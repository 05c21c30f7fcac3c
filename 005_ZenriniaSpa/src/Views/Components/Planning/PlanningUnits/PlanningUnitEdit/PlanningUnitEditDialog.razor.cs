/*
 * Shows a modal dialog for creating or editing a planning unit, spread over three tabs: general
 * data, configuration and required competences, and opening times. A caller passes an entity and
 * an optional callback to Show, which loads competences and planning configurations into a fresh
 * dialog model and then makes the window visible. Form fields write straight into the model, and a
 * fluent validator captured during rendering checks them. OK validates the model, saves it through
 * the planning units state service and closes the dialog. Cancel closes the dialog, asking first
 * when there are unsaved changes, and both paths report the result and the entity to the stored
 * callback.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Planning;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.State.Planning;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Window;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Application.Dialogs;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Planning.PlanningUnits.PlanningUnitEdit
{
    /// <summary>
    /// Builds its markup in code with fixed render-tree sequence numbers per call site, which lets
    /// Blazor match elements between renders; any new element needs its own unused number.
    /// </summary>
    public class PlanningUnitEditDialog : ComponentBase
    {
        #region Public (methods - "partial" implemenations)

        /// <summary>
        /// After the first render that follows Show, the browser moves focus to the name input
        /// once.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // The flag is set before the JS call, so later renders skip the focus step until Show
            // clears the flag again.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                // The selector is built from the same IdProvider key, "name", that
                // BuildPlanningUnitTab gives the name text box, so both places must keep using
                // that key.
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
            }
        }

        #endregion

        #region Private (fields)

        /// <summary>
        /// Set by Show and invoked by CloseAndNotify; it may be null, in which case closing just
        /// hides the dialog.
        /// </summary>
        private Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Planning.PlanningUnit2> _closedCallback;
        /// <summary>
        /// Cleared by Show and set by OnAfterRender, which limits the default focus to one attempt
        /// per opening.
        /// </summary>
        private bool _defaultFocusSet;

        #endregion

        #region Private (properties)

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private PlanningUnitsSharedStateService PlanningUnitsState { get; set; }

        [Inject]
        private PlanningConfigurationsSharedStateService PlanningConfigurationsState { get; set; }

        [Inject]
        private EmployeeCompetencesSharedStateService EmployeeCompetencesState { get; set; }

        /// <summary>
        /// Replaced as a whole by LoadModelDataAsync on every Show, so nothing edited in an earlier
        /// opening carries over.
        /// </summary>
        private PlanningUnitEditDialogModel Model { get; set; } = new PlanningUnitEditDialogModel();

        /// <summary>
        /// Controls whether BuildRenderTree emits the window at all; while it is false the form and
        /// its captured components are not rendered.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Captured by BuildForm; ConfirmDialog and CancelDialog use it, so they rely on the form
        /// having been rendered at least once.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Componente del diálogo para mostrar el mapa de geolocalización.
        /// </summary>
        private GeolocationMapDialog GeolocationMapDialog { get; set; }

        /// <summary>
        /// Captured from the grid in the configuration tab; it stays null until that grid has
        /// rendered, which is why the delete button's enabled state uses a null-conditional check.
        /// </summary>
        private AsSimpleGrid<Zenrinia.Commons.Collections.LongValueLabel> RequiredCompetencesGrid { get; set; }

        #endregion

        #region Protected (methods - rendering)

        /// <summary>
        /// The window is rendered only while visible, but the map dialog is rendered every time so
        /// that its reference stays captured and can be opened from the planning unit tab.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (IsVisible)
            {
                // Title and Content are passed as render fragments, so they are rebuilt from the
                // current Model on each render of the window.
                builder.OpenComponent<AsWindowBase>(0);
                builder.AddAttribute(1, "IsModal", true);
                builder.AddAttribute(2, "CssClass", "as-planning-unit-edit-dialog");
                builder.AddAttribute(3, "IsVisible", IsVisible);
                builder.AddAttribute(4, "Title", (RenderFragment)BuildTitle);
                builder.AddAttribute(7, "Content", (RenderFragment)BuildContent);
                builder.CloseComponent();
            }

            // The map dialog sits outside the IsVisible block, so hiding the edit window does not
            // tear it down.
            builder.OpenComponent<GeolocationMapDialog>(180);
            builder.AddComponentReferenceCapture(181, value => GeolocationMapDialog = (GeolocationMapDialog)value);
            builder.CloseComponent();
        }

        #endregion

        #region Private (methods - rendering)

        /// <summary>
        /// A new entity shows the localized "new" title; otherwise the title combines the planning
        /// unit label with its id, for example the label followed by " - [ID 42]" for Id 42.
        /// </summary>
        private void BuildTitle(RenderTreeBuilder builder)
        {
            if (Model.IsNewEntity)
            {
                builder.AddContent(5, MainStrings.PlanningUnitEditDialog_TitleNew);
                return;
            }

            builder.AddContent(6, HtmlHelper.ToHtml(DataStrings.PlanningUnit, " - [ID ", Model.PlanningUnit.Id.ToString(), "]"));
        }

        /// <summary>
        /// The OK and Cancel buttons are placed after the edit form, not inside it; they call
        /// ConfirmDialog and CancelDialog directly instead of submitting the form.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(8);
            builder.AddAttribute(9, "Model", Model);
            builder.AddAttribute(10, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(177);
            builder.AddAttribute(178, "OnClickOk", EventCallback.Factory.Create(this, new Action(ConfirmDialog)));
            builder.AddAttribute(179, "OnClickCancel", EventCallback.Factory.Create(this, new Action(CancelDialog)));
            builder.CloseComponent();
        }

        /// <summary>
        /// The validator is the form's first child so that its reference exists before any tab
        /// content is interacted with.
        /// </summary>
        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(11);
            builder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenComponent<TelerikTabStrip>(14);
            builder.AddAttribute(15, "Class", "as-tab-strip");
            // PersistTabContent keeps the content of inactive tabs rendered, so fields and the
            // competences grid on other tabs stay alive while the user switches tabs.
            builder.AddAttribute(16, "PersistTabContent", true);
            builder.AddAttribute(17, "ChildContent", (RenderFragment)BuildTabs);
            builder.CloseComponent();
        }

        private void BuildTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(18);
            builder.AddAttribute(19, "Title", DataStrings.PlanningUnit);
            builder.AddAttribute(20, "ChildContent", (RenderFragment)BuildPlanningUnitTab);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(92);
            builder.AddAttribute(93, "Title", AppStrings.Commons_Configuration);
            builder.AddAttribute(94, "ChildContent", (RenderFragment)BuildConfigurationTab);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(149);
            builder.AddAttribute(150, "Title", AppStrings.Commons_Times);
            builder.AddAttribute(151, "ChildContent", (RenderFragment)BuildTimesTab);
            builder.CloseComponent();
        }

        /// <summary>
        /// Every field binds Value to a property of Model.PlanningUnit and writes changes straight
        /// back to it through ValueChanged; the Validate expression names that same property for
        /// the validator.
        /// </summary>
        private void BuildPlanningUnitTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(21, "fieldset");
            builder.AddAttribute(22, "class", "as-planning-unit-edit-dialog__form grid-form");

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "as-planning-unit-edit-dialog__hide-from-lists");
            builder.OpenComponent<AsCheckBox>(25);
            builder.AddAttribute(26, "Label", DataStrings.PlanningUnits_HideFromLists);
            builder.AddAttribute(27, "Value", Model.PlanningUnit.HideFromLists);
            builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.PlanningUnit.HideFromLists = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "as-planning-unit-edit-dialog__name");
            builder.OpenComponent<AsTextBox>(32);
            // This id is the target of the focus call in OnAfterRender.
            builder.AddAttribute(33, "Id", IdProvider.GetId("name"));
            builder.AddAttribute(34, "Label", DataStrings.PlanningUnits_Name);
            // The text boxes cap input length at 100 for the name, 10 for the code and 40 for the
            // telephone.
            builder.AddAttribute(35, "MaxLength", (int?)100);
            builder.AddAttribute(36, "Validate", (Expression<Func<string>>)(() => Model.PlanningUnit.Name));
            builder.AddAttribute(37, "Value", Model.PlanningUnit.Name);
            builder.AddAttribute(38, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.PlanningUnit.Name = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "as-planning-unit-edit-dialog__code");
            builder.OpenComponent<AsTextBox>(42);
            builder.AddAttribute(43, "Id", IdProvider.GetId("code"));
            builder.AddAttribute(44, "Label", DataStrings.PlanningUnits_Code);
            builder.AddAttribute(45, "MaxLength", (int?)10);
            builder.AddAttribute(46, "Validate", (Expression<Func<string>>)(() => Model.PlanningUnit.Code));
            builder.AddAttribute(47, "Value", Model.PlanningUnit.Code);
            builder.AddAttribute(48, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.PlanningUnit.Code = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "as-planning-unit-edit-dialog__telephone");
            builder.OpenComponent<AsTextBox>(52);
            builder.AddAttribute(53, "Label", DataStrings.PlanningUnits_Telephone);
            builder.AddAttribute(54, "MaxLength", (int?)40);
            builder.AddAttribute(55, "Validate", (Expression<Func<string>>)(() => Model.PlanningUnit.Telephone));
            builder.AddAttribute(56, "Value", Model.PlanningUnit.Telephone);
            builder.AddAttribute(57, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.PlanningUnit.Telephone = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(59, "div");
            builder.AddAttribute(60, "class", "as-planning-unit-edit-dialog__latitude");
            // Latitude and longitude are nullable, so either box can be left empty; both show five
            // decimals.
            builder.OpenComponent<AsNumericTextBox<double?>>(61);
            builder.AddAttribute(62, "Label", DataStrings.PlanningUnits_Latitude);
            builder.AddAttribute(63, "Decimals", 5);
            builder.AddAttribute(64, "Validate", (Expression<Func<double?>>)(() => Model.PlanningUnit.Latitude));
            builder.AddAttribute(65, "Value", Model.PlanningUnit.Latitude);
            builder.AddAttribute(66, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => Model.PlanningUnit.Latitude = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "as-planning-unit-edit-dialog__longitude");
            builder.OpenComponent<AsNumericTextBox<double?>>(70);
            builder.AddAttribute(71, "Label", DataStrings.PlanningUnits_Longitude);
            builder.AddAttribute(72, "Decimals", 5);
            builder.AddAttribute(73, "Validate", (Expression<Func<double?>>)(() => Model.PlanningUnit.Longitude));
            builder.AddAttribute(74, "Value", Model.PlanningUnit.Longitude);
            builder.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<double?>(this, value => Model.PlanningUnit.Longitude = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "as-planning-unit-edit-dialog__show-position-button");
            builder.OpenComponent<AsButton>(79);
            // Opens the map with the coordinates currently typed, even if they have not been
            // saved.
            builder.AddAttribute(80, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleOnShowGeolocationMapClick));
            builder.AddAttribute(81, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddContent(82, AppStrings.Commons_ShowGeolocationMap)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "as-planning-unit-edit-dialog__notes");
            builder.OpenComponent<AsTextArea>(86);
            builder.AddAttribute(87, "Label", DataStrings.PlanningUnits_Remarks);
            builder.AddAttribute(88, "Validate", (Expression<Func<string>>)(() => Model.PlanningUnit.Remarks));
            builder.AddAttribute(89, "Value", Model.PlanningUnit.Remarks);
            builder.AddAttribute(90, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.PlanningUnit.Remarks = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// The default configuration combo binds to the entity, while the competence combo binds
        /// only to a selection holder on the model, which the add button turns into a grid row.
        /// </summary>
        private void BuildConfigurationTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(95, "fieldset");
            builder.AddAttribute(96, "class", "as-planning-unit-edit-dialog__form grid-form");

            builder.OpenElement(97, "div");
            builder.AddAttribute(98, "class", "as-planning-unit-edit-dialog__default-planning-configuration");
            // The combo's choices come from Model.PlanningConfigurations, which LoadModelDataAsync
            // fills after the model is built.
            builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(99);
            builder.AddAttribute(100, "Label", DataStrings.PlanningUnits_IdDefaultPlanningConfiguration);
            builder.AddAttribute(101, "Data", Model.PlanningConfigurations);
            builder.AddAttribute(102, "Validate", (Expression<Func<long?>>)(() => Model.PlanningUnit.IdDefaultPlanningConfiguration));
            builder.AddAttribute(103, "Value", Model.PlanningUnit.IdDefaultPlanningConfiguration);
            builder.AddAttribute(104, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.PlanningUnit.IdDefaultPlanningConfiguration = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "as-planning-unit-edit-dialog__competences-section");
            builder.OpenElement(108, "div");
            builder.AddAttribute(109, "class", "as-planning-unit-edit-dialog__required-competences");

            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "as-planning-unit-edit-dialog__competences-items-title");
            builder.OpenComponent<AsLabel>(112);
            builder.AddAttribute(113, "Label", MainStrings.PlanningUnitEditDialog_RequiredCompetences);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(115, "div");
            builder.AddAttribute(116, "class", "as-planning-unit-edit-dialog__competences-selection");

            builder.OpenElement(117, "div");
            builder.AddAttribute(118, "class", "as-planning-unit-edit-dialog__required-competences-combobox");
            builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(119);
            builder.AddAttribute(120, "Data", Model.Competences);
            builder.AddAttribute(121, "Value", Model.IdSelectedRequiredCompetence);
            builder.AddAttribute(122, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedRequiredCompetence = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(124, "div");
            builder.AddAttribute(125, "class", "as-planning-unit-edit-dialog__required-competences-buttons");
            builder.OpenComponent<AsButton>(126);
            builder.AddAttribute(127, "IconClass", CssClasses.Info("fas fa-arrow-down"));
            builder.AddAttribute(128, "Title", AppStrings.Commons_AddEllipsis);
            builder.AddAttribute(129, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddRequiredCompetenceButtonClicked));
            builder.CloseComponent();
            builder.OpenComponent<AsButton>(131);
            builder.AddAttribute(132, "IconClass", "fas fa-trash-alt as-color-danger");
            // The grid reference is null on the first render, so the delete button starts
            // disabled; it is re-evaluated on each render that follows.
            builder.AddAttribute(133, "IsEnabled", RequiredCompetencesGrid?.HasSelection ?? false);
            builder.AddAttribute(134, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDeleteRequiredCompetenceButtonClicked));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(136, "div");
            builder.AddAttribute(137, "class", "as-planning-unit-edit-dialog__competences-items");
            builder.OpenComponent<AsSimpleGrid<LongValueLabel>>(138);
            builder.AddAttribute(139, "Columns", Model.RequiredCompetencesGridColumns);
            // Selecting a grid row triggers a re-render only so that the delete button's IsEnabled
            // above picks up the new selection.
            builder.AddAttribute(140, "SelectedItemChanged", EventCallback.Factory.Create<LongValueLabel>(this, () => StateHasChanged()));
            builder.AddAttribute(141, "ShowToolbar", false);
            // Rows are keyed by the competence id held in Value.
            builder.AddAttribute(142, "KeyField", "Value");
            builder.AddAttribute(143, "Items", Model.SelectedRequiredCompetences);
            // ItemsChanged writes the grid's list back into Model.SelectedRequiredCompetences,
            // keeping the model in step with changes made inside the grid.
            builder.AddAttribute(144, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<LongValueLabel>>(this, value => Model.SelectedRequiredCompetences = value));
            builder.AddAttribute(145, "ItemTemplate", (RenderFragment<SimpleGridItemContext<LongValueLabel>>)(context => itemBuilder => itemBuilder.AddContent(146, context.Item.Label)));
            builder.AddComponentReferenceCapture(147, value => RequiredCompetencesGrid = (AsSimpleGrid<LongValueLabel>)value);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Shows one table row per entry in Model.DaysTimeBands, each with an opening and a closing
        /// time in minutes.
        /// </summary>
        private void BuildTimesTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(152, "fieldset");
            builder.AddAttribute(153, "class", "as-planning-unit-edit-dialog__form grid-form");

            builder.OpenElement(154, "div");
            builder.AddAttribute(155, "class", "as-planning-unit-edit-dialog__opening-times-title");
            builder.OpenElement(156, "label");
            builder.AddContent(157, DataStrings.PlanningUnits_OpeningBands);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(159, "div");
            builder.AddAttribute(160, "class", "as-planning-unit-edit-dialog__opening-times-table");
            builder.OpenElement(161, "table");

            // The same sequence numbers repeat for every loop pass, and SetKey on Day lets the
            // diff tell the rows apart.
            foreach (var dayTimeBand in Model.DaysTimeBands)
            {
                builder.OpenElement(162, "tr");
                builder.SetKey(dayTimeBand.Day);

                builder.OpenElement(163, "td");
                // Day is used as a 1-based index into the labels: Day 1 reads index 0, and Day 7
                // reads index 6.
                builder.AddContent(164, Model.DayOfWeekLabels[dayTimeBand.Day - 1]);
                builder.CloseElement();

                builder.OpenElement(166, "td");
                builder.OpenComponent<AsDayTimeInput>(167);
                builder.AddAttribute(168, "Minutes", dayTimeBand.MondayOpeningTimeMinutes);
                // Each row's inputs write into that row's own band object, which the loop variable
                // captured by the lambda identifies.
                builder.AddAttribute(169, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => dayTimeBand.MondayOpeningTimeMinutes = value));
                builder.CloseComponent();
                builder.CloseElement();

                builder.AddMarkupContent(171, "<td>-</td>");

                builder.OpenElement(172, "td");
                builder.OpenComponent<AsDayTimeInput>(173);
                builder.AddAttribute(174, "Minutes", dayTimeBand.MondayClosingTimeMinutes);
                builder.AddAttribute(175, "MinutesChanged", EventCallback.Factory.Create<int>(this, value => dayTimeBand.MondayClosingTimeMinutes = value));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        #endregion

        #region Private (methods - control events)

        /// <summary>
        /// Moves the competence chosen in the combo into the required list, ignoring an empty
        /// choice and duplicates.
        /// </summary>
        private void HandleAddRequiredCompetenceButtonClicked()
        {
            // The pattern both tests for null and unwraps the value, so a cleared combo does
            // nothing.
            if (Model.IdSelectedRequiredCompetence is not {} idEmployeeCompetence)
            {
                return;
            }

            // The combo is cleared before the duplicate check, so it also clears when the
            // competence is already in the list.
            Model.IdSelectedRequiredCompetence = null;

            // Duplicates are checked against the grid's current items, not against the model's
            // list.
            if (RequiredCompetencesGrid.Items.Any(o => o.Value == idEmployeeCompetence))
            {
                return;
            }

            // Single requires exactly one match in Model.Competences; an id missing from that
            // list, or present twice, throws.
            var competence = Model.Competences.Where(o => o.Value == idEmployeeCompetence).Single();

            var requiredCompetences = Model.SelectedRequiredCompetences.ToList();
            requiredCompetences.Add(competence);
            
            // The list is rebuilt and sorted by label, so adding C to B and D gives B, C, D;
            // assigning a new array also gives the grid a new Items value.
            Model.SelectedRequiredCompetences = requiredCompetences.OrderBy(o => o.Label).ToArray();
        }

        /// <summary>
        /// Acts only on the grid's selected row; with no selection it does nothing.
        /// </summary>
        private void HandleDeleteRequiredCompetenceButtonClicked()
        {
            var selectedItem = RequiredCompetencesGrid.SelectedItem;

            if (selectedItem is not null)
            {
                RequiredCompetencesGrid.RemoveItem(selectedItem);
            }
        }

        /// <summary>
        /// Maneja el evento del botón para mostrar el mapa de geolocalizaciones.
        /// </summary>
        private void HandleOnShowGeolocationMapClick()
        {
            // Longitude is passed before latitude, and an empty coordinate is sent as 0.
            GeolocationMapDialog?.Show(
                Model.PlanningUnit.Longitude.GetValueOrDefault(),
                Model.PlanningUnit.Latitude.GetValueOrDefault());
        }

        #endregion

        #region Private (methods)

        /// <summary>
        /// Confirma la introducción de datos en el diálogo
        /// </summary>
        private async void ConfirmDialog()
        {
            // Si hay datos inválidos salimos con error.
            if (!await Validator.ValidateAsync())
                return;

            // Guardar datos del modelo a entidades
            Model.SaveSettingsToModel();

            // A non-null result from RunWaitAndCatchAsync keeps the dialog open; only a null
            // result goes on to close with Saved. On success the entity returned by
            // SaveEntityAsync replaces the one in the model, so the callback receives the saved
            // version.
            var isSaveSuccess = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                RequestedOperationType.Processing, async () =>
                {
                    // Salvar la entidad
                    Model.PlanningUnit = await PlanningUnitsState.SaveEntityAsync(Model.PlanningUnit);
                });

            // Si no se ha podido editar la entidad salimos sin cerrar
            if (isSaveSuccess is not null)
                return;

            // Ocultar el diálogo
            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Cancela la introducción de datos en el diálogo
        /// </summary>
        private void CancelDialog()
        {
            // Si está sucio preguntamos si se quiere cancelar
            if (!Validator.Context.IsModified())
            {
                // With no modifications recorded in the validator context, the dialog closes right
                // away as cancelled.
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }
            
            // With changes present, closing happens only through the callback passed to the global
            // confirmation dialog.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        /// <summary>
        /// Cierra el diálogo y notifica al llamador.
        /// </summary>
        /// <param name="result">Resultado de la operación.</param>
        private void CloseAndNotify(DialogClosedResult result)
        {
            // The dialog is hidden before the callback runs, so the caller already sees it closed.
            // The callback receives whatever Model.PlanningUnit holds at that point: on cancel
            // that is the instance the fields were writing into.
            Hide();
            _closedCallback?.Invoke(result, Model.PlanningUnit);
        }

        /// <summary>
        /// StateHasChanged is called explicitly because Hide can run after an await or from the
        /// global confirmation callback, outside this component's own event handling.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Competences are loaded first because the model's constructor takes them, and planning
        /// configurations are attached afterwards; both are converted to value-label pairs for the
        /// combos.
        /// </summary>
        private async Task LoadModelDataAsync(PlanningUnit2 planningUnit)
        {
            var employeeCompetences = await EmployeeCompetencesState.GetEntitiesAsync();
            Model = new PlanningUnitEditDialogModel(planningUnit, employeeCompetences.ToValueLabels()); 

            var planningConfigurations = await PlanningConfigurationsState.GetEntitiesAsync();
            Model.PlanningConfigurations = planningConfigurations.ToValueLabels();
        }

        #endregion

        #region Public (methods)

        /// <summary>
        /// Reset order matters: the focus flag and the id provider are reset before the new model
        /// is loaded, and visibility is set last, after the data is ready. The method returns
        /// before loading finishes, so callers cannot await the dialog becoming visible.
        /// </summary>
        public async void Show(PlanningUnit2 planningUnit, Action<DialogClosedResult, Gallerio.Zenrinia.DomainModel.Planning.PlanningUnit2> closedCallback = null)
        {
            _defaultFocusSet = false;

            IdProvider.Reset();
            await LoadModelDataAsync(planningUnit);

            // The callback is stored only after loading, so a close that happens during loading
            // would still use the previous callback.
            _closedCallback = closedCallback;

            IsVisible = true;
            // An explicit re-render is needed because Show is called by other components rather
            // than by an event of this one.
            StateHasChanged();
        }

        #endregion
    }
}
