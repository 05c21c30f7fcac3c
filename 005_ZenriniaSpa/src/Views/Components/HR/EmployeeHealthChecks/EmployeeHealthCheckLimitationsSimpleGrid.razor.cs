/*
 * Lists the limitation attributes of a health check in a simple grid, with add, copy, edit and
 * delete commands handled through an EmployeeHealthCheckAttributeEditDialog rendered next to the
 * grid. Entities is a two-way parameter: sorting, inserting and deleting all replace or change it
 * and then raise EntitiesChanged so the parent sees the result. New and copied rows get decreasing
 * negative ids from a counter, which keeps them distinct. Edits work on shallow copies, and their
 * values reach the listed row only when the dialog closes with anything other than Cancel. The
 * first column shows names taken from sanitary attributes loaded once at initialization.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Linq.Expressions;

using Zenrinia.Commons.Extensions;
using Zenrinia.Commons.Util;
using Zenrinia.DomainModel.Metadata;
using Zenrinia.Grpc.Shared;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.Views.Bases;
using Zenrinia.Spa.Views.Bases.Buttons;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeHealthChecks;
public class EmployeeHealthCheckLimitationsSimpleGrid : ComponentBase
{
    /// <summary>
    /// The counter is decremented before each use, so the first new row gets -2001 and the next
    /// -2002. Distinct ids make UpdateOrInsertItem append them rather than match each other.
    /// </summary>
    private int _lastNewItemNegativeId = -2000;
    /// <summary>
    /// Stays empty until OnInitializedAsync finishes, so an earlier render shows blank names in the
    /// first column.
    /// </summary>
    private IEnumerable<SanitaryAttribute2> _sanitaryAttributes = Enumerable.Empty<SanitaryAttribute2>();

    #region Injections

    [Inject]
    private SanitaryAttributesSharedStateService SanitaryAttributesState { get; set; } = null!;
    #endregion

    #region Parameters

    [Parameter]
    public IEnumerable<EmployeeHealthCheckAttribute2> Entities { get; set; } = Enumerable.Empty<EmployeeHealthCheckAttribute2>();

    [Parameter]
    public EventCallback<IEnumerable<EmployeeHealthCheckAttribute2>> EntitiesChanged { get; set; }
    #endregion

    /// <summary>
    /// Utilizzo una dialog esterna alla griglia per poter gestire la logica di inserimento e modifica degli elementi
    /// </summary>
    private EmployeeHealthCheckAttributeEditDialog EditDialog { get; set; } = null!;


    #region Grid
    private AsSimpleGrid<EmployeeHealthCheckAttribute2> Grid { get; set; } = null!;
    #endregion

    #region Blazor events
    protected override void OnInitialized()
    {
        // Incoming entities are sorted by description before the first render, and the parent
        // receives the sorted array.
        SortEntities();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // Fetched only once; GetSanitaryAttributeName reads this snapshot on every render.
        _sanitaryAttributes = await SanitaryAttributesState.GetEntitiesAsync();
    }

    #endregion

    #region Grid events

    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            case GridCommandType.Add:
                OpenEditDialog(null);
                break;
            case GridCommandType.Copy:
                var itemToDuplicate = Grid?.SelectedItem;
                if (itemToDuplicate != null)
                {
                    // The copy gets a new negative id, so saving it appends a new row and leaves
                    // the original unchanged.
                    itemToDuplicate = itemToDuplicate.ShallowCopy(false);
                    _lastNewItemNegativeId--;
                    itemToDuplicate.Id = _lastNewItemNegativeId;
                    OpenEditDialog(itemToDuplicate);
                }
                break;
            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;
            case GridCommandType.Edit:
                var itemToEdit = Grid?.SelectedItem;
                if (itemToEdit != null)
                {
                    // Editing a shallow copy means that cancelling leaves the listed row
                    // unchanged.
                    OpenEditDialog(itemToEdit.ShallowCopy(false));
                }
                break;
        }
    }
    #endregion

    private string GetSanitaryAttributeName(EmployeeHealthCheckAttribute2 employeeHealthCheckAttribute)
    {
        // An id with no match yields an empty name. SingleOrDefault throws if two attributes share
        // the id.
        return _sanitaryAttributes.Where(o => o.Id == employeeHealthCheckAttribute.IdSanitaryAttribute)
            .Select(o => o.Name).SingleOrDefault() ?? string.Empty;
    }

    private void DeleteSelectedItem()
    {
        // Se vado a cambiare Entities devo notificare al padre del cambiamento perché è il padre che
        // legge il valore della IEnumerable per persistere le eliminazioni
        var item = Grid?.SelectedItem;
        if (item == null)
        {
            return;
        }
        Grid?.RemoveItem(item);
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }

    private void UpdateOrInsertItem(EmployeeHealthCheckAttribute2 item)
    {
        // Rows match by Id: a matching row is updated in place and any other item is appended.
        // Duplicate ids make SingleOrDefault throw.
        var existing = Entities.Where(o => o.Id == item.Id).SingleOrDefault();

        if (existing == null)
        {
            // Devo usare questa logica perché potrei aver fatto il remove di un item ma successivamente
            // potrei aver aggiunto un elemento. Se NON effettuavo un nuovo ToList allora mi potrebbe presentare un 
            // errore => Collection was modified; enumeration operation may not execute.
            var entities = Entities.ToList();
            entities.Add(item);
            Entities = entities;
        }
        else
        {
            // The matched row keeps its place and identity in Entities and receives the saved
            // values through ShallowCopy instead of being replaced.
            item.ShallowCopy(existing, false);
        }

        SortEntities();
    }

    private void OpenEditDialog(EmployeeHealthCheckAttribute2? entity)
    {
        // A null entity means an add, so the new row gets the next negative id.
        if (entity == null)
        {
            _lastNewItemNegativeId--;
            entity = new EmployeeHealthCheckAttribute2 { Id = _lastNewItemNegativeId };
        }

        // The dialog opens in limitation mode. Cancel discards the result, and any other close
        // inserts or updates the row and rerenders.
        EditDialog?.Show(entity, SanitaryAttributeType.Limitation, (dlg, result) =>
        {
            if (dlg == DialogClosedResult.Cancel)
                return;

            UpdateOrInsertItem(result);
            StateHasChanged();
        });
    }

    private void SortEntities()
    {
        // ToArray materializes the sorted sequence. The parent is notified without awaiting,
        // including after every insert or update.
        Entities = Entities.OrderBy(o => o.Description).ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The column order must match the ColumnIndex cases 0 to 2 in ItemTemplate.
        var columns = new[]
        {
            new AsSimpleColumn(AppStrings.Commons_Limitation),
            new AsSimpleColumn(DataStrings.EmployeeHealthChecks_Description),
            new AsSimpleColumn(DataStrings.EmployeeHealthChecks_Remarks)
            {
                CellCssClass = "as-employee-health-check-edit-dialog__limitations-grid-cell-remarks"
            }
        };

        builder.OpenComponent<AsSimpleGrid<EmployeeHealthCheckAttribute2>>(0);
        builder.AddAttribute(1, "Columns", columns);
        builder.AddAttribute(2, "CommandButtonClicked", HandleGridCommand);
        builder.AddAttribute(3, "ShowDuplicateRowCommand", false);
        builder.AddAttribute(4, "Items", Entities);
        // Changes the grid makes to its items are written back to Entities.
        builder.AddAttribute(5, "ItemsChanged", EventCallback.Factory.Create<IEnumerable<EmployeeHealthCheckAttribute2>>(this, value => Entities = value));
        builder.AddAttribute(6, "ItemTemplate", (RenderFragment<SimpleGridItemContext<EmployeeHealthCheckAttribute2>>)(context => cell =>
        {
            switch (context.ColumnIndex)
            {
                case 0:
                    cell.AddContent(7, GetSanitaryAttributeName(context.Item));
                    break;
                case 1:
                    cell.AddContent(8, context.Item.Description);
                    break;
                case 2:
                    cell.AddContent(9, context.Item.Remarks);
                    break;
            }
        }));
        builder.AddComponentReferenceCapture(10, value => Grid = (AsSimpleGrid<EmployeeHealthCheckAttribute2>)value);
        builder.CloseComponent();

        builder.OpenComponent<EmployeeHealthCheckAttributeEditDialog>(12);
        // The captured reference lets OpenEditDialog call Show; before the first render EditDialog
        // is null and the ?. call does nothing.
        builder.AddComponentReferenceCapture(13, value => EditDialog = (EmployeeHealthCheckAttributeEditDialog)value);
        builder.CloseComponent();
    }
}
