/*
 * Runs a modal dialog that removes chosen tags from a set of employees. Show builds the model from
 * the cached employees' combined tags and only then makes the dialog visible; each checkbox writes
 * straight back to its tag item's Active flag. On OK, the checked labels go to the RPC as one
 * remove operation, the same tags are then stripped from the cached entities, and the dialog
 * closes with Saved. Cancel closes with Cancel. In both cases the callback from Show runs after
 * the dialog is hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zenrinia.Commons.Collections;
using Zenrinia.Grpc.Services.Companies.Employee;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Companies.Employee;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Controls;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.DomainModel.Companies;

namespace Zenrinia.Spa.Views.Components.Companies.Employees.Dialogs.RemoveTags;

public class RemoveEmployeesTagsDialog : ComponentBase
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; }

    [Inject]
    private IdProviderService IdProvider { get; set; }

    [Inject]
    private IEmployeeRpc EmployeeRpc { get; set; }

    [Inject]
    private EmployeesSharedStateService EmployeesState { get; set; }

    /// <summary>
    /// Replaced on every Show, so checkbox choices from an earlier opening never carry over.
    /// </summary>
    private RemoveEmployeesTagsDialogModel Model { get; set; } = new();

    private bool IsVisible { get; set; }

    /// <summary>
    /// Set on each Show and may be null, which is why it is invoked with ?.Invoke.
    /// </summary>
    private Action<DialogClosedResult> _closedCallback;

    private async void ConfirmDialog()
    {
        var error = await
        AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // Only checked items are sent; for example, with tags a, b and c and only b checked,
            // this yields ["b"].
            string[] tagsToRemove = Model.Tags
                .Where(o => o.Active)
                .Select(o => o.Label)
                .ToArray();

            await
            EmployeeRpc.AlterEmployeesTagsAsync(
                Model.IdEmployees,
                tagsToRemove,
                AlterTagOperation.AlterTagOpeartionRemove);

            // The cache is updated only after the RPC completes, so if the call throws, the cached
            // tags stay as they were.
            Employee2[] employees = (await EmployeesState.GetEntitiesAsync())
                .Where(o => Model.IdEmployees.Contains(o.Id))
                .ToArray();

            foreach (Employee2 employee in employees)
            {
                foreach (string tag in tagsToRemove)
                {
                    employee.RemoveEmployeeTags(tag);
                }
            }
        });

        // On a caught error the dialog stays open and the callback is not invoked, so the user can
        // retry or cancel.
        if (error != null)
        { return; }

        CloseAndNotify(DialogClosedResult.Saved);
    }

    private void CancelDialog()
    {
        CloseAndNotify(DialogClosedResult.Cancel);
    }

    private void CloseAndNotify(DialogClosedResult result)
    {
        // Hiding first means the callback already sees the dialog closed.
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
        Model = new RemoveEmployeesTagsDialogModel
        {
            IdEmployees = idEmployees.ToList()
        };

        // Takes the union of tags across the selected employees without repeats; employees tagged
        // {x, y} and {y, z} give x, y, z.
        string[] tags =
            (await EmployeesState.GetEntitiesAsync())
            .Where(o => idEmployees.Contains(o.Id))
            .ToArray()
            .SelectMany(o => o.GetEmployeeTags())
            .Distinct()
            .ToArray();

        // Each tag serves as both value and label, and the list is sorted so the checkboxes appear
        // in a stable alphabetical order.
        Model.Tags = tags
            .OrderBy(o => o)
            .Select(o => new ValueLabelItem(o, o))
            .ToList();
    }

    public async void Show(IEnumerable<long> idEmployees, Action<DialogClosedResult> closedCallback = null)
    {
        IdProvider.Reset();

        await LoadDataModelAsync(idEmployees);

        // The callback and visibility are set after the data loads, so the first visible render
        // already lists the tags.
        _closedCallback = closedCallback;
        IsVisible = true;
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden nothing is rendered, so the window component is removed from the tree
        // rather than kept hidden.
        if (!IsVisible)
        { return; }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "IsModal", true);
        builder.AddAttribute(2, "CssClass", "as-remove-employees-tags-dialog");
        builder.AddAttribute(3, "IsVisible", IsVisible);
        builder.AddAttribute(4, "Title", (RenderFragment)(title => title.AddContent(5, MainStrings.RemoveEmployeesTagsDialog_Title)));
        builder.AddAttribute(6, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();
    }

    private void BuildContent(RenderTreeBuilder content)
    {
        content.OpenElement(7, "div");
        content.AddAttribute(8, "class", "as-remove-employees-tags-dialog__forms");

        content.OpenElement(9, "fieldset");
        content.AddAttribute(10, "class", "as-remove-employees-tags-dialog__form grid-form");

        content.OpenElement(11, "div");
        content.AddAttribute(12, "class", "as-remove-employees-tags-dialog__tags-title");
        content.AddContent(13, MainStrings.RemoveEmployeesTags__RemoveTagsInstructions);
        content.CloseElement();

        content.OpenElement(15, "div");
        content.AddAttribute(16, "class", "as-remove-employees-tags-dialog__tags");

        // Each iteration's lambda captures its own tag, so a checkbox changes only its own item.
        foreach (ValueLabelItem tag in Model.Tags)
        {
            content.OpenElement(17, "div");
            content.AddAttribute(18, "class", "as-remove-employees-tags-dialog__tag-item");

            content.OpenComponent<AsCheckBox>(19);
            content.AddAttribute(20, "Label", tag.Label);
            content.AddAttribute(21, "Value", tag.Active);
            content.AddAttribute(22, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => tag.Active = value));
            content.CloseComponent();

            content.CloseElement();
        }

        // These close the tags list, the fieldset and the outer div in that order, which places
        // the buttons below the form.
        content.CloseElement();
        content.CloseElement();
        content.CloseElement();

        content.OpenComponent<DefaultWindowButtons>(24);
        content.AddAttribute(25, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        content.AddAttribute(26, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        content.CloseComponent();
    }
}

/// <summary>
/// Carries the target employee ids together with one checkbox item per tag.
/// </summary>
public class RemoveEmployeesTagsDialogModel
{
    public List<ValueLabelItem> Tags { get; set; } = new();

    public List<long> IdEmployees { get; set; } = new();
}
