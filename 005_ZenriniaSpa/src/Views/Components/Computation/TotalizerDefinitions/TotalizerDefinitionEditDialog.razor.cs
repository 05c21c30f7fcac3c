/*
 * Shows a modal Blazor dialog that edits one totalizer definition, builds its whole UI in code,
 * and saves or discards the changes. Show resets the focus flag and the generated ids, then loads
 * a fresh model: the base voices for the pickers and, for an existing definition, its totalizer
 * voices plus a baseline copy. Only then does it make the window visible. The window has three
 * tabs: definition fields, two grids of base voices to add and to subtract, and pay codes. Every
 * input writes straight into the model. ConfirmDialog validates and saves through the shared state
 * service, and CancelDialog compares against the baseline before closing. Both report the outcome
 * through the callback given to Show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Util;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Attendance.TotalizerDefinition;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Computation.TotalizerDefinitions
{
    /// <summary>
    /// Has no markup of its own: the whole UI comes from BuildRenderTree and its helper methods.
    /// Nothing appears until Show sets IsVisible.
    /// </summary>
    public class TotalizerDefinitionEditDialog : ComponentBase
    {
        [Inject] private IAppCommonsService AppCommons { get; set; } = null!;
        [Inject] private IdProviderService IdProvider { get; set; } = null!;
        [Inject] private ICommonsJsInterop CommonsJs { get; set; } = null!;

        [Inject] private TotalizerDefinitionsSharedStateService TotalizerDefinitionsState { get; set; } = null!;
        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; } = null!;
        [Inject] private ITotalizerDefinitionRpc TotalizerDefinitionRpc { get; set; } = null!;

        /// <summary>
        /// Baseline that CancelDialog compares the current voices against. LoadModelDataAsync sets
        /// it only for definitions with a positive Id, so for a new definition it keeps whatever it
        /// held before.
        /// </summary>
        private IEnumerable<TotalizerVoice2> _originalTotalizerVoices = Enumerable.Empty<TotalizerVoice2>();

        /// <summary>
        /// Replaced on every load. Render lambdas read Model through this property when they run,
        /// so they always reach the current instance rather than one captured earlier.
        /// </summary>
        private TotalizerDefinitionEditDialogModel Model { get; set; } = new();
        private bool IsVisible { get; set; }
        /// <summary>
        /// OnAfterRender runs after every render, so this flag limits focusing to once per Show;
        /// Show clears it.
        /// </summary>
        private bool _defaultFocusSet;

        /// <summary>
        /// Stored by Show and called only from CloseAndNotify, after Save or Cancel.
        /// </summary>
        private Action<DialogClosedResult, TotalizerDefinition2>? _closedCallback;
        /// <summary>
        /// Assigned by the reference capture in BuildForm, so it stays null until the form has
        /// rendered at least once.
        /// </summary>
        private AsFluentValidator Validator { get; set; } = null!;

        /// <summary>
        /// Both grid fields are filled by reference captures in BuildBaseVoicesSection. The first
        /// render passes them as null, which that method handles with grid?.HasSelection.
        /// </summary>
        private AsSimpleGrid<LongValueLabel> VoicesToAddGrid { get; set; } = null!;
        private AsSimpleGrid<LongValueLabel> VoicesToSubtractGrid { get; set; } = null!;

        /// <summary>
        /// The CSS selector works only if IdProvider.GetId("code") returns here the same id that
        /// BuildTotalizerTab gave the code text box.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (_defaultFocusSet) return;

            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("code"), true);
        }

        /// <summary>
        /// Handles Confirm. A failed validation leaves the dialog open, and so does a non-null
        /// result from RunWaitAndCatchAsync; only a null result leads to closing with Saved.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!(await Validator.ValidateAsync())) return;

            var run = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                async () =>
                {
                    // Grid edits live only in the two selected-voice lists until this runs, so it
                    // must come before the save; otherwise the saved TotalizerVoices would miss
                    // those edits.
                    Model.UpdateTotalizerVoicesFromLists();
                    await TotalizerDefinitionsState.SaveEntityAsync(Model.TotalizerDefinition, Model.TotalizerVoices);
                });
            if (run != null) return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// Handles Cancel. The lists are folded into TotalizerVoices first, so the comparison
        /// against the baseline sees grid edits. When neither the voices nor the validator's
        /// context changed, the dialog closes at once. Otherwise a confirmation is shown, and the
        /// dialog closes only through its callback. For example, adding one voice while leaving
        /// every field untouched still brings up the confirmation.
        /// </summary>
        private void CancelDialog()
        {
            Model.UpdateTotalizerVoicesFromLists();
            var collectionOperations =
                UtilModel.DetectCollectionUpdateOperations(_originalTotalizerVoices, Model.TotalizerVoices);

            if (!collectionOperations.HasChanges && !Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => { CloseAndNotify(DialogClosedResult.Cancel); });
        }

        /// <summary>
        /// Moves the combobox choice into the to-add grid. The choice is cleared before the
        /// duplicate check, so the combobox empties even when the voice is already listed. Single
        /// throws unless exactly one base voice has that id. The list is rebuilt sorted by label:
        /// with Alpha and Gamma listed, adding Beta yields Alpha, Beta, Gamma. The grid gets the
        /// new array through its Items parameter on the next render.
        /// </summary>
        private void HandleAddVoiceToAddButtonClicked()
        {
            if (Model.IdSelectedBaseVoiceToAdd is not { } idBaseVoice) return;

            Model.IdSelectedBaseVoiceToAdd = null;

            if (VoicesToAddGrid.Items.Any(o => o.Value == idBaseVoice)) return;

            var selectedVoice = Model.BaseVoices.Where(o => o.Value == idBaseVoice).Single();

            var items = Model.SelectedBaseVoicesToAdd.ToList();
            items.Add(selectedVoice);

            Model.SelectedBaseVoicesToAdd = items.OrderBy(o => o.Label).ToArray();
        }

        /// <summary>
        /// Mirror of the to-add handler, using the subtract combobox and grid. Each handler checks
        /// duplicates only in its own grid, so one voice may sit in both lists.
        /// </summary>
        private void HandleAddVoiceToSubtractButtonClicked()
        {
            if (Model.IdSelectedBaseVoiceToSubtract is not { } idBaseVoice) return;

            Model.IdSelectedBaseVoiceToSubtract = null;

            if (VoicesToSubtractGrid.Items.Any(o => o.Value == idBaseVoice)) return;

            var selectedVoice = Model.BaseVoices.Where(o => o.Value == idBaseVoice).Single();

            var items = Model.SelectedBaseVoicesToSubtract.ToList();
            items.Add(selectedVoice);

            Model.SelectedBaseVoicesToSubtract = items.OrderBy(o => o.Label).ToArray();
        }

        /// <summary>
        /// Does nothing without a grid selection. BuildBaseVoicesSection wires the grid's
        /// ItemsChanged to Model.SelectedBaseVoicesToAdd, so a removal the grid reports there
        /// reaches the model.
        /// </summary>
        private void HandleDeleteVoiceToAddButtonClicked()
        {
            if (VoicesToAddGrid.SelectedItem is { } selectedVoice)
            {
                VoicesToAddGrid.RemoveItem(selectedVoice);
            }
        }

        /// <summary>
        /// Same as the to-add delete, for the subtract grid and Model.SelectedBaseVoicesToSubtract.
        /// </summary>
        private void HandleDeleteVoiceToSubtractButtonClicked()
        {
            if (VoicesToSubtractGrid.SelectedItem is { } selectedVoice)
            {
                VoicesToSubtractGrid.RemoveItem(selectedVoice);
            }
        }

        /// <summary>
        /// Hides first, then notifies. The callback receives Model.TotalizerDefinition for both
        /// Saved and Cancel, edits included.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result, Model.TotalizerDefinition);
        }

        /// <summary>
        /// StateHasChanged is needed because Hide also runs from the confirmation callback and from
        /// async void code, where no render follows on its own.
        /// </summary>
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        /// <summary>
        /// Building a new model discards any edits left from an earlier Show. Base voices become
        /// value/label pairs for both comboboxes. An Id above zero marks an existing definition:
        /// its voices are fetched over RPC and split into the two grid lists. The result of
        /// ShallowCopyCollection is then kept as the baseline for CancelDialog.
        /// </summary>
        private async Task LoadModelDataAsync(TotalizerDefinition2 totalizerDefinition)
        {
            Model = new TotalizerDefinitionEditDialogModel(totalizerDefinition);

            var baseVoices = await BaseVoicesState.GetEntitiesAsync();
            Model.BaseVoices = baseVoices.ToValueLabels();

            if (totalizerDefinition.Id > 0)
            {
                Model.TotalizerVoices = await TotalizerDefinitionRpc.GetTotalizerVoicesAsync(totalizerDefinition.Id);
                Model.LoadTotalizerVoicesLists();
                _originalTotalizerVoices = UtilReflection.ShallowCopyCollection(Model.TotalizerVoices);
            }
        }

        /// <summary>
        /// Public entry point. It is async void, so callers cannot await it, and the window appears
        /// only after loading finishes. The ids are reset before loading so that all GetId calls in
        /// the following renders start from the reset state. The explicit StateHasChanged is needed
        /// because this call does not come from one of the component's own event handlers.
        /// </summary>
        public async void Show(TotalizerDefinition2 totalizerDefinition,
            Action<DialogClosedResult, TotalizerDefinition2>? closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            await LoadModelDataAsync(totalizerDefinition);
            _closedCallback = closedCallback;
            IsVisible = true;

            StateHasChanged();
        }

        /// <summary>
        /// While hidden nothing is rendered, so the window, validator and grids are removed on
        /// close and rebuilt, with new reference captures, on the next Show.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible) return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-totalizer-definition-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            // Title and Content are passed as method groups, so they are built when AsWindowBase
            // renders them and read the Model current at that time.
            builder.AddAttribute(4, "Title", (RenderFragment)BuildTitle);
            builder.AddAttribute(5, "Content", (RenderFragment)BuildContent);
            builder.CloseComponent();
        }

        /// <summary>
        /// A new entity shows a fixed title. An existing one joins its parts through
        /// HtmlHelper.ToHtml: with Id 42 the parts are DataStrings.TotalizerDefinition, " - [ID ",
        /// "42" and "]". The two branches use different sequence numbers for their content.
        /// </summary>
        private void BuildTitle(RenderTreeBuilder builder)
        {
            if (Model.IsNewEntity)
            {
                builder.AddContent(0, MainStrings.TotalizerDefinitionEditDialog_TitleNew);
                return;
            }

            builder.AddContent(1, HtmlHelper.ToHtml(new[]
            {
                DataStrings.TotalizerDefinition, " - [ID ", Model.TotalizerDefinition.Id.ToString(), "]"
            }));
        }

        /// <summary>
        /// The form carries the validator and the tabs. The OK and Cancel buttons sit after the
        /// form and call ConfirmDialog and CancelDialog through callbacks bound to this component.
        /// </summary>
        private void BuildContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildForm);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(3);
            builder.AddAttribute(4, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(5, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        /// <summary>
        /// The validator goes first inside the form's child content. Its reference capture supplies
        /// the Validator field that ConfirmDialog and CancelDialog rely on.
        /// </summary>
        private void BuildForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenComponent<TelerikTabStrip>(2);
            builder.AddAttribute(3, "Class", "as-tab-strip");
            // PersistTabContent keeps tabs that are not shown rendered, so the grid references and
            // the field components stay alive while the user switches tabs.
            builder.AddAttribute(4, "PersistTabContent", true);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)BuildTabs);
            builder.CloseComponent();
        }

        /// <summary>
        /// Each tab uses fixed sequence numbers and points at its own builder method: fields, base
        /// voices, pay codes.
        /// </summary>
        private void BuildTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(0);
            builder.AddAttribute(1, "Title", AppStrings.Commons_Totalizer);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)BuildTotalizerTab);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(3);
            builder.AddAttribute(4, "Title", DataStrings.BaseVoices);
            builder.AddAttribute(5, "ChildContent", (RenderFragment)BuildBaseVoicesTab);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(6);
            builder.AddAttribute(7, "Title", AppStrings.Commons_PayCodes);
            builder.AddAttribute(8, "ChildContent", (RenderFragment)BuildPayCodesTab);
            builder.CloseComponent();
        }

        /// <summary>
        /// Each field pairs an Id, a label, a Validate expression naming the model property it
        /// checks, and a Value/ValueChanged pair that writes straight into
        /// Model.TotalizerDefinition. The code box uses the same "code" id that OnAfterRender
        /// focuses.
        /// </summary>
        private void BuildTotalizerTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "fieldset");
            builder.AddAttribute(1, "class", "as-totalizer-definition-edit-dialog__form grid-form");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-totalizer-definition-edit-dialog__code");
            builder.OpenComponent<AsTextBox>(4);
            builder.AddAttribute(5, "Id", IdProvider.GetId("code"));
            builder.AddAttribute(6, "Label", DataStrings.TotalizerDefinitions_Code);
            builder.AddAttribute(7, "Validate", (Expression<Func<string>>)(() => Model.TotalizerDefinition.Code));
            builder.AddAttribute(8, "Value", Model.TotalizerDefinition.Code);
            builder.AddAttribute(9, "ValueChanged",
                EventCallback.Factory.Create<string>(this, value => Model.TotalizerDefinition.Code = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "as-totalizer-definition-edit-dialog__description");
            builder.OpenComponent<AsTextBox>(12);
            builder.AddAttribute(13, "Id", IdProvider.GetId("description"));
            builder.AddAttribute(14, "Label", DataStrings.TotalizerDefinitions_Description);
            builder.AddAttribute(15, "Validate",
                (Expression<Func<string>>)(() => Model.TotalizerDefinition.Description));
            builder.AddAttribute(16, "Value", Model.TotalizerDefinition.Description);
            builder.AddAttribute(17, "ValueChanged",
                EventCallback.Factory.Create<string>(this, value => Model.TotalizerDefinition.Description = value));
            builder.CloseComponent();
            builder.CloseElement();

            // The four dropdowns take outer sequences 18 to 21, and each helper call opens its own
            // region. Only the unit-type list gets an id; the other three pass null.
            BuildDropDownList<TypedValueLabelItem<VoiceUnitType2>, VoiceUnitType2>(builder, 18,
                "as-totalizer-definition-edit-dialog__unit-type", IdProvider.GetId("unit-type"), Model.UnitTypes,
                DataStrings.TotalizerDefinitions_UnitType, () => Model.TotalizerDefinition.UnitType,
                Model.TotalizerDefinition.UnitType, value => Model.TotalizerDefinition.UnitType = value);

            BuildDropDownList<TypedValueLabelItem<TotalizerComputationMode2>, TotalizerComputationMode2>(builder, 19,
                "as-totalizer-definition-edit-dialog__computation-mode", null, Model.ComputationModes,
                DataStrings.TotalizerDefinitions_ComputationMode, () => Model.TotalizerDefinition.ComputationMode,
                Model.TotalizerDefinition.ComputationMode,
                value => Model.TotalizerDefinition.ComputationMode = value);

            BuildDropDownList<TypedValueLabelItem<TotalizerAccruedComputationMode2>, TotalizerAccruedComputationMode2>(
                builder, 20,
                "as-totalizer-definition-edit-dialog__accrued-computation-mode", null, Model.AccruedComputationModes,
                DataStrings.TotalizerDefinitions_AccruedComputationMode,
                () => Model.TotalizerDefinition.AccruedComputationMode,
                Model.TotalizerDefinition.AccruedComputationMode,
                value => Model.TotalizerDefinition.AccruedComputationMode = value);

            BuildDropDownList<TypedValueLabelItem<TotalizerProportionMode>, TotalizerProportionMode>(builder, 21,
                "as-totalizer-definition-edit-dialog__proportion-mode", null, Model.TotalizerProportionModes,
                DataStrings.TotalizerDefinitions_ProportionMode, () => Model.TotalizerDefinition.ProportionMode,
                Model.TotalizerDefinition.ProportionMode, value => Model.TotalizerDefinition.ProportionMode = value);

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "as-totalizer-definition-edit-dialog__force-half-day");
            builder.OpenComponent<AsCheckBox>(24);
            builder.AddAttribute(25, "Id", IdProvider.GetId("force-half-day"));
            builder.AddAttribute(26, "Label", DataStrings.TotalizerDefinitions_ForceHalfDay);
            builder.AddAttribute(27, "Validate", (Expression<Func<bool>>)(() => Model.TotalizerDefinition.ForceHalfDay));
            builder.AddAttribute(28, "Value", Model.TotalizerDefinition.ForceHalfDay);
            builder.AddAttribute(29, "ValueChanged",
                EventCallback.Factory.Create<bool>(this, value => Model.TotalizerDefinition.ForceHalfDay = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "as-totalizer-definition-edit-dialog__print-on-timesheet");
            builder.OpenComponent<AsCheckBox>(32);
            builder.AddAttribute(33, "Id", IdProvider.GetId("print-on-timesheet"));
            builder.AddAttribute(34, "Label", DataStrings.TotalizerDefinitions_PrintOnTimesheet);
            builder.AddAttribute(35, "Validate",
                (Expression<Func<bool>>)(() => Model.TotalizerDefinition.PrintOnTimesheet));
            builder.AddAttribute(36, "Value", Model.TotalizerDefinition.PrintOnTimesheet);
            builder.AddAttribute(37, "ValueChanged",
                EventCallback.Factory.Create<bool>(this, value => Model.TotalizerDefinition.PrintOnTimesheet = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// OpenRegion gives the inner numbers 0 to 8 their own scope, so the helper can be called
        /// repeatedly as long as each call passes a different outer sequence. When id is null the
        /// Id attribute and its sequence 3 are simply skipped.
        /// </summary>
        private void BuildDropDownList<TItem, TValue>(RenderTreeBuilder builder, int sequence, string cssClass,
            string? id, IEnumerable<TItem> data, string label, Expression<Func<TValue>> validate, TValue value,
            Action<TValue> valueChanged)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenComponent<AsDropDownList<TItem, TValue>>(2);
            if (id != null)
            {
                builder.AddAttribute(3, "Id", id);
            }
            builder.AddAttribute(4, "Data", data);
            builder.AddAttribute(5, "Label", label);
            builder.AddAttribute(6, "Validate", validate);
            builder.AddAttribute(7, "Value", value);
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<TValue>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Both sections use one helper. Each passes its grid field as it is at render time, plus a
        /// lambda that stores the grid once it is captured.
        /// </summary>
        private void BuildBaseVoicesTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "fieldset");
            builder.AddAttribute(1, "class", "as-totalizer-definition-edit-dialog__form-base-voices grid-form");

            BuildBaseVoicesSection(builder, 2, "to-add", MainStrings.TotalizerDefinitionEditDialog_VoicesToAdd,
                Model.IdSelectedBaseVoiceToAdd, value => Model.IdSelectedBaseVoiceToAdd = value,
                HandleAddVoiceToAddButtonClicked, HandleDeleteVoiceToAddButtonClicked, VoicesToAddGrid,
                Model.BaseVoicesToAddGridColumns, Model.SelectedBaseVoicesToAdd,
                value => Model.SelectedBaseVoicesToAdd = value, grid => VoicesToAddGrid = grid);

            BuildBaseVoicesSection(builder, 3, "to-subtract",
                MainStrings.TotalizerDefinitionEditDialog_VoicesToSubtract,
                Model.IdSelectedBaseVoiceToSubtract, value => Model.IdSelectedBaseVoiceToSubtract = value,
                HandleAddVoiceToSubtractButtonClicked, HandleDeleteVoiceToSubtractButtonClicked, VoicesToSubtractGrid,
                Model.BaseVoicesToSubtractGridColumns, Model.SelectedBaseVoicesToSubtract,
                value => Model.SelectedBaseVoicesToSubtract = value, grid => VoicesToSubtractGrid = grid);

            builder.CloseElement();
        }

        /// <summary>
        /// sectionName builds the CSS classes and the id key. "to-add" gives the class
        /// "as-totalizer-definition-edit-dialog__base-voices-to-add", its "-combobox" and
        /// "-buttons" variants, and the id key "base-voices-to-add". Both comboboxes offer the same
        /// Model.BaseVoices.
        /// </summary>
        private void BuildBaseVoicesSection(RenderTreeBuilder builder, int sequence, string sectionName,
            string title, long? idSelectedVoice, Action<long?> idSelectedVoiceChanged, Action addClicked,
            Action deleteClicked, AsSimpleGrid<LongValueLabel>? grid, IEnumerable<AsSimpleColumn> columns,
            IEnumerable<LongValueLabel> items, Action<IEnumerable<LongValueLabel>> itemsChanged,
            Action<AsSimpleGrid<LongValueLabel>> gridCaptured)
        {
            var sectionClass = "as-totalizer-definition-edit-dialog__base-voices-" + sectionName;

            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", sectionClass);

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "as-totalizer-definition-edit-dialog__base-voices-items-title");
            builder.OpenComponent<AsLabel>(4);
            builder.AddAttribute(5, "Label", title);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "as-totalizer-definition-edit-dialog__base-voices-selection");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", sectionClass + "-combobox");
            builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(10);
            builder.AddAttribute(11, "Id", IdProvider.GetId("base-voices-" + sectionName));
            builder.AddAttribute(12, "Data", Model.BaseVoices);
            builder.AddAttribute(13, "Placeholder", AppStrings.Commons_SelectBaseVoiceToAdd);
            builder.AddAttribute(14, "Value", idSelectedVoice);
            builder.AddAttribute(15, "ValueChanged", EventCallback.Factory.Create<long?>(this, idSelectedVoiceChanged));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", sectionClass + "-buttons");
            builder.OpenComponent<AsButton>(18);
            builder.AddAttribute(19, "IconClass", CssClasses.Info(new[] { "fas fa-arrow-down" }));
            builder.AddAttribute(20, "Title", AppStrings.Commons_AddEllipsis);
            // The add button calls the section's add handler, which reads the combobox value
            // already stored in the model through ValueChanged.
            builder.AddAttribute(21, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, addClicked));
            builder.CloseComponent();
            builder.OpenComponent<AsButton>(22);
            builder.AddAttribute(23, "IconClass", "fas fa-trash-alt as-color-danger");
            // The delete button is disabled until the grid has been captured and has a selection.
            // SelectedItemChanged triggers a re-render, so this value is computed again after each
            // click on a row.
            builder.AddAttribute(24, "IsEnabled", grid?.HasSelection ?? false);
            builder.AddAttribute(25, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, deleteClicked));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "as-totalizer-definition-edit-dialog__totalizer-voices-items");
            builder.OpenComponent<AsSimpleGrid<LongValueLabel>>(28);
            builder.AddAttribute(29, "Columns", columns);
            builder.AddAttribute(30, "SelectedItemChanged",
                EventCallback.Factory.Create<LongValueLabel>(this, () => StateHasChanged()));
            builder.AddAttribute(31, "ShowToolbar", false);
            // Rows are keyed by the Value property, which holds the base voice id.
            builder.AddAttribute(32, "KeyField", "Value");
            builder.AddAttribute(33, "Items", items);
            // Changes the grid makes to its items, such as RemoveItem, come back through this
            // callback into the matching model list.
            builder.AddAttribute(34, "ItemsChanged",
                EventCallback.Factory.Create<IEnumerable<LongValueLabel>>(this, itemsChanged));
            // Each row shows only the voice's label.
            builder.AddAttribute(35, "ItemTemplate",
                (RenderFragment<SimpleGridItemContext<LongValueLabel>>)(context =>
                    itemBuilder => itemBuilder.AddContent(0, context.Item.Label)));
            builder.AddComponentReferenceCapture(36, value => gridCaptured((AsSimpleGrid<LongValueLabel>)value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Uses a grid-form layout. First comes a header row: an empty cell, then the Code 1 and
        /// Code 2 titles. Five pay-code rows follow, each with a label and two text boxes.
        /// </summary>
        private void BuildPayCodesTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "fieldset");
            builder.AddAttribute(1, "class", "as-totalizer-definition-edit-dialog__form-pay-codes grid-form");
            // The empty first cell lines up the two column titles over the two text box columns.
            builder.AddMarkupContent(2,
                "<div class=\"as-totalizer-definition-edit-dialog__pay-code-empty-cell\">&nbsp;</div>");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "as-totalizer-definition-edit-dialog__code-1-title");
            builder.OpenElement(5, "label");
            builder.AddContent(6, AppStrings.Commons_Code1);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "as-totalizer-definition-edit-dialog__code-2-title");
            builder.OpenElement(9, "label");
            builder.AddContent(10, AppStrings.Commons_Code2);
            builder.CloseElement();
            builder.CloseElement();

            // Rows use outer sequences 11 to 15. Each row binds the pair of properties ending in 1
            // and 2 for one kind of pay-code value.
            BuildPayCodeRow(builder, 11, MainStrings.TotalizerDefinitionEditDialog_PayCodeComputedValue,
                Model.TotalizerDefinition.PayCodeComputedValue1,
                value => Model.TotalizerDefinition.PayCodeComputedValue1 = value,
                Model.TotalizerDefinition.PayCodeComputedValue2,
                value => Model.TotalizerDefinition.PayCodeComputedValue2 = value);

            BuildPayCodeRow(builder, 12, MainStrings.TotalizerDefinitionEditDialog_PayCodeRemainingValue,
                Model.TotalizerDefinition.PayCodeRemainingValue1,
                value => Model.TotalizerDefinition.PayCodeRemainingValue1 = value,
                Model.TotalizerDefinition.PayCodeRemainingValue2,
                value => Model.TotalizerDefinition.PayCodeRemainingValue2 = value);

            BuildPayCodeRow(builder, 13, MainStrings.TotalizerDefinitionEditDialog_PayCodePrecedingRemainingValue,
                Model.TotalizerDefinition.PayCodePrecedingRemainingValue1,
                value => Model.TotalizerDefinition.PayCodePrecedingRemainingValue1 = value,
                Model.TotalizerDefinition.PayCodePrecedingRemainingValue2,
                value => Model.TotalizerDefinition.PayCodePrecedingRemainingValue2 = value);

            BuildPayCodeRow(builder, 14, MainStrings.TotalizerDefinitionEditDialog_PayCodeRemainingOnComputedValue,
                Model.TotalizerDefinition.PayCodeRemainingOnComputedValue1,
                value => Model.TotalizerDefinition.PayCodeRemainingOnComputedValue1 = value,
                Model.TotalizerDefinition.PayCodeRemainingOnComputedValue2,
                value => Model.TotalizerDefinition.PayCodeRemainingOnComputedValue2 = value);

            BuildPayCodeRow(builder, 15, MainStrings.TotalizerDefinitionEditDialog_PayCodeExpectedValue,
                Model.TotalizerDefinition.PayCodeExpectedValue1,
                value => Model.TotalizerDefinition.PayCodeExpectedValue1 = value,
                Model.TotalizerDefinition.PayCodeExpectedValue2,
                value => Model.TotalizerDefinition.PayCodeExpectedValue2 = value);

            builder.CloseElement();
        }

        /// <summary>
        /// Writes three cells in a row: the label, then the Code 1 box, then the Code 2 box, each
        /// box in its own region.
        /// </summary>
        private void BuildPayCodeRow(RenderTreeBuilder builder, int sequence, string label,
            string? value1, Action<string> value1Changed, string? value2, Action<string> value2Changed)
        {
            builder.OpenRegion(sequence);

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "as-totalizer-definition-edit-dialog__pay-code-label");
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            builder.CloseElement();

            BuildPayCodeTextBox(builder, 4, "as-totalizer-definition-edit-dialog__pay-code-1", value1, value1Changed);
            BuildPayCodeTextBox(builder, 5, "as-totalizer-definition-edit-dialog__pay-code-2", value2, value2Changed);

            builder.CloseRegion();
        }

        /// <summary>
        /// Unlike the fields on the totalizer tab, these boxes set no Id and no Validate
        /// expression. They only bind Value and write changes back through valueChanged.
        /// </summary>
        private void BuildPayCodeTextBox(RenderTreeBuilder builder, int sequence, string cssClass, string? value,
            Action<string> valueChanged)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenComponent<AsTextBox>(2);
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create<string>(this, valueChanged));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
