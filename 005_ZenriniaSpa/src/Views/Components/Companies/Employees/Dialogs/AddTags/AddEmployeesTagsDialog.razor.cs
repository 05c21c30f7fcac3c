/*
 * Code-behind for a dialog that adds tags to a chosen set of employees. Show resets the id
 * provider and loads the model. Loading collects every distinct tag on the cached employees and
 * keeps only those that not all selected employees already have. The user can remove listed tags
 * or type new ones, which are normalized and checked for case-insensitive duplicates.
 * ConfirmDialog validates, sends the active labels to the employee RPC as an add operation, then
 * updates the cached employee entities and closes with Saved. Cancel closes with Cancel. Model is
 * rebuilt on each Show, so no edits carry over between openings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Grpc.Services.Companies.Employee;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.AddTags
{
    public partial class AddEmployeesTagsDialog
    {
        /// <summary>
        /// Starts as an empty instance so the markup can bind before the first Show;
        /// LoadDataModelAsync replaces it.
        /// </summary>
        private AddEmployeesTagsDialogModel Model { get; set; } = new AddEmployeesTagsDialogModel();

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private IdProviderService IdProvider { get; set; }

        [Inject]
        private IEmployeeRpc EmployeeRpc { get; set; }

        [Inject]
        private EmployeesSharedStateService EmployeesState { get; set; }

        /// <summary>
        /// Set on each Show and invoked once by CloseAndNotify after the dialog is hidden.
        /// </summary>
        private Action<DialogClosedResult> _closedCallback;

        private bool IsVisible { get; set; }

        private AsFluentValidator Validator { get; set; }

        private void HandleDeleteTagButtonClick(string tag)
        {
            // Single expects exactly one item with this exact label and throws if there is none or
            // more than one.
            var item = Model.Tags.Where(o => o.Label == tag).Single();
            Model.Tags.Remove(item);
            StateHasChanged();
        }

        private void HandleAddNewTagButtonClick()
        {            
            var tag = Model.TagToAdd;
            // The input is cleared before any checks, so the box empties even when the tag is
            // rejected.
            Model.TagToAdd = string.Empty;

            tag = Gallerio.Zenrinia.DomainModel.Companies.EmployeeBase.NormalizeTagName(tag);

            // A normalized result of "[]" adds nothing; the re-render still shows the cleared
            // input.
            if (tag == "[]")
            {
                StateHasChanged();
                return;
            }

            // Duplicates are matched case-insensitively, e.g. "Night" is rejected when "night" is
            // already listed.
            if (Model.Tags.Any(o => o.Label.ToLower() == tag.ToLower()))
            {
                StateHasChanged();
                return;
            }

            // New tags are marked active so ConfirmDialog's Active filter sends them.
            Model.Tags.Add(new ValueLabelItem(tag, tag, true));
            // Re-sorts so added tags keep the alphabetical order set up in LoadDataModelAsync.
            Model.Tags = Model.Tags.OrderBy(o => o.Label).ToList();
            StateHasChanged();
        }

        private async void ConfirmDialog()
        {
            // On failed validation the dialog stays open and nothing is sent.
            if (!Validator.Context.Validate())
                return;

            var exceptionMessage = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () => 
            {
                // Only active items are sent; any listed tag left inactive is ignored.
                var tagsToAdd = Model.Tags.Where(o => o.Active).Select(o => o.Label).ToArray();
                await EmployeeRpc.AlterEmployeesTagsAsync(Model.IdEmployees, tagsToAdd, AlterTagOperation.AlterTagOpeartionAdd);

                // Inside the same wrapped call, so the cache is only updated if the RPC did not
                // throw; this shows the new tags without reloading.
                var changedEmployees = (await EmployeesState.GetEntitiesAsync()).Where(o => Model.IdEmployees.Contains(o.Id)).ToArray();
                foreach (var employee in changedEmployees)
                    foreach (var tag in tagsToAdd)
                        employee.AddEmployeeTags(tag);
            });

            // A non-null message means the operation failed, so the dialog stays open for another
            // attempt.
            if (exceptionMessage != null)
                return;

            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            CloseAndNotify(DialogClosedResult.Cancel);
        }

        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result);
        }

        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }

        private async Task LoadDataModelAsync(IEnumerable<long> idEmployees)
        {
            Model = new AddEmployeesTagsDialogModel()
            {
                IdEmployees = idEmployees.ToList()
            };

            var employees = await EmployeesState.GetEntitiesAsync();
            var tags = employees.SelectMany(o => o.GetEmployeeTags()).Distinct().ToArray();

            var selectedEmployees = employees.Where(o => idEmployees.Contains(o.Id)).ToArray();
            // Tags come from all cached employees. Example: selected A has x,y and B has x, all
            // tags are x,y,z, so y and z are shown. With no selected employees, All is true for an
            // empty set and no tags are listed.
            var tagsToDisplay = tags.Where(o => !selectedEmployees.All(e => e.HasEmployeeTag(o))).Select(o => o).ToArray();

            Model.Tags = tagsToDisplay
                .OrderBy(o => o)
                .Select(o => new ValueLabelItem(o, o))
                .ToList();
        }

        public async void Show(IEnumerable<long> idEmployees, Action<DialogClosedResult> closedCallback = null)
        {
            IdProvider.Reset();
            // The model is loaded before IsVisible is set, so the first visible render already has
            // the data.
            await LoadDataModelAsync(idEmployees);
            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
