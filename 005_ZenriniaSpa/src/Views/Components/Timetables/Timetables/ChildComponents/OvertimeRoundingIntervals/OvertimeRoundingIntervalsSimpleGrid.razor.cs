/*
 * Manages a grid of overtime rounding intervals in a Blazor component, where the user can add,
 * copy, edit or delete rows through an edit dialog. On initialization it loads the daily band
 * causals from the shared state service for the columns and sorts the entities by begin time. Add,
 * copy and edit open the dialog on a new entity or a shallow copy. When the dialog closes without
 * cancelling, the result is merged back into Entities by Id: it either overwrites the matching
 * entity's fields or is appended. New and copied items take decreasing negative Ids from a private
 * counter, and each change is reported to the parent through EntitiesChanged.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;
using Gallerio.Zenrinia.DomainModel.Timetables;
using System.Linq;
using System;
using System.Threading.Tasks;
using Gallerio.Zenrinia.Data;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.OvertimeRoundingIntervals;

/// <summary>
/// Componente para la administración de los intervalos de redondeo de horas extra de <see cref="Entities"/>.
/// </summary>
public partial class OvertimeRoundingIntervalsSimpleGrid
{   
    /// <summary>
    /// Entidades a rellenar el grid.
    /// </summary>
    [Parameter]
    public IEnumerable<OvertimeRoundingInterval2> Entities { get; set; } = Enumerable.Empty<OvertimeRoundingInterval2>();

    /// <summary>
    /// Tipos de causa del día para seleccionar en las columnas.
    /// </summary>
    private IEnumerable<Zenrinia.Commons.Collections.LongValueLabel> DailyBandCausals { get; set; } = Enumerable.Empty<Zenrinia.Commons.Collections.LongValueLabel>();
    
    /// <summary>
    /// Servicio de estado de los tipos de causa de franja.
    /// </summary>
    [Inject]
    private BandCausalsSharedStateService BandCausalsState
    { 
        get;
        set;
    }
    
    /// <summary>
    /// Evento que indica el cambio de las entidades en el componente.
    /// </summary>
    [Parameter]
    public EventCallback<IEnumerable<OvertimeRoundingInterval2>> EntitiesChanged { get; set; }
    
    /// <summary>
    /// Dialogo de edición de una <see cref="OvertimeRoundingInterval2"/>.
    /// </summary>
    private OvertimeRoundingIntervalEditDialog? EditDialog { get; set; }
    
    /// <summary>
    /// Decremented before each new or copied item, so the first gets -1 and the next -2. This keeps
    /// their Ids distinct within the component's lifetime, so UpdateOrInsertItem can still match
    /// them by Id once they have been added.
    /// </summary>
    private int _lastNewItemNegativeId = 0;
    
    private AsSimpleGrid<OvertimeRoundingInterval2>? Grid { get; set; }
    
    /// <inheritdoc/>
    protected override async Task OnInitializedAsync()
    {
        var dailyBandCausals = await BandCausalsState.GetDailyBandCausals();
        
        DailyBandCausals = dailyBandCausals.ToValueLabels();

        // Besides ordering, this replaces Entities with an array and notifies the parent.
        SortEntities();
    }

    #region Gestiones del GRID
    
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
                // En este caso creamos una nueva instancia
                var selectedItem = Grid?.SelectedItem;
                if (selectedItem != null)
                {
                    // The copy gets a fresh negative Id, so the dialog result is inserted as a new
                    // row instead of overwriting the source row.
                    var copyItem = selectedItem.ShallowCopy();
                    _lastNewItemNegativeId--;
                    copyItem.Id = _lastNewItemNegativeId;
                    OpenEditDialog(copyItem);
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
                // En este caso creamos una nueva instancia
                var selectedItem = Grid?.SelectedItem;
                if (selectedItem != null)
                {
                    // The dialog edits a copy, so cancelling leaves the row untouched. On confirm,
                    // UpdateOrInsertItem copies the fields onto the original because the Ids
                    // match.
                    OpenEditDialog(selectedItem.ShallowCopy());
                }
                break;
            }
        }
    }
    
    
    /// <summary>
    /// Only the time of day is shown; the date part of the value is ignored.
    /// </summary>
    private static string GetBeginInterval(OvertimeRoundingInterval2 entity)
    {
        return UtilFormat.TimeFull(entity.BeginInterval.TimeOfDay);
    }
    
    private static string GetEndInterval(OvertimeRoundingInterval2 entity)
    {
        return UtilFormat.TimeFull(entity.EndInterval.TimeOfDay);
    }
    
    private static string GetRoundingType(OvertimeRoundingInterval2 entity)
    {
        return UtilAppLocalization.GetEnumLabel(entity.RoundingType);
    }
    
    private static string GetRoundingInterval(OvertimeRoundingInterval2 entity)
    {
        // RoundingInterval is read as minutes, so 90 becomes a 1 h 30 min TimeSpan before
        // formatting.
        return UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.RoundingInterval));
    }
    
    private static string GetTimeToBeAssigned(OvertimeRoundingInterval2 entity)
    {
        return UtilFormat.TimeFull(entity.TimeToBeAssigned.TimeOfDay);
    }
    
    private static string GetTolerance(OvertimeRoundingInterval2 entity)
    {
        // Tolerance is also read as minutes, like RoundingInterval.
        return UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.Tolerance));
    }
    
    private void DeleteSelectedItem()
    {
        var selectedItem = Grid?.SelectedItem;
        // With no row selected, nothing is removed and the parent is not notified.
        if (selectedItem == null)
        {
            return;
        }
        
        Grid?.RemoveItem(selectedItem);
        EntitiesChanged.InvokeAsync(Entities);
        StateHasChanged();
    }
    
    private void UpdateOrInsertItem(OvertimeRoundingInterval2 item)
    {
        // SingleOrDefault throws if two entities share the same Id, so the unique-Id invariant
        // must hold.
        var existingEntity = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
        if (existingEntity == null)
        {
            // Añadimos un nuevo elemento
            var lstEntities = Entities.ToList();
            lstEntities.Add(item);

            // Entities is rebuilt as a new list instead of being modified in place, since after
            // SortEntities it holds an array.
            Entities = lstEntities;
        }
        else
        {
            // Actualizamos los datos del elemento existente
            UtilReflection.ShallowCopy(item, existingEntity);
        }
        
        // Re-sorts because an update may change BeginInterval; this also sends the change to the
        // parent.
        SortEntities();
    }

    #endregion
    
    
    #region OpenEditDialog

    private void OpenEditDialog(OvertimeRoundingInterval2? entity)
    {
        if (entity == null)
        {
            _lastNewItemNegativeId--;
            entity = new OvertimeRoundingInterval2()
            {
                Id = _lastNewItemNegativeId,
            };
        }

        EditDialog?.Show(entity, closedCallback: (dlg, result) =>
        {
            // The first callback argument is the close result; cancelling discards the edited
            // entity.
            if (dlg==DialogClosedResult.Cancel)
            {
                return;
            }

            UpdateOrInsertItem(result);
            StateHasChanged();
        });
    }   

    #endregion    
    
    /// <summary>
    /// Ordenación de <see cref="Entities"/>.
    /// </summary>
    private void SortEntities()
    {
        // OrderBy is stable, so intervals with the same begin time keep their previous relative
        // order. ToArray fixes the sorted result so it is not recomputed on each enumeration.
        Entities = Entities.OrderBy(o => o.BeginInterval).ToArray();
        EntitiesChanged.InvokeAsync(Entities);
    }
}
