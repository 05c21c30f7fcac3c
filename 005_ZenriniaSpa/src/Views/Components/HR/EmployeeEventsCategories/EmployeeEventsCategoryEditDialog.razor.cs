/*
 * Shows a modal window for editing an employee events category's name and "only authorized users"
 * flag, with a second tab that holds per-user authorizations. Show wraps the given category in a
 * new model and loads the company's assigned users into rows sorted by name. It ticks the rows
 * found in the category's stored authorizations and only then makes the window visible. OK
 * validates through the captured validator, writes the ticked rows back into the category (or
 * clears them when the flag is off), saves through the shared state and closes. Cancel asks for
 * confirmation only when the edit context reports changes. Both paths hide the window first and
 * then invoke the callback passed to Show.
 */
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.DomainModel.HR;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Spa.Facade.Application;
using Zenrinia.Spa.Model.HR.Dialogs.Data;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Forms;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeEventsCategories
{
    /// <summary>
    /// Displays a dialog for editing an employee events category.
    /// </summary>
    public class EmployeeEventsCategoryEditDialog : ComponentBase
    {
        /// <summary>
        /// Set by each Show call and replaced by the next one; when it is null, closing only hides
        /// the window.
        /// </summary>
        private Action<DialogClosedResult, EmployeeEventsCategory2>? _closedCallback;
        /// <summary>
        /// Cleared by Show and set by the first render after it, so the name box gets focus once
        /// per opening rather than on every render.
        /// </summary>
        private bool _defaultFocusSet;


        #region Injected services and models

        [Inject]
        ApplicationStateFacadeService ApplicationStateFacade { get; set; } = null!;

        [Inject]
        IdProviderService IdProvider { get; set; } = null!;

        [Inject]
        ICommonsJsInterop CommonsJs { get; set; } = null!;

        [Inject]
        EmployeeEventsCategoriesSharedStateService EmployeeEventsCategoriesState { get; set; } = null!;

        [Inject]
        GlobalDialogsStateService GlobalDialogsState { get; set; } = null!;

        [Inject]
        IUserFacadeService UserFacadeService { get; set; } = null!;

        #endregion


        #region Properties

        /// <summary>
        /// Replaced on every Show; this initial instance only keeps the property non-null, and it
        /// is never rendered because BuildRenderTree emits nothing while hidden.
        /// </summary>
        private EmployeeEventsCategoryEditDialogModel Model { get; set; }
            = new(new EmployeeEventsCategory2());

        /// <summary>
        /// Drop-down options, computed once per component instance and shared by every user row.
        /// </summary>
        private IEnumerable<TypedValueLabelItem<AuthorizationType2>> AuthorizationTypes { get; }
            = UtilAppLocalization.GetEnumTranslationLabels(new[] { AuthorizationType2.None });

        private bool IsVisible { get; set; }

        /// <summary>
        /// Assigned by the reference capture in RenderCategoryForm, so it stays null until the
        /// category form has rendered; the OK and Cancel handlers rely on that render having
        /// happened.
        /// </summary>
        private AsFluentValidator? Validator { get; set; }

        #endregion

        #region Component methods

        /// <inheritdoc />
        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // OnAfterRender runs after every render, so this flag is what limits focusing to the
            // first render after Show.
            if (_defaultFocusSet) return;

            _defaultFocusSet = true;

            // The selector is "#" plus the same id that RenderCategoryForm gives the name text
            // box, so the two must keep asking GetId for the same key.
            CommonsJs.FocusInputFromBlazor($"#{IdProvider.GetId("name")}", true);
        }

        #endregion

        #region Event processing methods

        /// <summary>
        /// Runs in order: any failed rule (including the async duplicate-name check) stops here,
        /// then the authorizations are written into the category, then it is saved. For example,
        /// with the flag on, a ticked row for user 5 with ReadOnly and an unticked row for user 7
        /// give a map holding only {5: ReadOnly}.
        /// </summary>
        private async void ConfirmDialog()
        {
            // Validate.
            if (!await Validator!.ValidateAsync()) return;

            // Parse.
            if (Model.EmployeeEventsCategory.OnlyAuthorizedUsers)
                Model.EmployeeEventsCategory.SerializeUsersAuthorizations(
                    Model.UserAuthorizations
                        .Where(o => o.Authorized)
                        .ToDictionary(o => o.IdUser, o => o.AuthorizationType));
            else
                Model.EmployeeEventsCategory.UsersAuthorizations = string.Empty;

            // Persist changes.
            if (await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
                {
                    // A non-null result from the facade counts as a failure, so the window stays
                    // open with the user's input intact.
                    await EmployeeEventsCategoriesState.SaveEntityAsync(Model.EmployeeEventsCategory);
                }) != null) return;

            // Notify result and close.
            CloseAndNotify(DialogClosedResult.Saved);
        }

        /// <summary>
        /// When the context is modified, closing happens only inside the confirmation callback, so
        /// declining the prompt leaves the dialog open.
        /// </summary>
        private void CancelDialog()
        {
            // Check changes.
            if (!Validator!.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            // Ask.
            GlobalDialogsState.ShowConfirmUnsavedChanges(
                () => CloseAndNotify(DialogClosedResult.Cancel)
            );
        }

        /// <summary>
        /// Hides before notifying, so the callback runs with the window already gone. It receives
        /// the same object passed to Show, with edits applied in place, on Cancel too.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            // Close.
            Hide();

            // Notify.
            _closedCallback?.Invoke(result, Model.EmployeeEventsCategory);
        }

        private void Hide()
        {
            IsVisible = false;

            // Queues a render in which BuildRenderTree returns early, which removes the window
            // from the tree.
            StateHasChanged();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Displays the dialog.
        /// </summary>
        /// <param name="employeeEventsCategory">The event category to edit, or a new one to create.</param>
        /// <param name="closedCallback">An optional callback action to invoke after the dialog is closed.</param>
        public async void Show(EmployeeEventsCategory2 employeeEventsCategory, Action<DialogClosedResult, EmployeeEventsCategory2>? closedCallback = null)
        {
            // Set default focus.
            _defaultFocusSet = false;
            // Called before any render of this opening, so the GetId calls in the render methods
            // and in OnAfterRender all follow the reset.
            IdProvider.Reset();

            // The model keeps a reference to the caller's object, so input bindings change it
            // directly, not a copy.
            Model = new(employeeEventsCategory);

            // Create user authorizations list. A failed fetch is shown as an error and the dialog
            // stays shut, as saving without the users would drop the stored authorizations.
            IEnumerable<User2> users = Array.Empty<User2>();
            // This return comes before the callback and visibility are set, so a failed fetch
            // leaves both as they were after any earlier opening.
            if (await ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
                {
                    users = await UserFacadeService.GetCompanyAssignedUsersAsync();
                }) != null) return;
            // Every row starts unticked with ReadOnly as its type. ToArray fixes the row objects,
            // so the ones marked below are the same ones rendered and saved; a deferred Select
            // would build fresh unmarked rows on each enumeration.
            Model.UserAuthorizations = users
                .OrderBy(o => o.Name)
                .Select(o => new EventCategoryUserAuthorization(o.Id, o.Name, false, AuthorizationType2.ReadOnly))
                .ToArray();

            // Check existing user authorizations.
            var userAuthorizations = employeeEventsCategory.DeserializeUserAuthorizations();
            // Stored ids with no matching user are skipped. With stored {5: A, 9: B} and users 5
            // and 7, row 5 is ticked with A, row 7 stays unticked, and id 9 is not shown and not
            // written back on save.
            foreach (var userAuth in Model.UserAuthorizations)
                if (userAuthorizations.ContainsKey(userAuth.IdUser))
                {
                    userAuth.Authorized = true;
                    userAuth.AuthorizationType = userAuthorizations[userAuth.IdUser];
                }

            _closedCallback = closedCallback;

            IsVisible = true;

            // The callback is set and the window shown only after the rows are complete, so the
            // first visible render already has the ticks.
            StateHasChanged();
        }

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // While hidden, the window and its children leave the render tree, so a later opening
            // builds new child components and captures the validator again.
            if (!IsVisible) return;

            builder.OpenComponent<AsWindowBase>(0);
            builder.AddAttribute(1, "Width", "550px");
            builder.AddAttribute(2, "IsModal", true);
            builder.AddAttribute(3, "CssClass", "as-employee-events-category-edit-dialog");
            // Always true at this point, because hidden dialogs return above.
            builder.AddAttribute(4, "IsVisible", IsVisible);
            builder.AddAttribute(5, "Title", (RenderFragment)RenderTitle);
            builder.AddAttribute(6, "Content", (RenderFragment)RenderContent);
            builder.CloseComponent();
        }

        #endregion

        #region Rendering methods

        private void RenderTitle(RenderTreeBuilder builder)
        {
            // A category with Id 0 is new and gets the plain "new" title; otherwise the label and
            // id are joined, for example Id 42 gives "<label> - [ID 42]".
            if (Model.IsNewEntity)
            {
                builder.AddContent(0, MainStrings.EmployeeEventsCategoryEditDialog_TitleNew);
                return;
            }

            builder.AddContent(1, HtmlHelper.ToHtml(new[]
            {
                DataStrings.EmployeeEventsCategory,
                " - [ID ",
                Model.EmployeeEventsCategory.Id.ToString(),
                "]"
            }));
        }

        private void RenderContent(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikTabStrip>(0);
            builder.AddAttribute(1, "Class", "as-tab-strip");
            // Keeps inactive tab content rendered, so switching to the authorizations tab does not
            // dispose the form that owns the validator.
            builder.AddAttribute(2, "PersistTabContent", true);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)RenderTabs);
            builder.CloseComponent();

            builder.OpenComponent<DefaultWindowButtons>(4);
            builder.AddAttribute(5, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
            builder.AddAttribute(6, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
            builder.CloseComponent();
        }

        private void RenderTabs(RenderTreeBuilder builder)
        {
            // Category data tab.
            builder.OpenComponent<TabStripTab>(0);
            builder.AddAttribute(1, "Title", DataStrings.EmployeeEventsCategories);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderCategoryTab);
            builder.CloseComponent();

            // Users authorizations tab.
            builder.OpenComponent<TabStripTab>(3);
            builder.AddAttribute(4, "Title", DataStrings.EmployeeEventsCategories_UsersAuthorizations);
            // Re-evaluated on every render, so ticking the flag checkbox shows or hides this tab
            // at once.
            builder.AddAttribute(5, "Visible", Model.EmployeeEventsCategory.OnlyAuthorizedUsers);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)RenderUsersAuthorizationsTab);
            builder.CloseComponent();
        }

        private void RenderCategoryTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsEditForm>(0);
            // The form model is the wrapper, so the validator's rules target paths such as
            // EmployeeEventsCategory.Name.
            builder.AddAttribute(1, "Model", Model);
            builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderCategoryForm);
            builder.CloseComponent();
        }

        private void RenderCategoryForm(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AsFluentValidator>(0);
            builder.AddComponentReferenceCapture(1, value => Validator = (AsFluentValidator)value);
            builder.CloseComponent();

            builder.OpenElement(2, "fieldset");
            builder.AddAttribute(3, "class", "as-employee-events-category-edit-dialog__form grid-form");

            // Name.
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "as-employee-events-category-edit-dialog__name");
            builder.OpenComponent<AsTextBox>(6);
            // The same key as the focus selector in OnAfterRender.
            builder.AddAttribute(7, "Id", IdProvider.GetId("name"));
            builder.AddAttribute(8, "Label", DataStrings.EmployeeEventsCategories_Name);
            builder.AddAttribute(9, "Validate", (Expression<Func<string>>)(() => Model.EmployeeEventsCategory.Name));
            builder.AddAttribute(10, "Value", Model.EmployeeEventsCategory.Name);
            // Writes straight into the category object that Show received.
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.EmployeeEventsCategory.Name = value));
            builder.CloseComponent();
            builder.CloseElement();

            // Only authorized users.
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "as-employee-events-category-edit-dialog__only-authorized-users");
            builder.OpenComponent<AsCheckBox>(14);
            builder.AddAttribute(15, "Id", IdProvider.GetId("only-authorized-users"));
            builder.AddAttribute(16, "Label", DataStrings.EmployeeEventsCategories_OnlyAuthorizedUsers);
            builder.AddAttribute(17, "Validate", (Expression<Func<bool>>)(() => Model.EmployeeEventsCategory.OnlyAuthorizedUsers));
            builder.AddAttribute(18, "Value", Model.EmployeeEventsCategory.OnlyAuthorizedUsers);
            // Changing the flag re-renders, which toggles the authorizations tab and decides
            // whether ConfirmDialog serializes rows or clears them.
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.EmployeeEventsCategory.OnlyAuthorizedUsers = value));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
        }

        private void RenderUsersAuthorizationsTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "fieldset");
            builder.AddAttribute(1, "class", "as-employee-events-category-edit-dialog__users-authorizations");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "as-styled-table as-employee-events-category-edit-dialog__authorizations-table");
            builder.AddMarkupContent(4, "<colgroup><col><col><col width=\"200\"></colgroup>");

            // Header.
            builder.OpenElement(5, "thead");
            builder.OpenElement(6, "tr");
            builder.OpenElement(7, "th");
            builder.AddContent(8, AppStrings.Commons_User);
            builder.CloseElement();
            builder.OpenElement(9, "th");
            builder.AddAttribute(10, "class", "as-align-center");
            builder.AddContent(11, AppStrings.Commons_Authorize);
            builder.CloseElement();
            builder.AddMarkupContent(12, "<th></th>");
            builder.CloseElement();
            builder.CloseElement();

            // Rows.
            builder.OpenElement(13, "tbody");
            // One row per loaded user, in name order. Each iteration's lambdas capture that
            // iteration's own row object, so the toggles change the right row.
            foreach (var userAuth in Model.UserAuthorizations)
            {
                // Sequence numbers repeat for each row because they mark source positions; with no
                // key set, rows are matched by their position.
                builder.OpenElement(14, "tr");

                builder.OpenElement(15, "td");
                builder.AddContent(16, userAuth.UserName);
                builder.CloseElement();

                builder.OpenElement(17, "td");
                builder.AddAttribute(18, "class", "as-align-center");
                builder.OpenComponent<AsCheckBox>(19);
                builder.AddAttribute(20, "Value", userAuth.Authorized);
                builder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => userAuth.Authorized = value));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(22, "td");
                builder.AddAttribute(23, "class", "as-employee-events-category-edit-dialog__cell-authorization");
                builder.OpenComponent<AsDropDownList<TypedValueLabelItem<AuthorizationType2>, AuthorizationType2>>(24);
                // The drop-down is enabled only while the row is ticked. Unticking keeps the
                // chosen type in the row, but ConfirmDialog leaves unticked rows out.
                builder.AddAttribute(25, "Enabled", userAuth.Authorized);
                builder.AddAttribute(26, "Data", AuthorizationTypes);
                builder.AddAttribute(27, "Value", userAuth.AuthorizationType);
                builder.AddAttribute(28, "ValueChanged", EventCallback.Factory.Create<AuthorizationType2>(this, value => userAuth.AuthorizationType = value));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        #endregion
    }
}
