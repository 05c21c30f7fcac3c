/*
 * A modal dialog edits the band causals of two kinds, daily and daily total time, in two separate
 * grids. Show loads every entity from BandCausalsState and splits it by CausalType into two
 * name-sorted lists. Grid commands change only these local lists and two id lists, one for pending
 * deletions and one for pending updates; rows not yet saved carry negative ids. Nothing is
 * persisted until OK, when ConfirmDialog applies the deletions and then the saves. Cancel asks for
 * confirmation only when HasChanges finds pending work.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Bases.Window;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.BandCausals;

public class BandCausalsDialog : ComponentBase
{
    [Inject]
    private IAppCommonsService AppCommons { get; set; }
    [Inject]
    private BandCausalsSharedStateService BandCausalsState { get; set; }
    
    private bool IsVisible { get; set; }
    /// <summary>
    /// Ids of persisted rows to delete on confirm. Negative ids never enter this list.
    /// </summary>
    private readonly List<long> _idBandCausalsToDelete = new();
    /// <summary>
    /// Ids of persisted rows, all positive, that were edited and must be saved on confirm.
    /// </summary>
    private readonly List<long> _idBandCausalsToUpdate = new();
    /// <summary>
    /// Temporary id source for new rows, shared by both grids and only ever decremented, so the
    /// first new row gets -1 and the next gets -2. Show does not reset it, so ids stay unique for
    /// the component's lifetime.
    /// </summary>
    private long _nextNewNegativeId;

    private List<BandCausal2> DailyBandCausals { get; } = new();
    private List<BandCausal2> DailyTimeBandCausals { get; } = new();

    private BandCausalEditDialog EditDialog { get; set; }
    private AsSimpleGrid<BandCausal2> DailyBandsGrid { get; set; }
    private AsSimpleGrid<BandCausal2> DailyTimeBandsGrid { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // While hidden the component renders nothing, the edit dialog included, so EditDialog is
        // only captured after Show.
        if (!IsVisible)
        {
            return;
        }

        builder.OpenComponent<AsWindowBase>(0);
        builder.AddAttribute(1, "Width", "600px");
        builder.AddAttribute(2, "IsModal", true);
        builder.AddAttribute(3, "CssClass", "as-band-causals-dialog");
        builder.AddAttribute(4, "IsVisible", IsVisible);
        builder.AddAttribute(5, "Title", (RenderFragment)(titleBuilder =>
        {
            titleBuilder.AddContent(6, MainStrings.BandCausalsDialog_Title);
        }));
        builder.AddAttribute(7, "Content", (RenderFragment)BuildContent);
        builder.CloseComponent();

        // The edit dialog sits outside the window, and its captured reference is what
        // EditBandCausal uses to open it.
        builder.OpenComponent<BandCausalEditDialog>(37);
        builder.AddComponentReferenceCapture(38, value => EditDialog = (BandCausalEditDialog)value);
        builder.CloseComponent();
    }

    private void BuildContent(RenderTreeBuilder builder)
    {
        // Both grids share one column definition.
        var columns = new[] { new AsSimpleColumn(AppStrings.TimeBandName) };

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "as-band-causals-dialog__container");

        // daily bands
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "as-band-causals-dialog__day-bands");
        builder.OpenComponent<AsSimpleGrid<BandCausal2>>(12);
        builder.AddAttribute(13, "Columns", (IEnumerable<AsSimpleColumn>)columns);
        builder.AddAttribute(14, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleDailyBandsGridCommand));
        builder.AddAttribute(15, "Items", (IEnumerable<BandCausal2>)DailyBandCausals);
        builder.AddAttribute(16, "ShowDuplicateRowCommand", false);
        builder.AddAttribute(17, "Title", AppStrings.DayBandCausals);
        builder.AddAttribute(18, "ItemTemplate", (RenderFragment<SimpleGridItemContext<BandCausal2>>)(context => itemBuilder =>
        {
            itemBuilder.AddContent(19, context.Item.Name);
        }));
        // The grid reference is captured so the command handlers can read its SelectedItem.
        builder.AddComponentReferenceCapture(20, value => DailyBandsGrid = (AsSimpleGrid<BandCausal2>)value);
        builder.CloseComponent();
        builder.CloseElement();

        // daily total time bands
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "as-band-causals-dialog__day-total-time-bands");
        builder.OpenComponent<AsSimpleGrid<BandCausal2>>(24);
        builder.AddAttribute(25, "Columns", (IEnumerable<AsSimpleColumn>)columns);
        builder.AddAttribute(26, "CommandButtonClicked", new Action<GridBaseCommandArgs>(HandleDailyTimeBandsGridCommand));
        builder.AddAttribute(27, "Items", (IEnumerable<BandCausal2>)DailyTimeBandCausals);
        builder.AddAttribute(28, "ShowDuplicateRowCommand", false);
        builder.AddAttribute(29, "Title", AppStrings.DayTotalTimeBandCausals);
        builder.AddAttribute(30, "ItemTemplate", (RenderFragment<SimpleGridItemContext<BandCausal2>>)(context => itemBuilder =>
        {
            itemBuilder.AddContent(31, context.Item.Name);
        }));
        builder.AddComponentReferenceCapture(32, value => DailyTimeBandsGrid = (AsSimpleGrid<BandCausal2>)value);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenComponent<DefaultWindowButtons>(34);
        builder.AddAttribute(35, "OnClickOk", EventCallback.Factory.Create(this, ConfirmDialog));
        builder.AddAttribute(36, "OnClickCancel", EventCallback.Factory.Create(this, CancelDialog));
        builder.CloseComponent();
    }

    /// <summary>
    /// Add creates a Daily row with the next negative id and opens it in the editor; it joins the
    /// list only if the editor is saved. Delete and Edit act on the grid's selection and do nothing
    /// when no row is selected.
    /// </summary>
    private void HandleDailyBandsGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                // add one new BandCausal
                _nextNewNegativeId--;
                var newScale = new BandCausal2
                {
                    Id = _nextNewNegativeId,
                    CausalType = BandCausalType2.Daily,
                    IdCompaniesGroup = AppCommons.AppContext.IdCompaniesGroup
                };
                EditBandCausal(newScale);
                break;

            case GridCommandType.Delete:
                var selectedDailyBandCausal = DailyBandsGrid?.SelectedItem;
                if (selectedDailyBandCausal == null)
                {
                    break;
                }
                DeleteBandCausal(selectedDailyBandCausal);
                break;

            case GridCommandType.Edit:
                var selectedBandCausal = DailyBandsGrid?.SelectedItem;
                if (selectedBandCausal == null)
                {
                    break;
                }
                EditBandCausal(selectedBandCausal);
                break;
        }
    }

    /// <summary>
    /// Works like HandleDailyBandsGridCommand, except that new rows get the DailyTotalTime type and
    /// the selection comes from the total-time grid.
    /// </summary>
    private void HandleDailyTimeBandsGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                // add one new BandCausal
                _nextNewNegativeId--;
                var newScale = new BandCausal2
                {
                    Id = _nextNewNegativeId,
                    CausalType = BandCausalType2.DailyTotalTime,
                    IdCompaniesGroup = AppCommons.AppContext.IdCompaniesGroup
                };
                EditBandCausal(newScale);
                break;

            case GridCommandType.Delete:
                var selectedDailyBandCausal = DailyTimeBandsGrid?.SelectedItem;
                if (selectedDailyBandCausal == null)
                {
                    break;
                }
                DeleteBandCausal(selectedDailyBandCausal);
                break;

            case GridCommandType.Edit:
                var selectedBandCausal = DailyTimeBandsGrid?.SelectedItem;
                if (selectedBandCausal == null)
                {
                    break;
                }
                EditBandCausal(selectedBandCausal);
                break;
        }
    }

    /// <summary>
    /// Deletions run before saves, inside RunWaitAndCatchAsync. A non-null result means the
    /// operation failed; the dialog then stays open with its pending state, so the user can press
    /// OK again.
    /// </summary>
    private async void ConfirmDialog()
    {
        var error = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
        {
            // first delete entities
            foreach (var idBandCausal in _idBandCausalsToDelete)
            {
                await BandCausalsState.DeleteEntityAsync(idBandCausal);
            }
            // save the band causals
            var bandsToSave = new List<BandCausal2>();
            // Rows to save are new rows (negative id) plus persisted rows listed as edited.
            bandsToSave.AddRange(DailyBandCausals.Where(o => o.Id < 0 || _idBandCausalsToUpdate.Contains(o.Id)));
            bandsToSave.AddRange(DailyTimeBandCausals.Where(o => o.Id < 0 || _idBandCausalsToUpdate.Contains(o.Id)));
            foreach (var bandToSave in bandsToSave)
            {
                var idBeforeSave = bandToSave.Id;
                if (bandToSave.Id < 0)
                {
                    // A new row is sent with id 0. If the save fails, its negative id is restored
                    // so that HasChanges and the next confirm still treat it as new.
                    bandToSave.Id = 0;
                }
                BandCausal2 savedBandCausal;
                try
                {
                    savedBandCausal = await BandCausalsState.SaveEntityAsync(bandToSave);
                }
                catch
                {
                    // A failed save restores the negative id so the row is still saved on retry.
                    bandToSave.Id = idBeforeSave;
                    throw;
                }
                // The edit mark is cleared before the id is overwritten. For an existing row the
                // id does not change, so this removes its entry.
                _idBandCausalsToUpdate.Remove(bandToSave.Id);
                // set new id for new band causal
                bandToSave.Id = savedBandCausal.Id;
            }

            await Task.CompletedTask;
        });

        if (error != null)
        {
            return;
        }
        CloseAndNotify(DialogClosedResult.Saved);
    }

    /// <summary>
    /// There are unsaved changes when any deletion or update is queued or any list still holds a
    /// negative-id row.
    /// </summary>
    private bool HasChanges()
    {
        if (_idBandCausalsToDelete.Any())
        {
            return true;
        }

        if (_idBandCausalsToUpdate.Any())
        {
            return true;
        }

        if (DailyBandCausals.Any(o => o.Id < 0))
        {
            return true;
        }

        if (DailyTimeBandCausals.Any(o => o.Id < 0))
        {
            return true;
        }

        return false;
    }

    private void CancelDialog()
    {
        if (!HasChanges())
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
    /// The result argument is not used; closing only hides the dialog.
    /// </summary>
    private void CloseAndNotify(DialogClosedResult result)
    {
        this.Hide();
    }

    private void Hide()
    {
        IsVisible = false;
        StateHasChanged();
    }

    /// <summary>
    /// The editor gets a shallow copy, so the grid item stays as it was unless the editor returns
    /// Saved, in which case AddOrUpdate puts the returned entity into the list.
    /// </summary>
    private void EditBandCausal(BandCausal2 bandCausal)
    {
        EditDialog?.Show(bandCausal.ShallowCopy(), 
            (result, entity) =>
        {
            if (result != DialogClosedResult.Saved)
            {
                return;
            }
            AddOrUpdate(entity);
        });
    }

    private void DeleteBandCausal(BandCausal2 bandCausal)
    {
        MarkForDeletion(bandCausal.Id);

        RemoveFromCollection(bandCausal);

        StateHasChanged();
    }

    /// <summary>
    /// A negative id was never persisted, so removing the row from its list is enough. A persisted
    /// id loses any pending update and is queued for deletion once.
    /// </summary>
    private void MarkForDeletion(long idBandCausal)
    {
        if (idBandCausal < 0)
        {
            return;
        }
        if (_idBandCausalsToUpdate.Contains(idBandCausal))
        {
            _idBandCausalsToUpdate.Remove(idBandCausal);
        }
        if (!_idBandCausalsToDelete.Contains(idBandCausal))
        {
            _idBandCausalsToDelete.Add(idBandCausal);
        }
    }

    private void RemoveFromCollection(BandCausal2 bandCausal)
    {
        // The target list is chosen by CausalType, so any type other than Daily goes to the
        // total-time list.
        var list = bandCausal.CausalType == BandCausalType2.Daily ? DailyBandCausals : DailyTimeBandCausals;
        var toRemove = list.SingleOrDefault(o => o.Id == bandCausal.Id);
        if (toRemove != null)
        {
            list.Remove(toRemove);
        }

        StateHasChanged();
    }

    private void AddOrUpdate(BandCausal2 bandCausal)
    {
        // Only persisted ids are queued for update. New rows are found later by their negative id.
        if (bandCausal.Id > 0 && !_idBandCausalsToUpdate.Contains(bandCausal.Id))
        {
            _idBandCausalsToUpdate.Add(bandCausal.Id);
        }

        var list = bandCausal.CausalType == BandCausalType2.Daily ? DailyBandCausals : DailyTimeBandCausals;
        // The entry with the same id is replaced, if there is one. For example, editing row 5
        // removes the old instance with id 5 and adds the edited copy.
        var toRemove = list.SingleOrDefault(o => o.Id == bandCausal.Id);
        if (toRemove != null)
        {
            list.Remove(toRemove);
        }
        list.Add(bandCausal);
        
        // The list is re-sorted by name in place because the grid is bound to this same list
        // instance.
        var tempList = list.OrderBy( o => o.Name).ToArray();
        list.Clear();
        list.AddRange(tempList);

        StateHasChanged();
    }

    /// <summary>
    /// Each opening discards pending deletions and updates and reloads both lists from the state
    /// service, so unsaved edits from an earlier session are lost. The method is async void, so
    /// callers cannot await it, and the dialog becomes visible only after loading completes.
    /// </summary>
    public async void Show()
    {
        this._idBandCausalsToDelete.Clear();
        this._idBandCausalsToUpdate.Clear();
        
        var list = await BandCausalsState.GetEntitiesAsync();
        DailyBandCausals.Clear();
        DailyBandCausals.AddRange(list.Where(o => o.CausalType == BandCausalType2.Daily).OrderBy(o => o.Name));
        DailyTimeBandCausals.Clear();
        DailyTimeBandCausals.AddRange(list.Where(o => o.CausalType == BandCausalType2.DailyTotalTime).OrderBy(o => o.Name));

        IsVisible = true;

        StateHasChanged();
    }
}
