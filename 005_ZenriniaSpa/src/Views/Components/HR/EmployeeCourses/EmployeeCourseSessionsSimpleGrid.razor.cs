/*
 * Blazor component logic that shows course sessions in a simple grid, kept sorted by date and
 * reported to the parent through EntitiesChanged. Add, copy and edit commands all open the one
 * edit dialog with a session object. Only when the dialog is accepted does that result update or
 * append an entry by Id, after which the list is re-sorted. Delete removes the selected row
 * through the grid and notifies the parent.
 */
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.DomainModel.HR;
using System.Collections.Generic;
using System.Linq;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.HR.EmployeeCourses;

/// <summary>
/// Vista 'inline' para las sesiones de curso: con comandos básicos arriba y lista de elementos actuales no editable
/// </summary>
public partial class EmployeeCourseSessionsSimpleGrid 
{
    /// <summary>
    /// Colección de sesiones a mostrar en el Grid; si se cambia después de mostrarse, hay que llamar
    ///  a StateHasChanged para que se actualice
    /// </summary>
    [Parameter]
    public IEnumerable<EmployeeCourseSession2> Entities { get; set; } = Enumerable.Empty<EmployeeCourseSession2>();

    [Parameter]
    public EventCallback<IEnumerable<EmployeeCourseSession2>> EntitiesChanged { get; set; }

    private EmployeeCourseSessionEditDialog EditDialog { get; set; }
    private AsSimpleGrid<EmployeeCourseSession2> Grid { get; set; }
    /// <summary>
    /// Decremented before each new or duplicated session, so the first gets Id -1, the next -2, and
    /// so on, giving each one a distinct temporary Id.
    /// </summary>
    private int _lastNewItemNegativeId;

    protected override void OnInitialized()
    {
        // Sorting at start also replaces Entities with an array and raises EntitiesChanged once.
        SortEntities();
    }

    private void HandleGridCommand(GridBaseCommandArgs args)
    {
        switch (args.CommandType)
        {
            //Añadir
            case GridCommandType.Add:
                OpenEditDialog(null);
                break;
            //Duplicar
            case GridCommandType.Copy:
                var selectedForDuplicate = Grid?.SelectedItem;
                if (selectedForDuplicate != null)
                {
                    // The duplicate gets its own negative Id, so accepting it appends a new entry
                    // instead of overwriting the original.
                    var duplicate = UtilReflection.ShallowCopy(selectedForDuplicate);
                    _lastNewItemNegativeId--;

                    duplicate.Id = _lastNewItemNegativeId;

                    duplicate.SessionDate = UtilDateTime.Today;

                    OpenEditDialog(duplicate);
                }
                break;

            //Borrar
            case GridCommandType.Delete:
                DeleteSelectedItem();
                break;

            //Editar
            case GridCommandType.Edit:
                var selectedForEdit = Grid?.SelectedItem;
                if (selectedForEdit != null)
                {
                    // Editing a copy with the same Id leaves the row untouched on cancel; on
                    // accept, UpdateOrInsertItem copies the fields onto the existing instance.
                    OpenEditDialog(UtilReflection.ShallowCopy(selectedForEdit));
                }
                break;
        }
    }

    /// <summary>
    /// Representación de la fecha de la sesión.
    /// </summary>
    private string GetSessionDateString(EmployeeCourseSession2 session)
    {
        return session.SessionDate.ToShortDateString();
    }

    /// <summary>
    /// Representación del campo minutos.
    /// </summary>
    private string GetMinutesString(EmployeeCourseSession2 session)
    {
        return UtilFormat.MinutesToTimeFull(session.Minutes);
    }

    /// <summary>
    /// Borra el item actualmente seleccionado del grid
    /// </summary>
    private void DeleteSelectedItem()
    {
        var selected = Grid?.SelectedItem;

        if (selected == null)
        {
            return;
        }

        Grid?.RemoveItem(selected);

        EntitiesChanged.InvokeAsync(Entities);

        StateHasChanged();
    }

    private void UpdateOrInsertItem(EmployeeCourseSession2 item)
    {
        // SingleOrDefault throws if two entities share the Id; with none, the item is appended.
        var existing = Entities
            .Where(o => o.Id == item.Id)
            .SingleOrDefault();

        if (existing == null)
        {
            // A new list is built because Entities may be an array or any other sequence that
            // cannot be added to.
            var entities = Entities.ToList();
            entities.Add(item);
            Entities = entities;
        }
        else
        {
            // The existing instance is updated in place, so references to it stay valid.
            UtilReflection.ShallowCopy(item, existing);
        }

        SortEntities();
    }

    private void OpenEditDialog(EmployeeCourseSession2 entity)
    {
        if (entity == null)
        {
            // A blank session starts with the next negative Id and today's date, with all other
            // fields at their defaults.
            _lastNewItemNegativeId--;

            entity = new EmployeeCourseSession2
            {
                Id = _lastNewItemNegativeId,
                SessionDate = UtilDateTime.Today,
            };
        }

        EditDialog?.Show(entity, (dlg, result) =>
        {
            // On cancel the edited object is discarded and the list is left as it was.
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
        // OrderBy is stable, so sessions on the same date keep their relative order.
        Entities = Entities.OrderBy(o => o.SessionDate).ToArray();

        EntitiesChanged.InvokeAsync(Entities);
    }
}
