/*
 * Lists an employee's course renewals in a grid, keeps them sorted by renewal date and hands
 * changes back to the parent through EntitiesChanged. Add, Copy and Edit all go through
 * OpenEditDialog, which opens EmployeeCourseRenewalEditDialog on a new or copied item. On save the
 * result is merged into Entities by Id and the list is re-sorted. New and copied items take ids
 * from a counter that is only ever decremented, so each gets its own negative Id and is inserted
 * rather than matched against an earlier one.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.Data;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses;

public partial class EmployeeCourseRenewalsSimpleGrid
{
    //------------------------------------------------------------------------------

    private int _lastNewItemNegativeId;
    
    //------------------------------------------------------------------------------

    [Parameter] public EventCallback<IEnumerable<EmployeeCourseRenewal2>> EntitiesChanged { get; set; }
    /// <summary>
    /// SortEntities and UpdateOrInsertItem replace this with a new sequence instead of changing it
    /// in place.
    /// </summary>
    [Parameter] public IEnumerable<EmployeeCourseRenewal2>                Entities        { get; set; } = Enumerable.Empty<EmployeeCourseRenewal2>();

    private EmployeeCourseRenewalEditDialog                      EditDialog  { get; set; }
    private AsSimpleGrid<EmployeeCourseRenewal2> Grid        { get; set; }
    
    //------------------------------------------------------------------------------

    protected override void OnInitialized()
    {
        // Sorting on init also raises EntitiesChanged, so the parent receives the sorted sequence
        // before any edit.
        SortEntities();
    }

    //------------------------------------------------------------------------------

    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
            {
                OpenEditDialog(null);
                break;
            }

            case GridCommandType.Copy:
            {
                var selected = Grid?.SelectedItem;
                if (selected is not null)
                {
                    var newItem = selected.ShallowCopy();
                    
                    // Example: with the counter at -1 the copy gets Id -2, so saving inserts it as
                    // a new row instead of matching the source's Id.
                    _lastNewItemNegativeId--;
                    newItem.Id = _lastNewItemNegativeId;

                    // A copy stands for a new renewal, so its renewal date starts at today while
                    // the other fields come from the source.
                    newItem.RenewalDate = UtilDateTime.Today;

                    OpenEditDialog(newItem);
                }
                break;
            }

            case GridCommandType.Delete:
            {
                DeleteSelectedItem();
                break;
            }

            case GridCommandType.Edit:
            {
                var selected = Grid?.SelectedItem;
                if (selected is not null)
                {
                    // Editing a copy leaves the grid row untouched if the dialog is cancelled, and
                    // on save the copy's Id finds the original in UpdateOrInsertItem.
                    OpenEditDialog(selected.ShallowCopy());
                }
                break;
            }
        }
    }
    
    //------------------------------------------------------------------------------
    
    private string GetRenewalDateString(EmployeeCourseRenewal2 renewal)
    {
        return renewal.RenewalDate.ToShortDateString();
    }
    
    //------------------------------------------------------------------------------

    private string GetNewExpiryDateString(EmployeeCourseRenewal2 renewal)
    {
        return renewal.NewExpiry.ToShortDateString();
    }
    
    //------------------------------------------------------------------------------
    
    private string GetPreviousExpiryDateString(EmployeeCourseRenewal2 renewal)
    {
        return renewal.PreviousExpiry.ToShortDateString();
    }
    
    //------------------------------------------------------------------------------

    private void DeleteSelectedItem()
    {
        var selected = Grid?.SelectedItem;

        if (selected is null)
        {
            return;
        }

        // The parent is notified right after the removal.
        Grid?.RemoveItem(selected);
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }
    
    //------------------------------------------------------------------------------

    private void UpdateOrInsertItem(EmployeeCourseRenewal2 item)
    {
        // Ids must be unique in Entities, because SingleOrDefault throws when more than one entry
        // matches.
        var entity = Entities.SingleOrDefault(o => o.Id == item.Id);
        
        if (entity is null)
        {
            // A new list is built and assigned rather than appended to, because Entities is typed
            // as IEnumerable and may be the array that SortEntities produces.
            var entities = Entities.ToList();
            entities.Add(item);
            Entities = entities;
        }
        else
        {
            // On a match the existing instance stays in Entities, and ShallowCopy is called on the
            // dialog result with that instance as the argument.
            item.ShallowCopy(entity);
        }

        SortEntities();
    }
    
    //------------------------------------------------------------------------------

    private void OpenEditDialog(EmployeeCourseRenewal2 entity)
    {
        if (entity is null)
        {
            // Example: the first Add with the counter at 0 makes Id -1, and a later Add or Copy
            // makes -2.
            _lastNewItemNegativeId--;
            entity = new EmployeeCourseRenewal2()
            {
                Id = _lastNewItemNegativeId,
                PreviousExpiry = UtilDateTime.Today,
                RenewalDate = UtilDateTime.Today,
                NewExpiry = UtilDateTime.Today
            };
        }

        EditDialog?.Show(
            entity,
            (dlg, result) =>
            {
                // Cancel discards the dialog's object and leaves Entities unchanged.
                if (dlg == DialogClosedResult.Cancel)
                    return;
                
                UpdateOrInsertItem(result);
                StateHasChanged();
            });
    }
    
    //------------------------------------------------------------------------------

    private void SortEntities()
    {
        // ToArray materialises the order once so later enumeration does not re-run the sort, and
        // because OrderBy is stable, equal renewal dates keep their current order.
        Entities = Entities.OrderBy ( o => o.RenewalDate).ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }
    
    //------------------------------------------------------------------------------
}
