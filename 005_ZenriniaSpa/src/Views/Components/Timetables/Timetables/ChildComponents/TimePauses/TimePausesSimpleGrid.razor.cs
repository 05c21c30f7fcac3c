/*
 * Shows a list of time pauses in a Blazor grid, sorted by begin time, and lets the user add, copy,
 * edit and delete them through an edit dialog. The list is bound two-way through Entities and
 * EntitiesChanged, so each change is pushed back to the parent. On initialization the component
 * loads base voices from a shared state service so voice Ids can be shown as labels. Grid commands
 * lead to OpenEditDialog, and a confirmed dialog result is merged by Id in UpdateOrInsertItem and
 * then re-sorted. New and copied items take Ids from a counter that only decreases, so each one is
 * a distinct negative number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Grpc.Shared.Extensions;
using Zenrinia.Spa.Extensions;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Views.Bases.Grid;
using Zenrinia.Spa.Views.Bases.SimpleGrid;
using Zenrinia.Spa.Views.Components.Dialogs;

namespace Zenrinia.Spa.Views.Components.Timetables.Timetables.ChildComponents.TimePauses
{
	public partial class TimePausesSimpleGrid
	{
        // ----------------------------------- //
        // ---------- INJECTIONS ------------- //
        // ----------------------------------- //

        [Inject] private BaseVoicesSharedStateService BaseVoicesState { get; set; }

        // ----------------------------------- //
        // -------- PARAMETERS --------------- //
        // ----------------------------------- //

        [Parameter] public IEnumerable<TimePause2> Entities { get; set; } = Enumerable.Empty<TimePause2>();
        [Parameter] public EventCallback<IEnumerable<TimePause2>> EntitiesChanged { get; set; }

        // ----------------------------------- //
        // ---------- VARIABLES -------------- //
        // ----------------------------------- //

        private int _lastNewItemNegativeId;
        private IEnumerable<LongValueLabel> BaseVoices { get; set; } = Enumerable.Empty<LongValueLabel>();
        private TimePauseEditDialog EditDialog { get; set; }
        private AsSimpleGrid<TimePause2> Grid { get; set; }

        // ----------------------------------- //
        // -------- LIFECYCLE EVENTS --------- //
        // ----------------------------------- //

        protected override async Task OnInitializedAsync()
        {
            // Voices are loaded once here; GetIdVoiceToGenerate resolves labels against this list
            // on every render.
            var hList = await BaseVoicesState.GetEntitiesAsync();
            BaseVoices = hList.ToValueLabels();

            // Sorting also raises EntitiesChanged, so the parent gets back the ordered array
            // straight after initialization.
            SortEntities();
        }

        // ----------------------------------- //
        // ---------- HANDLERS --------------- //
        // ----------------------------------- //

        private void HandleGridCommand(GridBaseCommandArgs args)
        {
            switch (args.CommandType)
            {
                case GridCommandType.Add:
                    OpenEditDialog(null);
                    break;

                case GridCommandType.Copy:
                    var pRow = Grid?.SelectedItem;
                    if (pRow is not null)
                    {
                        // The copy gets a fresh negative Id so that UpdateOrInsertItem finds no
                        // match and inserts it as a new row. For example, with the counter at -2
                        // the copy becomes -3.
                        var pCopy = pRow.ShallowCopy();
                        _lastNewItemNegativeId--;
                        pCopy.Id = _lastNewItemNegativeId;
                        OpenEditDialog(pCopy);
                    }
                    break;

                case GridCommandType.Delete:
                    DeleteSelectedItem();
                    break;

                case GridCommandType.Edit:
                    var row = Grid?.SelectedItem;
                    if (row is not null)
                    {
                        // Editing a copy keeps the grid row unchanged if the dialog is cancelled.
                        // On confirm, the matching Id makes UpdateOrInsertItem update the
                        // original.
                        OpenEditDialog(row.ShallowCopy());
                    }
                    break;
            }
        }

        private static string GetBeginTime(TimePause2 entity)
        {
            return UtilFormat.TimeFull(entity.BeginTime.TimeOfDay);
        }

        private static string GetEndTime(TimePause2 entity)
        {
            return UtilFormat.TimeFull(entity.EndTime.TimeOfDay);
        }

        private static string GetPauseType(TimePause2 entity)
        {
            return UtilAppLocalization.GetEnumLabel(entity.PauseType);
        }

        private string GetIdVoiceToGenerate(TimePause2 entity)
        {
            // Falls back to an empty label when no loaded voice has the entity's
            // IdVoiceToGenerate.
            var pVoice = BaseVoices.Where(o => o.Value == entity.IdVoiceToGenerate).SingleOrDefault();
            return pVoice?.Label ?? string.Empty;
        }

        private static string GetMaxTime(TimePause2 entity)
        {
            // MaxTime is read as minutes, so 90 becomes a time span of 1 hour 30 minutes before
            // formatting.
            return UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.MaxTime));
        }

        private static string GetMinTime(TimePause2 entity)
        {
            return UtilFormat.TimeFull(TimeSpan.FromMinutes(entity.MinTime));
        }

        private static string GetOverflowManagementType(TimePause2 entity)
        {
            return UtilAppLocalization.GetEnumLabel(entity.OverflowManagementType);
        }

        // ----------------------------------- //
        // -------------- MÉTODOS ------------ //
        // ----------------------------------- //

        private void DeleteSelectedItem()
        {
            var pSelected = Grid?.SelectedItem;
            // Delete does nothing when no row is selected.
            if (pSelected is null)
            {
                return;
            }

            Grid?.RemoveItem(pSelected);
            EntitiesChanged.InvokeAsync(Entities);
            StateHasChanged();
        }

        private void UpdateOrInsertItem(TimePause2 item)
        {
            // Items are matched only by Id, so a dialog result whose Id is not yet in the list
            // counts as an insert.
            var pToUpdate = Entities.Where(o => o.Id == item.Id).SingleOrDefault();
            if (pToUpdate is null)
            {
                // ADD ITEM
                var pList = Entities.ToList();
                pList.Add(item);
                Entities = pList;
            }
            else
            {
                // An existing entry is updated in place through UtilReflection.ShallowCopy rather
                // than replaced in the sequence.
                UtilReflection.ShallowCopy(item, pToUpdate);
            }
            SortEntities();
        }

        private void OpenEditDialog(TimePause2 entity)
        {
            if (entity is null)
            {
                // The counter is decremented before it is used, so the first new item gets Id -1,
                // the next -2, and so on.
                _lastNewItemNegativeId--;
                entity = new()
                {
                    Id = _lastNewItemNegativeId
                };
            }
            EditDialog?.Show(entity, (dlg, result) =>
            {
                // A cancelled dialog discards the new or copied item, because nothing was added to
                // Entities before the dialog was shown.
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
            // ToArray evaluates the ordering once, so later reads do not sort again. Every insert
            // or update passes through here and notifies the parent.
            Entities = Entities.OrderBy(o => o.BeginTime).ToArray();
            EntitiesChanged.InvokeAsync(Entities);
        }
	}
}
