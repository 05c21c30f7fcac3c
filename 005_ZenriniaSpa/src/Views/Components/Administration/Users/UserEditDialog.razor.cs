/*
 * Shows a modal dialog for creating, copying or editing a user, with the whole UI built by hand
 * through RenderTreeBuilder. ShowAsync resets the per-open state and loads a fresh
 * UserEditDialogModel with the user's company assignments, the domain's employee categories and
 * the user's denied authorizations, then makes the window visible. Four tabs bind their controls
 * straight to that model. Company assignments are edited in memory, and the model saves and
 * restores per-company category and employee checks whenever the selected company changes.
 * ConfirmDialog validates, saves the user first, then uses the returned Id to save company
 * assignments and denied authorizations, and reports the outcome through the callback passed to
 * ShowAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Model.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Application.UserAuthorizations;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Rpc.Companies.EmployeeCategory;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.DomainModel.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Application.Authorizations;

namespace Zenrinia.Spa.Views.Components.Administration.Users;

/// <summary>
/// Child components are reached through references captured during rendering, so Validator,
/// CompaniesGrid, AuthorizationsTree and PasswordEditDialog stay null until the markup holding them
/// has rendered at least once; handlers that use them depend on that.
/// </summary>
public class UserEditDialog : ComponentBase
{
    [Inject]
    private ILogger<UserEditDialog> Logger { get; set; }

    [Inject]
    private IAppCommonsService AppCommons { get; set; }


    /// <summary>
    /// The id produced for "name" is given both to the text box and to the CSS id selector in
    /// OnAfterRender, so both must come from this provider; ShowAsync resets it on every open.
    /// </summary>
    [Inject]
    private IdProviderService IdProvider { get; set; }


    [Inject]
    private ICommonsJsInterop CommonsJs { get; set; }


    [Inject]
    private UsersSharedStateService UsersState { get; set; }


    [Inject]
    private CompaniesSharedStateService CompaniesState { get; set; }


    [Inject]
    private UserAssignedCompanySharedStateService AssignedCompaniesState { get; set; }


    [Inject]
    private IEmployeeCategoryRpc EmployeeCategoryRpc { get; set; }


    [Inject]
    private IEmployeeRpc EmployeeRpc { get; set; }


    [Inject]
    private IUserAuthorizationRpc UserAuthorizationRpc { get; set; }


    //
    // Protected members
    //

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        // The first render happens while the dialog is hidden and already sets the flag, but
        // ShowAsync clears it again, so the focus call runs on the render that follows each
        // opening.
        if (!_defaultFocusSet)
        {
            _defaultFocusSet = true;
            CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
        }
    }


    /// <summary>
    /// Sequence numbers are fixed literals kept unique across this method and all the Render
    /// helpers; Blazor's diffing depends on them staying stable, so new elements need unused
    /// numbers rather than renumbering existing ones.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (IsVisible)
        {
            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "IsModal", true);
            builder.AddAttribute(2, "CssClass", "as-user-edit-dialog");
            builder.AddAttribute(3, "IsVisible", IsVisible);
            builder.AddAttribute(4, "Title", (RenderFragment)(titleBuilder =>
            {
                // A new entity gets the fixed "new" title; otherwise the title is pieced together,
                // e.g. a user with Id 42 yields the User resource text followed by " - [ID ",
                // "42", "]".
                if (Model.IsNewEntity)
                {
                    titleBuilder.AddContent(5, MainStrings.UserEditDialog_TitleNew);
                    return;
                }

                titleBuilder.AddContent(6, HtmlHelper.ToHtml(new[] { DataStrings.User, " - [ID ", Model.User.Id.ToString(), "]" }));
            }));
            builder.AddAttribute(7, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }

        // The password dialog is emitted outside the visibility check, so its reference remains
        // captured whatever the state of the window, and EditPasswordButtonClicked can always
        // reach it.
        builder.OpenComponent<PasswordEditDialog>(178);
        builder.AddComponentReferenceCapture(179, value => PasswordEditDialog = (PasswordEditDialog)value);
        builder.CloseComponent();
    }


    private void RenderContent(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AsEditForm>(8);
        builder.AddAttribute(9, "Model", Model);
        builder.AddAttribute(10, "ChildContent", (RenderFragment)(formBuilder =>
        {
            formBuilder.OpenComponent<AsFluentValidator>(11);
            // ConfirmDialog and CancelDialog both use this captured validator, so they assume the
            // form has rendered.
            formBuilder.AddComponentReferenceCapture(12, value => Validator = (AsFluentValidator)value);
            formBuilder.CloseComponent();

            formBuilder.OpenComponent<Telerik.Blazor.Components.TelerikTabStrip>(14);
            formBuilder.AddAttribute(15, "Class", "as-tab-strip");
            // With tab content persisted, switching tabs keeps the grids, the checked lists and
            // the authorizations tree alive, along with their captured references and any unsaved
            // checks.
            formBuilder.AddAttribute(16, "PersistTabContent", true);
            // Any tab change tries to fill the authorizations tree, guarded so the load runs at
            // most once per open through this path.
            formBuilder.AddAttribute(17, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, HandleActiveTabIndexChangedHandler));
            formBuilder.AddAttribute(18, "ChildContent", (RenderFragment)RenderTabs);
            formBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<DefaultWindowButtons>(175);
        builder.AddAttribute(176, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(177, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }


    private void RenderTabs(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Telerik.Blazor.Components.TabStripTab>(19);
        builder.AddAttribute(20, "Title", DataStrings.User);
        builder.AddAttribute(21, "ChildContent", (RenderFragment)RenderUserTab);
        builder.CloseComponent();

        builder.OpenComponent<Telerik.Blazor.Components.TabStripTab>(81);
        builder.AddAttribute(82, "Title", AppStrings.Commons_AssignedCompanies);
        builder.AddAttribute(83, "ChildContent", (RenderFragment)RenderAssignedCompaniesTab);
        builder.CloseComponent();

        builder.OpenComponent<Telerik.Blazor.Components.TabStripTab>(134);
        builder.AddAttribute(135, "Title", AppStrings.Commons_AssignedEmployees);
        builder.AddAttribute(136, "ChildContent", (RenderFragment)RenderAssignedEmployeesTab);
        builder.CloseComponent();

        builder.OpenComponent<Telerik.Blazor.Components.TabStripTab>(165);
        builder.AddAttribute(166, "Title", AppStrings.Commons_Authorizations);
        builder.AddAttribute(167, "ChildContent", (RenderFragment)RenderAuthorizationsTab);
        builder.CloseComponent();
    }


    private void RenderUserTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(22, "fieldset");
        builder.AddAttribute(23, "class", "as-user-edit-dialog__form grid-form");

        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "as-user-edit-dialog__name");
        builder.OpenComponent<AsTextBox>(26);
        builder.AddAttribute(27, "Id", IdProvider.GetId("name"));
        builder.AddAttribute(28, "Label", DataStrings.Users_Name);
        // The MaxLength value caps what the text box accepts, and the Validate expression
        // identifies the bound property to the fluent validator.
        builder.AddAttribute(29, "MaxLength", (int?)30);
        builder.AddAttribute(30, "Validate", (Expression<Func<string>>)(() => Model.User.Name));
        builder.AddAttribute(31, "Value", Model.User.Name);
        builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.User.Name = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "as-user-edit-dialog__is-admin-user");
        builder.AddMarkupContent(36, "<label>&nbsp;</label>");
        builder.OpenComponent<AsCheckBox>(37);
        builder.AddAttribute(38, "Id", IdProvider.GetId("is-admin-user"));
        builder.AddAttribute(39, "Label", DataStrings.Users_IsAdminUser);
        builder.AddAttribute(40, "Validate", (Expression<Func<bool>>)(() => Model.User.IsAdminUser));
        builder.AddAttribute(41, "Value", Model.User.IsAdminUser);
        builder.AddAttribute(42, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.User.IsAdminUser = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(44, "div");
        builder.AddAttribute(45, "class", "as-user-edit-dialog__email");
        builder.OpenComponent<AsTextBox>(46);
        builder.AddAttribute(47, "Id", IdProvider.GetId("email"));
        builder.AddAttribute(48, "Label", DataStrings.Users_Email);
        builder.AddAttribute(49, "MaxLength", (int?)100);
        builder.AddAttribute(50, "Validate", (Expression<Func<string>>)(() => Model.User.Email));
        builder.AddAttribute(51, "Value", Model.User.Email);
        builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.User.Email = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(54, "div");
        builder.AddAttribute(55, "class", "as-user-edit-dialog__description");
        builder.OpenComponent<AsTextBox>(56);
        builder.AddAttribute(57, "Id", IdProvider.GetId("description"));
        builder.AddAttribute(58, "Label", DataStrings.Users_Description);
        builder.AddAttribute(59, "MaxLength", (int?)100);
        builder.AddAttribute(60, "Validate", (Expression<Func<string>>)(() => Model.User.Description));
        builder.AddAttribute(61, "Value", Model.User.Description);
        builder.AddAttribute(62, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.User.Description = value));
        builder.CloseComponent();
        builder.CloseElement();

        // The chosen password is not bound to a field; it comes back through PasswordEditDialog
        // and ends up in Model.ResetPassword.
        builder.OpenElement(64, "div");
        builder.AddAttribute(65, "class", "as-user-edit-dialog__password-edit");
        builder.OpenComponent<AsButton>(66);
        builder.AddAttribute(67, "IconClass", "fas fa-pen");
        builder.AddAttribute(68, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, EditPasswordButtonClicked));
        builder.AddAttribute(69, "ChildContent", (RenderFragment)(buttonBuilder =>
        {
            buttonBuilder.AddContent(70, MainStrings.UserEditDialog_PasswordSetButton);
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(72, "div");
        builder.AddAttribute(73, "class", "as-user-edit-dialog__change-password-required");
        builder.OpenComponent<AsCheckBox>(74);
        builder.AddAttribute(75, "Id", IdProvider.GetId("change-password-required"));
        builder.AddAttribute(76, "Label", DataStrings.Users_ChangePasswordRequired);
        builder.AddAttribute(77, "Validate", (Expression<Func<bool>>)(() => Model.User.ChangePasswordRequired));
        builder.AddAttribute(78, "Value", Model.User.ChangePasswordRequired);
        builder.AddAttribute(79, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.User.ChangePasswordRequired = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
    }


    private void RenderAssignedCompaniesTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(84, "fieldset");
        builder.AddAttribute(85, "class", "as-user-edit-dialog__form as-user-edit-dialog__form-assigned-company");

        builder.OpenElement(86, "div");
        builder.AddAttribute(87, "class", "as-user-edit-dialog__company-selection");

        builder.OpenElement(88, "div");
        builder.AddAttribute(89, "class", "as-user-edit-dialog__companies");
        // The value is a nullable company id so the combo can be cleared after each add.
        builder.OpenComponent<AsComboBox<LongValueLabel, long?>>(90);
        builder.AddAttribute(91, "Id", IdProvider.GetId("companies"));
        builder.AddAttribute(92, "Data", Model.Companies);
        builder.AddAttribute(93, "Placeholder", AppStrings.Commons_SelectCompanyToAdd);
        builder.AddAttribute(94, "Value", Model.IdSelectedCompanyToAdd);
        builder.AddAttribute(95, "ValueChanged", EventCallback.Factory.Create<long?>(this, value => Model.IdSelectedCompanyToAdd = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(97, "div");
        builder.AddAttribute(98, "class", "as-user-edit-dialog__companies-add-buttons");
        builder.OpenComponent<AsButton>(99);
        builder.AddAttribute(100, "IconClass", CssClasses.Info(new[] { "fas fa-arrow-down" }));
        builder.AddAttribute(101, "Title", AppStrings.Commons_AddEllipsis);
        builder.AddAttribute(102, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleAddCompanyButtonClicked));
        builder.CloseComponent();

        builder.OpenComponent<AsButton>(104);
        builder.AddAttribute(105, "IconClass", "fas fa-trash-alt as-color-danger");
        // On the first render CompaniesGrid is still null, so the button starts disabled; the flag
        // is only re-evaluated on a later render, which HandleAssignedCompanySelected triggers
        // through StateHasChanged.
        builder.AddAttribute(106, "IsEnabled", CompaniesGrid?.HasSelection ?? false);
        builder.AddAttribute(107, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, HandleDeleteCompanyButtonClicked));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(109, "div");
        builder.AddAttribute(110, "class", "as-user-edit-dialog__company-and-branch-assignment");

        builder.OpenElement(111, "div");
        builder.AddAttribute(112, "class", "as-user-edit-dialog__user-companies");
        builder.OpenComponent<AsSimpleGrid<LongValueLabel>>(113);
        builder.AddAttribute(114, "Columns", Model.CompanyItemsGridColumns);
        builder.AddAttribute(115, "SelectedItemChanged", EventCallback.Factory.Create<LongValueLabel>(this, HandleAssignedCompanySelected));
        builder.AddAttribute(116, "ShowToolbar", false);
        builder.AddAttribute(117, "ToggleSelectionOnClick", false);
        builder.AddAttribute(118, "KeyField", "Value");
        // Both company grids are bound to the same Model.SelectedCompanies, so adding or removing
        // a company shows up in both tabs; only this grid's reference is captured, and the add and
        // delete handlers work through it.
        builder.AddAttribute(119, "Items", Model.SelectedCompanies);
        builder.AddAttribute(120, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<LongValueLabel>>(this, value => Model.SelectedCompanies = value));
        builder.AddAttribute(121, "ItemTemplate", (RenderFragment<SimpleGridItemContext<LongValueLabel>>)(context => itemBuilder =>
        {
            itemBuilder.AddContent(122, context.Item.Label);
        }));
        builder.AddComponentReferenceCapture(123, value => CompaniesGrid = (AsSimpleGrid<LongValueLabel>)value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(125, "div");
        builder.AddAttribute(126, "class", "as-user-edit-dialog__user-companies-branches");

        // The category list appears only while a company is selected, and its items are the ones
        // the model prepared for that company.
        if (Model.SelectedAssignedCompany != null)
        {
            builder.OpenElement(127, "div");
            builder.AddAttribute(128, "class", "as-employees-jobs-edit-dialog__selection-list-content");
            builder.OpenComponent<AsCheckedList>(129);
            builder.AddAttribute(130, "HeaderText", "Categorie dipendenti");
            builder.AddAttribute(131, "DataItems", Model.EmployeesCategoriesItemsForSelectedCompany);
            builder.AddAttribute(132, "ShowSelectAll", true);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }


    private void RenderAssignedEmployeesTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(137, "fieldset");
        builder.AddAttribute(138, "class", "as-user-edit-dialog__form as-user-edit-dialog__form-assigned-employees");

        builder.OpenElement(139, "div");
        builder.AddAttribute(140, "class", "as-user-edit-dialog__company-and-employee-assignment");

        builder.OpenElement(141, "div");
        builder.AddAttribute(142, "class", "as-user-edit-dialog__user-companies");
        builder.OpenComponent<AsSimpleGrid<LongValueLabel>>(143);
        builder.AddAttribute(144, "Columns", Model.CompanyItemsGridColumns);
        builder.AddAttribute(145, "SelectedItemChanged", EventCallback.Factory.Create<LongValueLabel>(this, HandleAssignedCompanyForEmployeesSelected));
        builder.AddAttribute(146, "ShowToolbar", false);
        builder.AddAttribute(147, "ToggleSelectionOnClick", false);
        builder.AddAttribute(148, "KeyField", "Value");
        builder.AddAttribute(149, "Items", Model.SelectedCompanies);
        builder.AddAttribute(150, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<LongValueLabel>>(this, value => Model.SelectedCompanies = value));
        builder.AddAttribute(151, "ItemTemplate", (RenderFragment<SimpleGridItemContext<LongValueLabel>>)(context => itemBuilder =>
        {
            itemBuilder.AddContent(152, context.Item.Label);
        }));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(155, "div");
        builder.AddAttribute(156, "class", "as-user-edit-dialog__user-companies-employees");

        // As on the companies tab, the employee list appears only after a company is picked; its
        // items are filled by HandleAssignedCompanyForEmployeesSelected.
        if (Model.SelectedAssignedCompanyForEmployees != null)
        {
            builder.OpenElement(157, "div");
            builder.AddAttribute(158, "class", "as-employees-jobs-edit-dialog__employees-selection-list-content");
            builder.OpenComponent<AsCheckedList>(159);
            builder.AddAttribute(160, "HeaderText", "Dipendenti");
            builder.AddAttribute(161, "Id", "employees-list");
            builder.AddAttribute(162, "DataItems", Model.EmployeesItemsForSelectedCompany);
            builder.AddAttribute(163, "ShowSelectAll", true);
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
    }


    private void RenderAuthorizationsTab(RenderTreeBuilder builder)
    {
        builder.OpenElement(168, "fieldset");
        builder.AddAttribute(169, "class", "as-user-edit-dialog__form as-user-edit-dialog__authorizations-tree");
        builder.OpenComponent<AuthorizationsTree>(170);
        // Both callbacks are passed as plain Action delegates rather than EventCallback, so the
        // component does not re-render by itself when they fire.
        builder.AddAttribute(171, "InitComplete", new Action(HandleAuthorizationsTreeInitComplete));
        builder.AddAttribute(172, "RetrieveAuthorizationsDenied", new Action<List<UserAuthorization>>(HandleAuthorizationsTreeRetrieveAuthorizationsDenied));
        builder.AddComponentReferenceCapture(173, value => AuthorizationsTree = (AuthorizationsTree)value);
        builder.CloseComponent();
        builder.CloseElement();
    }


    private async void HandleAuthorizationsTreeInitComplete()
    {
        // Di natura l'evento potrebbe scatenarsi prima del termine dell'animazione di apertura del dialog.
        await Task.Delay(500);

        // LoadAuthorizations is synchronous; wrapping it with a completed task lets it run under
        // the shared loading-state and error handling. Unlike the tab-change path, this one does
        // not check _authorizationsLoaded.
        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
            () =>
            {
                LoadAuthorizations();

                return Task.CompletedTask;
            });
    }


    /// <summary>
    /// The order matters: the current checks are saved while the old company is still selected,
    /// then the selection changes, the item list is rebuilt for the new company and its previously
    /// saved checks are restored.
    /// </summary>
    private void HandleAssignedCompanySelected(LongValueLabel item)
    {
        // Memorizzo la selezione delle categorie dipendenti per l'azienda precedentemente selezionata.
        Model.SaveEmployeeCategoriesSelection();

        Model.SelectedAssignedCompany = item;
        Model.UpdateEmployeeCategoriesItemsForSelectedCompany();
        Model.LoadEmployeeCategoriesSelection();
        StateHasChanged();
    }


    /// <summary>
    /// Employees for the company are fetched, or taken from the cache, before the save, switch and
    /// restore sequence, so UpdateEmployeesItemsForSelectedCompany finds them. A null item skips
    /// the fetch and just clears the selection. Errors are logged, and the re-render still happens.
    /// </summary>
    private async void HandleAssignedCompanyForEmployeesSelected(LongValueLabel item)
    {
        try
        {
            if (item?.Value != null)
                await LoadCompanyEmployeesListAsync(item.Value.Value);

            Model.SaveEmployeesSelection();

            Model.SelectedAssignedCompanyForEmployees = item;
            Model.UpdateEmployeesItemsForSelectedCompany();

            Model.LoadEmployeesSelection();
        }
        catch (Exception ex)
        {
            Logger.LogError(ex, "Error selecting company");
        }

        StateHasChanged();
    }


    /// <summary>
    /// Adds the company picked in the combo to the in-memory assignment list. The combo is cleared
    /// before the duplicate check, so it resets even when the company is already present. Single
    /// requires the id to occur exactly once in Model.Companies.
    /// </summary>
    private void HandleAddCompanyButtonClicked()
    {
        if (!Model.IdSelectedCompanyToAdd.HasValue)
            return;

        var idCompany = Model.IdSelectedCompanyToAdd.Value;
        Model.IdSelectedCompanyToAdd = null;

        // The duplicate check reads the grid's items, so it relies on the grid having rendered,
        // which it has whenever this tab's add button is visible.
        if (CompaniesGrid.Items.Any(o => o.Value == idCompany))
            return;

        var assignedCompany = Model.Companies.Where(o => o.Value == idCompany).Single();

        var newList = Model.SelectedCompanies.ToList();
        newList.Add(assignedCompany);

        // The list is re-sorted by label after each add, e.g. [Alpha, Gamma] plus Beta becomes
        // [Alpha, Beta, Gamma].
        Model.SelectedCompanies = newList.OrderBy(o => o.Label).ToArray();

        // For a new user Model.User.Id is still 0 here; ConfirmDialog overwrites IdUser with the
        // saved id before persisting.
        var assignment = new UserAssignedCompany2
        {
            IdUser = Model.User.Id,
            IdCompany = idCompany
        };

        Model.UserAssignedCompanies.Add(assignment);
    }


    private void HandleDeleteCompanyButtonClicked()
    {
        var assignedCompany = CompaniesGrid.SelectedItem;

        if (assignedCompany == null)
            return;

        // The grid row is removed through the grid, and the matching assignment is removed from
        // the model; Single requires exactly one assignment for that company.
        CompaniesGrid.RemoveItem(assignedCompany);

        var assignment = Model.UserAssignedCompanies.Where(o => o.IdCompany == assignedCompany.Value).Single();
        Model.UserAssignedCompanies.Remove(assignment);

        // Both selections are cleared so the category and employee lists are hidden and no longer
        // point at the removed company.
        Model.SelectedAssignedCompany = null;
        Model.SelectedAssignedCompanyForEmployees = null;
    }


    /// <summary>
    /// The tab index is ignored, so the first tab change after opening triggers the load. If the
    /// tree has not rendered after the delay, the flag stays false and a later tab change can try
    /// again.
    /// </summary>
    private async Task HandleActiveTabIndexChangedHandler(int index)
    {
        // Apertura della tab di assegnazione delle autorizzazioni.
        if (_authorizationsLoaded)
            return;

        await Task.Delay(500);

        if (AuthorizationsTree == null)
            return;

        LoadAuthorizations();
    }


    private void EditPasswordButtonClicked()
    {
        // On any result other than Ok nothing changes; on Ok the password is kept in
        // ResetPassword, which ConfirmDialog uses to pick the save overload and CancelDialog
        // treats as a pending change.
        PasswordEditDialog?.Show(string.Empty, null,
            (res, pwd) =>
            {
                if (res != DialogResult.Ok)
                    return;

                Model.ResetPassword = pwd;

                // Non viene salvata nel model clear text della password,
                // ma viene solo impostata la proprietà PasswordClearText.
                Model.User.SetPasswordClearText(pwd);
                StateHasChanged();
            });
    }


    private void HandleAuthorizationsTreeRetrieveAuthorizationsDenied(List<UserAuthorization> authorizationsDenied)
    {
    }


    private void LoadAuthorizations()
    {
        // Setting the flag first means later tab changes skip the load; the tree receives the
        // denied authorizations loaded by LoadUserSettingsAsync.
        _authorizationsLoaded = true;

        AuthorizationsTree.SetAuthorizationsDenied(Model.UserAuthorizationsDenied);
        StateHasChanged();
    }


    private async void ConfirmDialog()
    {
        // Nothing is saved when validation fails; the dialog simply stays open.
        var isValid = await Validator.ValidateAsync();

        if (!isValid)
            return;

        var saved = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
            async () =>
            {
                // A non-blank ResetPassword selects the overload that also takes the password;
                // otherwise the user is saved without it.
                var user = !string.IsNullOrWhiteSpace(Model.ResetPassword) ?
                    await UsersState.SaveEntityAsync(Model.User, Model.ResetPassword) :
                    await UsersState.SaveEntityAsync(Model.User);

                // The id returned by the save is copied back so that a newly created user's
                // assignments and authorizations, and the closed callback, carry the real id.
                Model.User.Id = user.Id;

                // These calls commit the checks currently shown for the selected companies into
                // the model before anything else is persisted.
                Model.SaveEmployeeCategoriesSelection();
                Model.SaveEmployeesSelection();

                // Assegnazioni alle aziende.
                foreach (var assignedCompany in Model.UserAssignedCompanies)
                    assignedCompany.IdUser = user.Id;

                await AssignedCompaniesState.SaveEntitiesAsync(user.Id, Model.UserAssignedCompanies);

                // Salvataggio delle autorizzazioni negate all'utente.
                IEnumerable<UserAuthorization> authorizationsDenied = Model.UserAuthorizationsDenied;

                // If the tree was rendered, its current state replaces the loaded list; otherwise
                // the loaded list is saved as is. When copying from another user without opening
                // the tab, the source user's denied authorizations are saved under the new id.
                if (AuthorizationsTree != null)
                    authorizationsDenied = AuthorizationsTree?.GetAuthorizationsDenied();

                if (authorizationsDenied != null)
                    await UserAuthorizationRpc.SaveUserAuthorizationsAsync(Model.User.Id, authorizationsDenied);
            });

        // A non-null result from RunWaitAndCatchAsync keeps the dialog open; only a null result
        // closes it with Saved.
        if (saved != null)
            return;

        CloseAndNotify(DialogClosedResult.Saved);
    }


    private void CancelDialog()
    {
        // The dialog closes at once only when the edit context reports no changes and no password
        // was set; otherwise the close with Cancel runs only after the user confirms discarding
        // changes.
        if (!Validator.Context.IsModified() && string.IsNullOrWhiteSpace(Model.ResetPassword))
        {
            CloseAndNotify(DialogClosedResult.Cancel);
            return;
        }

        AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() =>
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        });
    }


    /// <summary>
    /// Carica l'elenco dei dipendenti dell'azienda se non è già stato caricato in precedenza.
    /// </summary>
    /// <param name="idCompany"></param>
    private async Task LoadCompanyEmployeesListAsync(long idCompany)
    {
        // Employees are cached per company id in the model, so selecting the same company again
        // makes no second RPC call during the same open.
        if (Model.EmployeesByIdCompany.ContainsKey(idCompany))
            return;

        await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
            async () =>
            {
                var list = (await EmployeeRpc.GetEmployeesAsync(idCompany)).ToValueLabels(false).ToValueLabelItems();

                Model.EmployeesByIdCompany.Add(idCompany, list);
            });
    }


    private void CloseAndNotify(DialogClosedResult result)
    {
        // The dialog is hidden before the callback runs, and the callback receives Model.User,
        // which after a save carries the id returned by the server.
        Hide();
        _closedCallback?.Invoke(result, Model.User);
    }


    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }


    private async Task LoadModelDataAsync(User2 user, long? idCopyFromUser)
    {
        // Each open starts from a new model, discarding everything from the previous one.
        // Companies must be loaded before LoadUserSettingsAsync, which filters Model.Companies by
        // the assigned ids.
        Model = new UserEditDialogModel(user);

        var companies = await CompaniesState.GetEntitiesAsync();
        Model.Companies = ((IEnumerable<Company2>)companies).ToValueLabels();

        if (idCopyFromUser.HasValue)
        {
            // When copying, the settings come from the source user and their ids are then cleared,
            // so saving creates new records for the new user.
            await LoadUserSettingsAsync(idCopyFromUser.Value);

            // Se stiamo copiando le impostazioni di un altro utente, allora va resettato
            // i dati in modo da inserire un nuovo record.
            ResetIdsForUserCopy();
        }
        else
        {
            await LoadUserSettingsAsync(user.Id);
        }
    }


    /// <summary>
    /// Zeroing Id and IdUser makes the copied assignments look like new rows; IdUser is set again
    /// to the saved user's id in ConfirmDialog. Denied authorizations need no reset because they
    /// are saved under the id passed to the RPC.
    /// </summary>
    private void ResetIdsForUserCopy()
    {
        foreach (var item in Model.UserAssignedCompanies)
        {
            item.Id = 0;
            item.IdUser = 0;
        }
    }


    private async Task LoadUserSettingsAsync(long idUser)
    {
        // All assignments are fetched and filtered here by user, e.g. with rows for companies 3
        // and 5 under IdUser 7, SelectedCompanies becomes those two entries of Model.Companies, in
        // that list's order.
        var assignedCompanies = (await AssignedCompaniesState.GetEntitiesAsync()).Where(o => o.IdUser == idUser).ToArray();
        Model.UserAssignedCompanies.AddRange(assignedCompanies);

        var idUserAssignedCompanies = assignedCompanies.Select(o => o.IdCompany).ToArray();
        Model.SelectedCompanies = Model.Companies.Where(o => idUserAssignedCompanies.Contains(o.Value.Value)).ToArray();

        // Employee categories are loaded for the whole domain from the application context, not
        // per user; the per-company lists are derived later from AllEmployeesCategoriesItems.
        var employeesCategories = await EmployeeCategoryRpc.GetDomainEmployeeCategoriesAsync(AppCommons.AppContext.IdDomain);
        var employeesCategoriesForComboSpaced = EmployeeCategoryUtil.CreateEmployeeCategoriesSpacedItems(employeesCategories);
        Model.AllEmployeesCategoriesItems = employeesCategoriesForComboSpaced.ToValueLabelItems();

        Model.UserAuthorizationsDenied = await UserAuthorizationRpc.GetUserAuthorizationsAsync(idUser);
    }


    /// <summary>
    /// Replaced on every ShowAsync and may be null, hence the conditional invoke in CloseAndNotify.
    /// </summary>
    private Action<DialogClosedResult, User2> _closedCallback;

    /// <summary>
    /// Starts as an empty model so renders before the first ShowAsync have a non-null Model.
    /// </summary>
    private UserEditDialogModel Model { get; set; } = new UserEditDialogModel();

    private bool IsVisible { get; set; }

    private AsFluentValidator Validator { get; set; }

    private PasswordEditDialog PasswordEditDialog { get; set; }

    /// <summary>
    /// Focus predefinito impostato solo la prima volta.
    /// </summary>
    private bool _defaultFocusSet;

    private AsSimpleGrid<LongValueLabel> CompaniesGrid { get; set; }

    /// <summary>
    /// Cleared by ShowAsync and set by LoadAuthorizations; it lets the tab-change handler fill the
    /// tree only once per open.
    /// </summary>
    private bool _authorizationsLoaded;
    private AuthorizationsTree AuthorizationsTree { get; set; }


    //
    // Public members
    //

    public async Task ShowAsync(User2 user, long? idCopyFromUser, Action<DialogClosedResult, User2> closedCallback = null)
    {
        // Reset variabili.
        _defaultFocusSet = false;
        IdProvider.Reset();
        _authorizationsLoaded = false;

        // Copying is allowed only for new users: Id 0 with idCopyFromUser 12 passes, Id 5 with 12
        // throws, and a null idCopyFromUser never throws because the lifted comparison with null
        // is false.
        if (user.Id > 0 && idCopyFromUser > 0)
            throw new ArgumentException("Si possono copiare le impostazioni di un utente esistente solo alla creazione di un nuovo utente.", nameof(idCopyFromUser));

        // If loading throws, the exception reaches the caller, the callback is not replaced and
        // the dialog stays hidden.
        await LoadModelDataAsync(user, idCopyFromUser);

        _closedCallback = closedCallback;

        IsVisible = true;
        StateHasChanged();
    }
}
