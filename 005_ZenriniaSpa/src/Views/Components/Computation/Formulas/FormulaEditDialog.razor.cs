/*
 * Runs a modal dialog for editing a recalculation formula as text. Show resets the dialog, builds
 * a new model from the shared base-voice and variable lists, stores the close callback and makes
 * the window visible. While it is open, the user can pick a base voice, variable or operator from
 * a combo and insert its token at the text cursor through JS interop, or send the formula to the
 * recalculation RPC and get the check result in an info dialog. OK validates and Cancel may ask
 * for confirmation; both hide the window and pass the result and current formula to the callback.
 * Validator exists only after the form has rendered, so the OK and Cancel paths need a prior
 * render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.Data.Recalculations;
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.DomainModel.Recalculations;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Rpc.Recalculations.Recalculation;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Computation.Formulas;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;

namespace Zenrinia.Spa.Views.Components.Computation.Formulas
{
    public class FormulaEditDialog : ComponentBase
    {
        #region Private Properties

        /// <summary>
        /// GetId("formula") supplies the textarea id and the selector for focusing and inserting,
        /// so all three refer to one element; Show resets the provider before each opening.
        /// </summary>
        [Inject] private IdProviderService IdProvider { get; set; }

        [Inject] private IAppCommonsService AppCommons { get; set; }

        [Inject] private ICommonsJsInterop CommonsJs { get; set; }

        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        [Inject] private VariablesSharedStateService VariablesState { get; set; }

        [Inject] private IRecalculationRpc RecalculationRpc { get; set; }

        private bool IsVisible { get; set; }

        private FormulaEditDialogModel Model { get; set; } = new();

        /// <summary>
        /// Assigned by the component reference capture in BuildFormContent, so it stays null until
        /// the form has been rendered at least once.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Receives the close result together with Model.Formula as it stands at closing time.
        /// </summary>
        private Action<DialogClosedResult, string> _closedCallback;

        /// <summary>
        /// Cleared by Show so that focus is set once per opening, not on every re-render.
        /// </summary>
        private bool _defaultFocusSet;

        #endregion

        #region Event Handling Methods

        /// <summary>
        /// Runs after every render; the flag makes only the first render after it is cleared move
        /// focus to the formula textarea.
        /// </summary>
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("formula")}");
            }
        }

        private void ConfirmDialog()
        {
            // A failed validation leaves the dialog open and skips the callback.
            if (!Validator.Context.Validate())
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // With no modification the dialog closes at once; otherwise it closes only from the
            // confirmation's callback, so declining leaves the dialog open with its edits.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }

        private void HandleAddBaseVoiceButtonClicked()
        {
            // SingleOrDefault yields null when no item matches the selected id, and then nothing
            // is inserted; the tag holds the BaseVoice2 set by ToValueLabels.
            var item = Model.BaseVoices.Where(o => o.Value == Model.IdSelectedBaseVoice).SingleOrDefault();
            if (item is not null)
            {
                var baseVoice = item.GetTag<BaseVoice2>();
                // The code is inserted in square brackets, so a base voice with code X adds "[X]"
                // at the cursor; the selection is then cleared so the combo empties.
                InsertIntoFormula($"[{baseVoice.Code}]");
                Model.IdSelectedBaseVoice = null;
            }
        }

        private void HandleAddVariableButtonClicked()
        {
            var item = Model.Variables.Where(o => o.Value == Model.IdSelectedVariable).SingleOrDefault();
            if (item is not null)
            {
                // The tag is the expression built in LoadModelDataAsync, for example "$[Bonus]"
                // for a variable described as Bonus.
                string variable = item.GetTag<string>();
                InsertIntoFormula(variable);
                Model.IdSelectedVariable = null;
            }
        }

        private void HandleAddOperatorButtonClicked()
        {
            var item = Model.Operators.Where(o => o.Value == Model.IdSelectedOperator).SingleOrDefault();
            if (item is not null)
            {
                // Surrounding whitespace is trimmed from the operator tag before insertion.
                string @operator = item.GetTag<string>().Trim();
                InsertIntoFormula($"{@operator}");
                Model.IdSelectedOperator = null;
            }
        }

        private void HandleCheckFormulaButtonClicked()
        {
            // A blank or whitespace-only formula is not sent to the RPC and shows no message.
            if (string.IsNullOrWhiteSpace(Model.Formula))
            {
                return;
            }

            // The call is not awaited; the result is shown from inside the lambda once
            // CheckFormulaAsync returns.
            AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                var result = await RecalculationRpc.CheckFormulaAsync(Model.Formula);
                ShowFormulaCheckResult(result);
            });
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// async void, so callers cannot await it; the focus flag and ids are reset first, the
        /// callback is stored and the window shown only after the model data has loaded.
        /// </summary>
        public async void Show(string formula, RecalculationFormulaResultType resultType, FormulaVariableCategory? limitToVariableCategories, Action<DialogClosedResult, string> closedCallback = null)
        {
            _defaultFocusSet = false;
            IdProvider.Reset();

            await LoadModelDataAsync(formula, resultType, limitToVariableCategories);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }

        #endregion

        #region Utility Methods

        private void InsertIntoFormula(string value)
        {
            // Insertion happens on the client through JS at the cursor position of the textarea
            // identified by the "formula" id.
            CommonsJs.InsertAtCursor(IdProvider.GetId("formula"), value);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            // Hides before invoking the callback, so the dialog is already hidden when the caller
            // reacts; Cancel passes the edited formula too, so callers must check the result.
            Hide();
            _closedCallback?.Invoke(result, Model.Formula);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task LoadModelDataAsync(string formula, RecalculationFormulaResultType resultType, FormulaVariableCategory? limitToVariableCategories)
        {
            // A fresh model replaces the previous one, discarding any earlier edits and selections
            // before the lists are filled.
            Model = new FormulaEditDialogModel(formula, resultType);

            var baseVoices = await BaseVoicesState.GetEntitiesAsync();

            var variables = await VariablesState.GetEntitiesAsync();

            Model.BaseVoices = baseVoices.ToValueLabels();

            // Sorting descending and inserting each at index 0 leaves the variables in ascending
            // order ahead of any items already in the list. With an empty list and variables A and
            // B: B gets value 1000 at index 0, then A gets 1001 and goes before it, giving A
            // (1001), B (1000).
            foreach (var variable in variables.OrderByDescending(o => o.Description))
            {
                string expression = $"$[{variable.Description}]";
                Model.Variables.Insert(0, new LongValueLabel(Model.Variables.Count + 1000, variable.Description + " (variabile utente)", expression));
            }

            // Without a limit, both show flags keep the values set by the model constructor.
            if (limitToVariableCategories.HasValue)
            {
                ApplyVariableCategoriesLimitations(limitToVariableCategories.Value);
            }
        }

        private void ApplyVariableCategoriesLimitations(FormulaVariableCategory enabledCategories)
        {
            Model.ShowCustomVariables = IsVariableCategoryEnabled(enabledCategories, FormulaVariableCategory.CustomVariables);
            Model.ShowBaseVoices = IsVariableCategoryEnabled(enabledCategories, FormulaVariableCategory.BaseVoiceForResults);
        }

        private static bool IsVariableCategoryEnabled(FormulaVariableCategory enabledCategories, FormulaVariableCategory categoryToCheck)
        {
            // Bitwise flag test: with enabledCategories set to CustomVariables only, the
            // BaseVoiceForResults check yields 0, so base voices are hidden and custom variables
            // shown.
            return (enabledCategories & categoryToCheck) != 0;
        }

        /// <summary>
        /// Builds a message from the check result, and the first matching case wins: an evaluation
        /// failure, then an empty result, then a boolean or numeric result compared with
        /// Model.ResultType. A result type that does not match the expected one is reported as
        /// invalid. When no flag is set, the builder stays empty and no dialog appears.
        /// </summary>
        private void ShowFormulaCheckResult(CheckFormulaResult result)
        {
            var builder = new StringBuilder();

            if (result.EvaluationFailed)
            {
                builder.AppendLine(AppStrings.FormulaValidation_InvalidExpression);

                // The placeholder message is only added on top of an evaluation failure.
                if (result.HasInvalidPlaceHolders)
                {
                    builder.AppendLine(AppStrings.FormulaValidation_InvalidBaseVoicePlaceholders);
                }
            }
            else if (result.HasEmptyResult)
            {
                builder.AppendLine(AppStrings.FormulaValidation_InvalidExpression);
                builder.AppendLine(AppStrings.FormulaValidation_NoResultReturned);
            }
            else if (result.HasBooleanResult)
            {
                // A boolean result is valid only when a boolean result is expected; otherwise the
                // numeric-result message is added.
                if (Model.ResultType != RecalculationFormulaResultType.BooleanResult)
                {
                    builder.AppendLine(AppStrings.FormulaValidation_InvalidExpression);
                    builder.AppendLine(AppStrings.FormulaValidation_ResultIsNotNumeric);
                }
                else
                {
                    builder.AppendLine(AppStrings.FormulaValidation_ExpressionIsValid);
                }
            }
            else if (result.HasNumericResult)
            {
                // A numeric result is valid only when a numeric result is expected; otherwise the
                // true/false message is added.
                if (Model.ResultType != RecalculationFormulaResultType.NumericResult)
                {
                    builder.AppendLine(AppStrings.FormulaValidation_InvalidExpression);
                    builder.AppendLine(AppStrings.FormulaValidation_ResultIsNotTrueFalse);
                }
                else
                {
                    builder.AppendLine(AppStrings.FormulaValidation_ExpressionIsValid);
                }
            }

            if (builder.Length > 0)
            {
                AppCommons.GlobalDialogsState.ShowInfo(builder.ToString(), AppStrings.Commons_CheckResult);
            }
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Renders nothing while hidden, so Hide removes the whole window on the next render. The
        /// sequence numbers are fixed literals that the renderer uses to match frames between
        /// renders, so each must stay unique within its builder and must not be computed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
            {
                return;
            }

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-formula-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            // Window title and content are passed as RenderFragment attributes that the window
            // renders itself.
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(5, MainStrings.FormulaEditDialog_Title);
            }));
            builder.AddAttribute(6, "Content", (RenderFragment)(contentBuilder =>
            {
                // The form content comes from BuildFormContent, whose sequence numbers (10 to 79)
                // continue between those used here.
                contentBuilder.OpenComponent<AsEditForm>(7);
                contentBuilder.AddAttribute(8, "Model", Model);
                contentBuilder.AddAttribute(9, "ChildContent", (RenderFragment)BuildFormContent);
                contentBuilder.CloseComponent();

                // OK and Cancel are bound to ConfirmDialog and CancelDialog through EventCallback,
                // so the component re-renders after each handler.
                contentBuilder.OpenComponent<DefaultWindowButtons>(81);
                contentBuilder.AddAttribute(82, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                contentBuilder.AddAttribute(83, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                contentBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void BuildFormContent(RenderTreeBuilder formBuilder)
        {
            formBuilder.OpenComponent<AsFluentValidator>(10);
            // Captures the validator instance that ConfirmDialog and CancelDialog use for Validate
            // and IsModified.
            formBuilder.AddComponentReferenceCapture(11, value => Validator = (AsFluentValidator)value);
            formBuilder.CloseComponent();

            formBuilder.OpenElement(13, "fieldset");
            formBuilder.AddAttribute(14, "class", "as-formula-edit-dialog__form grid-form");

            formBuilder.OpenElement(15, "div");
            formBuilder.AddAttribute(16, "class", "as-formula-edit-dialog__text-editor");

            formBuilder.OpenElement(17, "div");
            formBuilder.AddAttribute(18, "class", "as-formula-edit-dialog__formula");
            // This expression identifies Model.Formula as the field that the textarea validates.
            Expression<Func<string>> formulaExpression = () => Model.Formula;
            formBuilder.OpenComponent<AsTextArea>(19);
            // This is the same id used by OnAfterRender for focus and by InsertIntoFormula, so the
            // three must stay in step.
            formBuilder.AddAttribute(20, "Id", IdProvider.GetId("formula"));
            formBuilder.AddAttribute(21, "Label", Model.FormulaLabel);
            formBuilder.AddAttribute(22, "Validate", formulaExpression);
            formBuilder.AddAttribute(23, "Value", Model.Formula);
            // Writes typed text back into the model; Model.Formula is what Confirm and Check read.
            formBuilder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Formula = value));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.OpenElement(26, "div");
            formBuilder.AddAttribute(27, "class", "as-formula-edit-dialog__check-formula-button");
            formBuilder.OpenComponent<AsButton>(28);
            formBuilder.AddAttribute(29, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleCheckFormulaButtonClicked));
            formBuilder.AddAttribute(30, "ChildContent", (RenderFragment)(buttonBuilder =>
            {
                buttonBuilder.AddContent(31, MainStrings.FormulaEditDialog_CheckFormula);
            }));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.CloseElement();

            formBuilder.OpenElement(33, "div");
            formBuilder.AddAttribute(34, "class", "as-formula-edit-dialog__helpers");

            // The base-voice and variable sections depend on the model's show flags, while the
            // operators section below is always rendered.
            if (Model.ShowBaseVoices)
            {
                formBuilder.OpenElement(35, "div");
                formBuilder.AddAttribute(36, "class", "as-formula-edit-dialog__base-voices");
                formBuilder.OpenComponent<AsLabel>(37);
                formBuilder.AddAttribute(38, "Label", DataStrings.BaseVoice);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(40, "div");
                formBuilder.AddAttribute(41, "class", "as-formula-edit-dialog__base-voices-selection");
                // Each combo binds its selected id to the model; the arrow button beside it
                // inserts the matching item's token through its handler.
                formBuilder.OpenComponent<AsComboBox<LongValueLabel, long?>>(42);
                formBuilder.AddAttribute(43, "Data", Model.BaseVoices);
                formBuilder.AddAttribute(44, "Value", Model.IdSelectedBaseVoice);
                formBuilder.AddAttribute(45, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedBaseVoice = value));
                formBuilder.CloseComponent();
                formBuilder.OpenComponent<AsButton>(47);
                formBuilder.AddAttribute(48, "IconClass", CssClasses.Info("fas fa-arrow-down"));
                formBuilder.AddAttribute(49, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddBaseVoiceButtonClicked));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }

            if (Model.ShowCustomVariables)
            {
                formBuilder.OpenElement(50, "div");
                formBuilder.AddAttribute(51, "class", "as-formula-edit-dialog__variables");
                formBuilder.OpenComponent<AsLabel>(52);
                formBuilder.AddAttribute(53, "Label", DataStrings.Variable);
                formBuilder.CloseComponent();

                formBuilder.OpenElement(55, "div");
                formBuilder.AddAttribute(56, "class", "as-formula-edit-dialog__variables-selection");
                formBuilder.OpenComponent<AsComboBox<LongValueLabel, long?>>(57);
                formBuilder.AddAttribute(58, "Data", Model.Variables);
                formBuilder.AddAttribute(59, "Value", Model.IdSelectedVariable);
                formBuilder.AddAttribute(60, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedVariable = value));
                formBuilder.CloseComponent();
                formBuilder.OpenComponent<AsButton>(62);
                formBuilder.AddAttribute(63, "IconClass", CssClasses.Info("fas fa-arrow-down"));
                formBuilder.AddAttribute(64, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddVariableButtonClicked));
                formBuilder.CloseComponent();
                formBuilder.CloseElement();

                formBuilder.CloseElement();
            }

            formBuilder.OpenElement(65, "div");
            formBuilder.AddAttribute(66, "class", "as-formula-edit-dialog__operators");
            formBuilder.OpenComponent<AsLabel>(67);
            formBuilder.AddAttribute(68, "Label", AppStrings.Commons_Operators);
            formBuilder.CloseComponent();

            formBuilder.OpenElement(70, "div");
            formBuilder.AddAttribute(71, "class", "as-formula-edit-dialog__operators-selection");
            formBuilder.OpenComponent<AsComboBox<LongValueLabel, long?>>(72);
            formBuilder.AddAttribute(73, "Data", Model.Operators);
            formBuilder.AddAttribute(74, "Value", Model.IdSelectedOperator);
            formBuilder.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedOperator = value));
            formBuilder.CloseComponent();
            formBuilder.OpenComponent<AsButton>(77);
            formBuilder.AddAttribute(78, "IconClass", CssClasses.Info("fas fa-arrow-down"));
            formBuilder.AddAttribute(79, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddOperatorButtonClicked));
            formBuilder.CloseComponent();
            formBuilder.CloseElement();

            formBuilder.CloseElement();

            formBuilder.CloseElement();

            formBuilder.CloseElement();
        }

        #endregion
    }
}
