/*
 * Shows a job's sub-jobs in a simple grid and edits them in memory. Grid commands open
 * SubJobEditDialog with a copy of the selected row or with a new row. When the dialog closes with
 * a save, the result is merged back into Entities and the parent is told through EntitiesChanged.
 * Items created here get negative ids from a running counter.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Jobs;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.Jobs.SubJobs;

public partial class SubJobsSimpleGrid:ComponentBase {
    [Inject] IAppCommonsService AppCommons { get; set; } = default!;

    #region Parameters
    [Parameter]
    public IEnumerable<Job2> Entities { get; set; } = Enumerable.Empty<Job2>();

    [Parameter]
    public EventCallback<IEnumerable<Job2>> EntitiesChanged { get; set; }
    #endregion

    #region Private Properties
    private SubJobEditDialog EditDialog { get; set; } = default!;
    /// <summary>
    /// The counter is decremented before each use: the first new or copied item gets -1, the next
    /// gets -2, and so on. The ids stay distinct within this component's lifetime.
    /// </summary>
    private int _lastNewItemNegativeId;
    private AsSimpleGrid<Job2> Grid { get; set; } = default!;
    #endregion


    public AsSimpleColumn[] SubJobsGridColumns = {
                new AsSimpleColumn(DataStrings.Jobs_Code),
                new AsSimpleColumn(DataStrings.Jobs_Name),
    };



    #region Private methods
    protected override void OnInitialized() {
        SortEntities();
    }


    private void HandleGridCommand(GridBaseCommandArgs args) {

        switch(args.CommandType) {
        case GridCommandType.Add:
            OpenEditDialog(null);
            return;
        // A copy gets a fresh negative id, so saving it adds a new row instead of overwriting the
        // source. With no selection, the command does nothing.
        case GridCommandType.Copy:
            Job2? clone = Grid?.SelectedItem;
            if(clone == null) {
                break;
            }
            clone = UtilReflection.ShallowCopy(clone)!;
            _lastNewItemNegativeId -= 1;
            clone.Id = _lastNewItemNegativeId;
            OpenEditDialog(clone);
            return;
        case GridCommandType.Delete:
            DeleteSelectedItem();
            return;
        // Editing works on a shallow copy, so cancelling leaves the grid row untouched.
        case GridCommandType.Edit:
            Job2? itemToEdit = Grid?.SelectedItem;
            if(itemToEdit != null) {
                OpenEditDialog(UtilReflection.ShallowCopy(itemToEdit)!);
            }
            break;
        }
    }

    private void DeleteSelectedItem() {
        Job2? item = Grid?.SelectedItem;
        if(item == null) {
            return;
        }
        Grid?.RemoveItem(item);
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }



    /// <summary>
    /// Rows are matched by Id. A saved copy with id -2 that is not in the list is appended to a new
    /// list. A saved edit of id 5 is copied field by field into the existing instance.
    /// SingleOrDefault throws if two rows share an Id.
    /// </summary>
    private void UpdateOrInsertItem(Job2 item) {
        Job2? existingItem = Entities.Where(o => o.Id == item.Id)
            .SingleOrDefault();
        if(existingItem == null) {
            List<Job2> copy = Entities.ToList();
            copy.Add(item);
            Entities = copy;
        } else {
            UtilReflection.ShallowCopy(item, existingItem);
        }
        SortEntities();
    }

    /// <summary>
    /// A null entity means "add": the new row gets the next negative id, the current company and
    /// level 1.
    /// </summary>
    private void OpenEditDialog(Job2? entity) {
        if(entity == null) {
            _lastNewItemNegativeId--;
            entity = new Job2 {
                Id = _lastNewItemNegativeId,
                IdCompany = AppCommons.AppContext.IdCompany,
                Level = 1,
            };
        }
        EditDialog?.Show(entity, Entities,
            (dlg, result) => {
                // On Cancel nothing is merged. Any other result merges the edited item and
                // redraws.
                if(dlg == DialogClosedResult.Cancel) {
                    return;
                }
                UpdateOrInsertItem(result);
                StateHasChanged();
            });
    }

    /// <summary>
    /// This turns the sequence into an array and reports it to the parent. The InvokeAsync call is
    /// not awaited.
    /// </summary>
    private void SortEntities() {
        Entities = Entities.ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }
    #endregion

}
