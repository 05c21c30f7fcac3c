/*
 * Shows a modal window for creating or editing one company, building its markup in code through
 * BuildRenderTree. A caller opens it with Show, which makes a new model from the given company,
 * loads the company groups for the group combo box and then makes the window visible. The window
 * holds a form with four tabs whose inputs write straight into the model's company. OK runs the
 * fluent validator, saves through the companies state service and renews the user's token after
 * creating a company. Both OK and Cancel hide the window and pass the result and the company to
 * the callback given to Show.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.Companies;
using System;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Extensions;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Components.Forms;
using Zenrinia.Spa.State.Application;
using Microsoft.AspNetCore.Components.Rendering;
using System.Linq.Expressions;
using Gallerio.Zenrinia.Data;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Window;

namespace Zenrinia.Spa.Views.Components.Companies.Companies
{
    /// <summary>
    /// Takes no component parameters: all input arrives through Show, and the component renders
    /// nothing until Show has run.
    /// </summary>
    public class CompanyEditDialog : ComponentBase
    {
        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }

        [Inject]
        private CompaniesSharedStateService CompaniesState { get; set; }

        [Inject]
        private CompaniesGroupsSharedStateService CompaniesGroupsState { get; set; }

        [Inject]
        private UserAuthStateService UserAuthState { get; set; }

        /// <summary>
        /// Gates BuildRenderTree: while false nothing is emitted, so the form and its validator
        /// exist only between Show and Hide.
        /// </summary>
        private bool IsVisible { get; set; }

        /// <summary>
        /// Replaced on each Show by a model built from the company passed in. The initial empty
        /// instance is never drawn, because rendering stops while hidden.
        /// </summary>
        private CompanyEditDialogModel Model { get; set; } = new CompanyEditDialogModel();

        /// <summary>
        /// Set by the reference capture in BuildRenderTree, so ConfirmDialog and CancelDialog
        /// depend on the form having rendered at least once after Show.
        /// </summary>
        private AsFluentValidator Validator { get; set; }

        /// <summary>
        /// Stored per Show call; it may be null, since CloseAndNotify invokes it with a
        /// null-conditional call.
        /// </summary>
        private Action<DialogClosedResult, Company2> _closedCallback;

        /// <summary>
        /// Lets the default focus run once per opening: Show clears it and the next render after
        /// Show consumes it.
        /// </summary>
        private bool _defaultFocusSet;

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // The component's first render happens while it is hidden and also consumes the flag;
            // Show resets it so focus is tried again after the visible window renders.
            if (!_defaultFocusSet)
            {
                // Set before the interop call, so later re-renders caused by typing do not move
                // focus back to the pay code field.
                _defaultFocusSet = true;

                // The selector uses the same "pay-code" key that BuildCompanyTab passes as the pay
                // code text box Id.
                CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("pay-code")}", true);
            }
        }

        private async void ConfirmDialog() // async void para que si falla con excepción salga de manera 'inesperada'
        {
            // On a failed validation the method returns without saving, leaving the window open
            // with its messages.
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            // Read before the save runs, so the decision to renew the token reflects the company
            // as it was when the dialog opened.
            var isNewCompany = Model.Company.IsNew();

            // The save and the optional token renewal run as one Processing operation; any failure
            // is caught and returned instead of thrown.
            var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
                 {
                     await CompaniesState.SaveEntityAsync(Model.Company);

                     // Puede que haya cambiado sus datos de session o haya creado la primera empresa
                     if (isNewCompany)
                     {
                         // Runs only after a successful save of a new company, because it sits
                         // after the awaited save inside the same delegate.
                         await UserAuthState.RenewTokenAsync();
                     }
                 }
            );

            // On error the window stays open with the user's edits, and the callback is not
            // called.
            if (error != null)
            {
                return;
            }

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            // If the edit context reports no modified fields, the window closes at once without
            // asking.
            if (!Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Otherwise the window closes only from the confirmation's callback; if the user
            // declines, the dialog stays open as it was.
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
            {
                CloseAndNotify(DialogClosedResult.Cancel);
            });
        }

        /// <summary>
        /// Shared exit path for both buttons: the window is hidden first, then the caller is
        /// notified.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();

            // The callback receives Model.Company even on Cancel, carrying whatever values the
            // bound inputs have already written into it.
            _closedCallback?.Invoke(result, Model.Company);
        }

        private void Hide()
        {
            IsVisible = false;

            // Forces a re-render so BuildRenderTree sees IsVisible false and removes the window.
            StateHasChanged();
        }

        public async void Show(Company2 company, Action<DialogClosedResult, Company2> closedCallback = null)
        {
            // Clearing the flag lets OnAfterRender focus the pay code field again for this
            // opening.
            _defaultFocusSet = false;

            // Ids are reset before rendering so the ids handed out for this opening start from a
            // fresh provider state.
            IdProvider.Reset();

            Model = new CompanyEditDialogModel(company);

            // Awaited before IsVisible is set, so the window appears only once the groups are
            // available for the combo box.
            var companiesGroups = await CompaniesGroupsState.GetEntitiesAsync();
            // Converted to value/label pairs, the form the AsComboBox in BuildCompanyTab takes as
            // its Data.
            Model.CompaniesGroups = companiesGroups.ToValueLabels();

            _closedCallback = closedCallback;

            IsVisible = true;

            // Show is not called from an event callback of this component, so a render must be
            // requested explicitly.
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden the whole window, including the form and validator, is left out of the
            // render tree.
            if (!IsVisible)
            {
                return;
            }

            // Sequence numbers are fixed literals in source order so the diff can match frames
            // between renders; added frames should get new literals, not computed values.
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "600px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-company-edit-dialog");
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)(title =>
            {
                // A new company gets a fixed title; an existing one shows the company label
                // followed by its Id in brackets.
                if (Model.IsNewEntity)
                {
                    title.AddContent(6, MainStrings.CompanyEditDialog_TitleNew);
                }
                else
                {
                    title.AddContent(7, HtmlHelper.ToHtml(DataStrings.Company, " - [ID ", Model.Company.Id.ToString(), "]"));
                }
            }));
            builder.AddAttribute(8, "Content", (RenderFragment)(content =>
            {
                // The edit form wraps only the validator and the tab strip; the buttons are added
                // after it, outside the form.
                content.OpenComponent<AsEditForm>(9);
                content.AddAttribute(10, "Model", Model);
                content.AddAttribute(11, "ChildContent", (RenderFragment)(form =>
                {
                    form.OpenComponent<AsFluentValidator>(12);
                    // Stores the validator instance on every render, which is how ConfirmDialog
                    // and CancelDialog reach it.
                    form.AddComponentReferenceCapture(13, reference => Validator = (AsFluentValidator)reference);
                    form.CloseComponent();

                    form.OpenComponent<TelerikTabStrip>(15);
                    form.AddAttribute(16, "Class", "as-tab-strip");
                    // Keeps the content of tabs that are not selected rendered, so their bound
                    // inputs remain part of the form while another tab is shown.
                    form.AddAttribute(17, "PersistTabContent", true);
                    form.AddAttribute(18, "ChildContent", (RenderFragment)(tabs =>
                    {
                        tabs.OpenComponent<TabStripTab>(19);
                        tabs.AddAttribute(20, "Title", DataStrings.Company);
                        tabs.AddAttribute(21, "ChildContent", (RenderFragment)BuildCompanyTab);
                        tabs.CloseComponent();

                        // The tab sequence values skip past the ranges used inside
                        // BuildCompanyTab, BuildSecurityTab and BuildLicenseTab.
                        tabs.OpenComponent<TabStripTab>(97);
                        tabs.AddAttribute(98, "Title", AppStrings.Commons_Security);
                        tabs.AddAttribute(99, "ChildContent", (RenderFragment)BuildSecurityTab);
                        tabs.CloseComponent();

                        tabs.OpenComponent<TabStripTab>(140);
                        tabs.AddAttribute(141, "Title", AppStrings.Commons_License);
                        tabs.AddAttribute(142, "ChildContent", (RenderFragment)BuildLicenseTab);
                        tabs.CloseComponent();

                        tabs.OpenComponent<TabStripTab>(154);
                        tabs.AddAttribute(155, "Title", AppStrings.Commons_OtherSettings);
                        // This tab shows only a static text from the resources and has no inputs.
                        tabs.AddAttribute(156, "ChildContent", (RenderFragment)(other =>
                        {
                            other.OpenElement(157, "fieldset");
                            other.AddAttribute(158, "class", "as-company-edit-dialog__form as-company-edit-dialog__other-settings");
                            other.AddContent(159, MainStrings.CompanyEditDialog_OtherSettings);
                            other.CloseElement();
                        }));
                        tabs.CloseComponent();
                    }));
                    form.CloseComponent();
                }));
                content.CloseComponent();

                content.OpenComponent<DefaultWindowButtons>(161);
                // Both callbacks are created with this component as receiver, so it re-renders
                // after each button handler returns.
                content.AddAttribute(162, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
                content.AddAttribute(163, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Each field follows one pattern: a Validate expression that lets the validator find the
        /// property, the current Value, and a ValueChanged handler that writes the new value
        /// straight into Model.Company.
        /// </summary>
        private void BuildCompanyTab(RenderTreeBuilder tab)
        {
            tab.OpenElement(22, "fieldset");
            tab.AddAttribute(23, "class", "as-company-edit-dialog__form grid-form");

            tab.OpenElement(24, "div");
            tab.AddAttribute(25, "class", "as-company-edit-dialog__pay-code");
            tab.OpenComponent<AsTextBox>(26);
            // Only the pay code and name boxes get provider ids; the pay code id is the one
            // OnAfterRender focuses.
            tab.AddAttribute(27, "Id", IdProvider.GetId("pay-code"));
            tab.AddAttribute(28, "Label", DataStrings.Companies_PayCode);
            tab.AddAttribute(29, "MaxLength", (int?)30);
            tab.AddAttribute(30, "Validate", (Expression<Func<string>>)(() => Model.Company.PayCode));
            tab.AddAttribute(31, "Value", Model.Company.PayCode);
            tab.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Company.PayCode = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.OpenElement(34, "div");
            tab.AddAttribute(35, "class", "as-company-edit-dialog__id-companies-group");
            tab.OpenComponent<AsComboBox<LongValueLabel, long>>(36);
            tab.AddAttribute(37, "Label", DataStrings.Companies_IdCompaniesGroup);
            tab.AddAttribute(38, "Data", Model.CompaniesGroups);
            // The group can be chosen only while the company is new; for an existing company the
            // combo box is disabled.
            tab.AddAttribute(39, "Enabled", Model.IsNewEntity);
            tab.AddAttribute(40, "Validate", (Expression<Func<long>>)(() => Model.Company.IdCompaniesGroup));
            tab.AddAttribute(41, "Value", Model.Company.IdCompaniesGroup);
            tab.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<long>(this, value => Model.Company.IdCompaniesGroup = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.OpenElement(44, "div");
            tab.AddAttribute(45, "class", "as-company-edit-dialog__name");
            tab.OpenComponent<AsTextBox>(46);
            tab.AddAttribute(47, "Id", IdProvider.GetId("name"));
            tab.AddAttribute(48, "Label", DataStrings.Companies_Name);
            tab.AddAttribute(49, "MaxLength", (int?)100);
            tab.AddAttribute(50, "Validate", (Expression<Func<string>>)(() => Model.Company.Name));
            tab.AddAttribute(51, "Value", Model.Company.Name);
            tab.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Company.Name = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.OpenElement(54, "div");
            tab.AddAttribute(55, "class", "as-company-edit-dialog__address");
            tab.OpenComponent<AsTextBox>(56);
            tab.AddAttribute(57, "Label", DataStrings.Companies_Address);
            tab.AddAttribute(58, "MaxLength", (int?)100);
            tab.AddAttribute(59, "Validate", (Expression<Func<string>>)(() => Model.Company.Address));
            tab.AddAttribute(60, "Value", Model.Company.Address);
            tab.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Company.Address = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.OpenElement(63, "div");
            tab.AddAttribute(64, "class", "as-company-edit-dialog__postal-code");
            tab.OpenComponent<AsTextBox>(65);
            tab.AddAttribute(66, "Label", DataStrings.Companies_PostalCode);
            tab.AddAttribute(67, "MaxLength", (int?)100);
            tab.AddAttribute(68, "Validate", (Expression<Func<string>>)(() => Model.Company.PostalCode));
            tab.AddAttribute(69, "Value", Model.Company.PostalCode);
            tab.AddAttribute(70, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Company.PostalCode = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.OpenElement(72, "div");
            tab.AddAttribute(73, "class", "as-company-edit-dialog__city");
            tab.OpenComponent<AsTextBox>(74);
            tab.AddAttribute(75, "Label", DataStrings.Companies_City);
            tab.AddAttribute(76, "MaxLength", (int?)100);
            tab.AddAttribute(77, "Validate", (Expression<Func<string>>)(() => Model.Company.City));
            tab.AddAttribute(78, "Value", Model.Company.City);
            tab.AddAttribute(79, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Company.City = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.OpenElement(81, "div");
            tab.AddAttribute(82, "class", "as-company-edit-dialog__vat-number");
            tab.OpenComponent<AsTextBox>(83);
            tab.AddAttribute(84, "Label", DataStrings.Companies_VatNumber);
            tab.AddAttribute(85, "MaxLength", (int?)100);
            tab.AddAttribute(86, "Validate", (Expression<Func<string>>)(() => Model.Company.VatNumber));
            tab.AddAttribute(87, "Value", Model.Company.VatNumber);
            tab.AddAttribute(88, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Company.VatNumber = value));
            tab.CloseComponent();
            tab.CloseElement();

            // Unlike the text boxes, the closed check box has no Validate expression.
            tab.OpenElement(90, "div");
            tab.AddAttribute(91, "class", "as-company-edit-dialog__closed");
            tab.OpenComponent<AsCheckBox>(92);
            tab.AddAttribute(93, "Label", DataStrings.Companies_Closed);
            tab.AddAttribute(94, "Value", Model.Company.Closed);
            tab.AddAttribute(95, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.Company.Closed = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.CloseElement();
        }

        /// <summary>
        /// Holds a strict password check box and two month counts, each drawn as a label div, a
        /// numeric box and a lowercased "months" text.
        /// </summary>
        private void BuildSecurityTab(RenderTreeBuilder tab)
        {
            tab.OpenElement(100, "fieldset");
            tab.AddAttribute(101, "class", "as-company-edit-dialog__form grid-form");

            tab.OpenElement(102, "div");
            tab.AddAttribute(103, "class", "as-company-edit-dialog__strict-password-handling");
            tab.OpenComponent<AsCheckBox>(104);
            tab.AddAttribute(105, "Label", DataStrings.Companies_StrictPasswordHandling);
            tab.AddAttribute(106, "Validate", (Expression<Func<bool>>)(() => Model.Company.StrictPasswordHandling));
            tab.AddAttribute(107, "Value", Model.Company.StrictPasswordHandling);
            tab.AddAttribute(108, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.Company.StrictPasswordHandling = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.OpenElement(110, "div");
            tab.AddAttribute(111, "class", "as-company-edit-dialog__data-visibility-period-months-for-employees");
            tab.OpenElement(112, "div");
            tab.AddContent(113, MainStrings.CompanyEditDialog_DataVisibilityPeriodMonthsForEmployees);
            tab.CloseElement();
            tab.OpenElement(115, "div");
            // Bound as int, so the month count is always a whole number.
            tab.OpenComponent<AsNumericTextBox<int>>(116);
            tab.AddAttribute(117, "Width", "80px");
            tab.AddAttribute(118, "Validate", (Expression<Func<int>>)(() => Model.Company.DataVisibilityPeriodMonthsForEmployees));
            tab.AddAttribute(119, "Value", Model.Company.DataVisibilityPeriodMonthsForEmployees);
            tab.AddAttribute(120, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.Company.DataVisibilityPeriodMonthsForEmployees = value));
            tab.CloseComponent();
            tab.CloseElement();
            tab.OpenElement(122, "div");
            tab.AddContent(123, AppStrings.Commons_Months.ToLower());
            tab.CloseElement();
            tab.CloseElement();

            tab.OpenElement(125, "div");
            tab.AddAttribute(126, "class", "as-company-edit-dialog__data-visibility-period-months-for-users");
            tab.OpenElement(127, "div");
            tab.AddContent(128, MainStrings.CompanyEditDialog_DataVisibilityPeriodMonthsForUsers);
            tab.CloseElement();
            tab.OpenElement(130, "div");
            tab.OpenComponent<AsNumericTextBox<int>>(131);
            tab.AddAttribute(132, "Width", "80px");
            tab.AddAttribute(133, "Validate", (Expression<Func<int>>)(() => Model.Company.DataVisibilityPeriodMonthsForUsers));
            tab.AddAttribute(134, "Value", Model.Company.DataVisibilityPeriodMonthsForUsers);
            tab.AddAttribute(135, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.Company.DataVisibilityPeriodMonthsForUsers = value));
            tab.CloseComponent();
            tab.CloseElement();
            tab.OpenElement(137, "div");
            tab.AddContent(138, AppStrings.Commons_Months.ToLower());
            tab.CloseElement();
            tab.CloseElement();

            tab.CloseElement();
        }

        /// <summary>
        /// A single numeric field for the number of web and mobile portal accesses, 100px wide.
        /// </summary>
        private void BuildLicenseTab(RenderTreeBuilder tab)
        {
            tab.OpenElement(143, "fieldset");
            tab.AddAttribute(144, "class", "as-company-edit-dialog__form grid-form");

            tab.OpenElement(145, "div");
            tab.AddAttribute(146, "class", "as-company-edit-dialog__strict-password-handling");
            // Bound as int like the month fields; the value goes straight into Model.Company
            // through ValueChanged.
            tab.OpenComponent<AsNumericTextBox<int>>(147);
            tab.AddAttribute(148, "Label", DataStrings.Companies_WebMobilePortalAccesses);
            tab.AddAttribute(149, "Width", "100px");
            tab.AddAttribute(150, "Validate", (Expression<Func<int>>)(() => Model.Company.WebMobilePortalAccesses));
            tab.AddAttribute(151, "Value", Model.Company.WebMobilePortalAccesses);
            tab.AddAttribute(152, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.Company.WebMobilePortalAccesses = value));
            tab.CloseComponent();
            tab.CloseElement();

            tab.CloseElement();
        }
    }
}
