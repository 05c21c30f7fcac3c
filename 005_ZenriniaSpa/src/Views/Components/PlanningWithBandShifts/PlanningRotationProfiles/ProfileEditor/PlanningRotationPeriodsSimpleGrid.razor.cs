/*
 * Keeps the list of rotation periods shown in a grid in step with grid commands. Add and Copy open
 * the edit dialog on a new item with a temporary Id, Edit opens it on a shallow copy of the
 * selected row, and Delete removes the selected row from the grid. A saved dialog result is merged
 * into Entities by Id, and each change is reported to the parent through EntitiesChanged.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Util.Model;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.PeriodEditor;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.PlanningWithBandShifts;
using Gallerio.Zenrinia.Model;

namespace Zenrinia.Spa.Views.Components.PlanningWithBandShifts.PlanningRotationProfiles.ProfileEditor;

public partial class PlanningRotationPeriodsSimpleGrid
{
    /// <summary>
    /// Issues Ids for new and copied periods; UpdateOrInsertItem matches by Id, so these Ids must
    /// differ from every Id already in Entities or a new period would overwrite an existing one.
    /// </summary>
    private readonly TemporaryIdProvider _temporaryIdProvider = new();

    #region EntitiesChanged
    [Parameter]
    public EventCallback<IEnumerable<PlanningRotationPeriod2>?> EntitiesChanged { get; set; }
    #endregion

    /// <summary>
    /// On insert this is replaced with a new list; on update the list stays the same and only the
    /// matching element is changed.
    /// </summary>
    [Parameter]
    public IEnumerable<PlanningRotationPeriod2> Entities { get; set; } = Enumerable.Empty<PlanningRotationPeriod2>();
    private AsSimpleGrid<PlanningRotationPeriod2>? Grid { get; set; }
    private PlanningRotationPeriodEditDialog? EditDialog { get; set; }

    private void HandleGridCommand(Bases.Grid.GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case Bases.Grid.GridCommandType.Add:
                OpenEditDialog(null);
                break;
            case Bases.Grid.GridCommandType.Copy:
                var selectedItemForCopy = Grid?.SelectedItem;
                if (selectedItemForCopy != null)
                {
                    // Copy: the source row is left untouched, its Id goes to the dialog as the
                    // copy source, and the copy gets a temporary Id so saving appends it instead
                    // of updating the source.
                    selectedItemForCopy = selectedItemForCopy.ShallowCopy();

                    long idPlanningRotationPeriodCopy = selectedItemForCopy.Id;
                    selectedItemForCopy.Id = _temporaryIdProvider.GetNextId(); // Create new temporary Id

                    OpenEditDialog(selectedItemForCopy, idPlanningRotationPeriodCopy);
                }
                break;
            case Bases.Grid.GridCommandType.Delete:
                DeleteSelectedItem();
                break;
            case Bases.Grid.GridCommandType.Edit:
                var selectedItem = Grid?.SelectedItem;
                if (selectedItem != null)
                {
                    // The dialog edits a copy, so changes reach the grid only through
                    // UpdateOrInsertItem after a save, and cancelling discards them.
                    OpenEditDialog(selectedItem.ShallowCopy());
                }
                break;
        }
    }

    private void DeleteSelectedItem()
    {
        var selectedItem = Grid?.SelectedItem;
        // With nothing selected, nothing is removed and the parent is not notified.
        if (selectedItem == null)
        {
            return;
        }

        Grid?.RemoveItem(selectedItem);

        EntitiesChanged.InvokeAsync(Entities);

        StateHasChanged();
    }

    private void UpdateOrInsertItem(PlanningRotationPeriod2 item)
    {
        // SingleOrDefault throws if two periods share an Id, so Ids in Entities must stay unique.
        var current = Entities
            .Where(o => o.Id == item.Id)
            .SingleOrDefault();

        if (current == null)
        {
            // Copy, create list new instance with new entity inside
            List<PlanningRotationPeriod2> newList = Entities.ToList();
            newList.Add(item);

            Entities = newList;
        }
        else
        {
            // The entry with this Id stays in the list as the same instance, and
            // UtilReflection.ShallowCopy is given the dialog result and that entry.
            UtilReflection.ShallowCopy(item, current);
        }

        SortEntities();

        StateHasChanged();
    }

    /// <summary>
    /// A null entity means Add; idCopyFromPlanningRotationPeriod is set only by the Copy command.
    /// </summary>
    private void OpenEditDialog(PlanningRotationPeriod2? entity, long? idCopyFromPlanningRotationPeriod = null)
    {
        entity ??= new PlanningRotationPeriod2()
        {
            Id = _temporaryIdProvider.GetNextId() // Create new temporary Id
        };

        EditDialog?.Show(entity, idCopyFromPlanningRotationPeriod, (dlg, result) =>
        {
            // On cancel, Entities and the parent are left as they were.
            if (dlg == DialogClosedResult.Cancel)
            {
                return;
            }

            UpdateOrInsertItem(result);

            StateHasChanged();
        });
    }

    private void SortEntities()
    {
        EntitiesChanged.InvokeAsync(Entities);
    }
}
