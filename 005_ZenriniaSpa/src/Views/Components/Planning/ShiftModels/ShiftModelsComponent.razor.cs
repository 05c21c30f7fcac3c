/*
 * Runs the shift-model editing screen for a selected planning unit. It switches planning units and
 * shift models, adds and removes planning positions, creates, renames and deletes shift models,
 * and edits shift cells through a right-click menu. Data work is handed to the injected view
 * model, and long operations run through `RunWaitAndCatchAsync` tagged with an operation type. The
 * component subscribes to the view model's `DataChanged` event and places a menu callback on
 * `CascadeData`; both are undone in `Dispose`. A cell menu works in two steps: the request handler
 * records the clicked item and builds the entries, then the click handler acts on that recorded
 * item.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Gallerio.Zenrinia.DomainModel.Planning;
using Gallerio.Zenrinia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Zenrinia.Commons.Collections;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Model.Commons;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Views.Components.Planning.Dialogs.PlanningPositionSelection;
using Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelEdit;
using Zenrinia.Spa.Views.Components.Planning.ShiftModels.ShiftModelItemEdit;

namespace Zenrinia.Spa.Views.Components.Planning.ShiftModels {
    public sealed partial class ShiftModelsComponent : ComponentBase, IDisposable {
        /// <summary>
        /// Entries for the menu now open. They are rebuilt on each cell menu request and stay empty
        /// until the first one.
        /// </summary>
        private IEnumerable<ContextMenuItemModel> CellMenuItems { get; set; } = Enumerable.Empty<ContextMenuItemModel>();
        /// <summary>
        /// Source for Paste. It holds the same object as the copied cell, not a snapshot, so later
        /// edits to that cell show up in later pastes. Nothing shown clears it, so one copy can be
        /// pasted any number of times.
        /// </summary>
        private ShiftModelItem2 _copiedShiftModelItem;
        /// <summary>
        /// The cell the latest menu was opened on, possibly null. It is set on request and cleared
        /// by each menu action once that action has used it.
        /// </summary>
        private ShiftModelItem2 _lastContextMenuOnShiftModelItem;

        [Inject]
        private IAppCommonsService AppCommons { get; set; }

        [Inject]
        private ShiftModelsComponentViewModel ViewModel { get; set; } 

        private PlanningPositionSelectionDialog PlanningPositionSelectionDialog { get; set; }

        private ShiftModelEditDialog ShiftModelEditDialog { get; set; }
        
        private ShiftModelItemEditDialog ShiftModelItemEditDialog { get; set; }

        private TelerikContextMenu<ContextMenuItemModel> CellContextMenu { get; set; }

        /// <summary>
        /// Blazor runs this before `OnInitializedAsync`, so the synchronous `Init` and the
        /// re-render subscription are in place before the asynchronous load starts.
        /// </summary>
        protected override void OnInitialized() {

            ViewModel.Init();
            ViewModel.DataChanged += HandleViewModelDataChanged;
        }

        protected override async Task OnInitializedAsync() {

            // The menu callback is assigned only after this awaited load finishes, so the view
            // model has no route to this component's menu until its data is loaded.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData,
                                                                         ViewModel.InitAsync);

           ViewModel.CascadeData.CellContextMenuRequested = HandleCellContextMenuRequested;
        }

        /// <summary>
        /// Opens the menu at the pointer, raised by 10 pixels. For example, a right-click at (300,
        /// 200) opens it at (300, 190). `StateHasChanged` is needed so the newly built
        /// `CellMenuItems` render.
        /// </summary>
        private void HandleCellContextMenuRequested(MouseEventArgs e, ShiftModelItem2 item) {
            _lastContextMenuOnShiftModelItem = item;
            CellMenuItems = CreateCellContextMenuItems(item);
            CellContextMenu.ShowAsync(e.ClientX, e.ClientY - 10);
            StateHasChanged();
        }

        private void HandleCellContextMenuClicked(ContextMenuItemModel item) {
            // `CommandType` is stored as an int and cast back here. A value outside the three enum
            // members falls through and does nothing.
            switch ((CellMenuItemType)item.CommandType) {
                case CellMenuItemType.EditShiftProperties:
                    // The dialog edits a shallow copy, so cancelling leaves the real cell
                    // untouched.
                    var forItem = UtilReflection.ShallowCopy(_lastContextMenuOnShiftModelItem, false);
                    ShiftModelItemEditDialog?.Show(forItem,
                                                   (res, b) => {
                                                       // The target is read from the field when the dialog
                                                       // closes, not when it opened, and the field is
                                                       // cleared whatever the result. On save, only the
                                                       // three restriction flags are written back; the
                                                       // times are not.
                                                       ShiftModelItem2 fromItem = _lastContextMenuOnShiftModelItem;
                                                       _lastContextMenuOnShiftModelItem = null;
                                                       if (res != DialogClosedResult.Saved) {
                                                           return;
                                                       }
                                                       fromItem.RestrictToBeforeHolidays = b.RestrictToBeforeHolidays;
                                                       fromItem.RestrictToHolidays = b.RestrictToHolidays;
                                                       fromItem.RestrictToWorkingDays = b.RestrictToWorkingDays;
                                                       StateHasChanged();
                                                   });
                    break;
                case CellMenuItemType.CopyShift:
                    // Stores the reference, not a copy.
                    _copiedShiftModelItem = _lastContextMenuOnShiftModelItem;
                    _lastContextMenuOnShiftModelItem = null;
                    break;
                case CellMenuItemType.PasteShift:
                    // Copies both times and all three restriction flags onto the target. A null
                    // target is skipped. A null source is avoided only because the menu disables
                    // Paste until something has been copied.
                    if (_lastContextMenuOnShiftModelItem != null) {
                        _lastContextMenuOnShiftModelItem.FromTime = _copiedShiftModelItem.FromTime;
                        _lastContextMenuOnShiftModelItem.ToTime = _copiedShiftModelItem.ToTime;
                        _lastContextMenuOnShiftModelItem.RestrictToBeforeHolidays = _copiedShiftModelItem.RestrictToBeforeHolidays;
                        _lastContextMenuOnShiftModelItem.RestrictToHolidays = _copiedShiftModelItem.RestrictToHolidays;
                        _lastContextMenuOnShiftModelItem.RestrictToWorkingDays = _copiedShiftModelItem.RestrictToWorkingDays;
                    }
                    _lastContextMenuOnShiftModelItem = null;
                    StateHasChanged();
                    break;
            }
        }

        private void HandleButtonAddPositionClick() {

            // With unsaved changes, confirming saves the items first and then opens the position
            // dialog. Without changes the dialog opens at once.
            if (ViewModel.CascadeData.HasChanges()) {
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                                                async () => {
                                                    await ViewModel.SaveShiftModelItemsAsync();
                                                    AddPlanningUnitPosition();
                                                }
                                            );
                return;
            } else {
                AddPlanningUnitPosition();
            }
        }

        private void HandleButtonDeletePositionClick(PlanningUnitPosition2 planningUnitPosition) {
            // Same pattern as adding: pending edits are saved before the delete flow starts.
            if (ViewModel.CascadeData.HasChanges()) {
                AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(
                                                  async () => {
                                                      await ViewModel.SaveShiftModelItemsAsync();
                                                      DeletePlanningUnitPosition(planningUnitPosition);
                                                  }
                                            );
                return;
            } else {
                DeletePlanningUnitPosition(planningUnitPosition);
            }
        }

        private void HandleButtonAddShiftModelClick() {
            // The new model is filled in with the current domain and the selected planning unit.
            // After a save, only the model list is refreshed.
            var newShiftModel = new ShiftModel2 {
                IdDomain = AppCommons.AppContext.IdDomain,
                IdPlanningUnit = ViewModel.IdSelectedPlanningUnit
            };
            ShiftModelEditDialog?.Show(newShiftModel,
                                       (res, model) => {
                                           if (res != DialogClosedResult.Saved) {
                                               return;
                                           }
                                           ViewModel.UpdateShiftModelsListAsync();
                                       });
        }

        private void HandleButtonDeleteShiftModelClick() {
            // Does nothing when no model is selected. The confirmation shows the model's name.
            // After deletion the items are reloaded so the grid no longer shows the removed model.
            ShiftModel2 selected = ViewModel.GetSelectedShiftModel();
            if (selected is null) {
                return;
            }
            AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { selected.Name },
                                                            res => {
                                                                if (res) {
                                                                    AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                                                                           async () => {
                                                                                                                               await ViewModel.DeleteSelectedShiftModelAsync();
                                                                                                                               await ViewModel.LoadShiftModelItemsAsync();
                                                                                                                           });
                                                                }
                                                            });
        }

        private void HandleTableKeyDown(KeyboardEventArgs args) {
            // Escape clears the week-day shift selection by passing null, then re-renders.
            if (args.Key == "Escape") {
                ViewModel.CascadeData.SelectWeekDayShift(null);
                StateHasChanged();
            }
        }

        private void HandleButtonRenameShiftModelClick() {
            ShiftModel2 selected = ViewModel.GetSelectedShiftModel();
            if (selected is null) {
                return;
            }
            // Unlike add, the selected model itself goes to the dialog, not a new or copied
            // object.
            ShiftModelEditDialog?.Show(selected,
                                       (res, model) => {
                                           if (res != DialogClosedResult.Saved) {
                                               return;
                                           }
                                           ViewModel.UpdateShiftModelsListAsync();
                                       });
        }

        private async Task HandleButtonSaveClick() {
            // Saves and then reloads under one Processing run, so the grid shows the stored state.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                         async () => {
                                                                             await ViewModel.SaveShiftModelItemsAsync();
                                                                             await ViewModel.LoadShiftModelItemsAsync();
                                                                         });
        }

        /// <summary>
        /// Turns view-model change notifications into a re-render of this component.
        /// </summary>
        private Task HandleViewModelDataChanged() {
            StateHasChanged();
            return Task.CompletedTask;
        }

        private void HandleIdSelectedPlanningUnitChanged(long id) {
            // Re-selecting the current unit is a no-op. With no pending changes it switches at
            // once. Otherwise confirming switches without saving, so the pending edits are
            // dropped.
            if (ViewModel.IdSelectedPlanningUnit == id) {
                return;
            }
            if (!ViewModel.CascadeData.HasChanges()) {
                ViewModel.IdSelectedPlanningUnit = id;
                return;
            }
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => {
                                                                        ViewModel.IdSelectedPlanningUnit = id;
                                                                    });
        }

        private void HandleIdSelectedShiftModelChanged(long id) {
            // Same rules as the planning-unit change, applied to the shift model.
            if (ViewModel.IdSelectedShiftModel == id) {
                return;
            }
            if (!ViewModel.CascadeData.HasChanges()) {
                ViewModel.IdSelectedShiftModel = id;
                return;
            }
            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => {
                                                                        ViewModel.IdSelectedShiftModel = id;
                                                                    });

        }

        /// <summary>
        /// Properties and Copy are disabled when there is no cell or the cell's interval is empty.
        /// Paste depends only on whether something has been copied, so it can be enabled over a
        /// null cell; the paste handler then skips it. Entries are added in the order Properties,
        /// Copy, Paste.
        /// </summary>
        private List<ContextMenuItemModel> CreateCellContextMenuItems(ShiftModelItem2 forShiftModelItem) {
            var items = new List<ContextMenuItemModel>();
            var resetItem = new ContextMenuItemModel {
                CommandType = (int)CellMenuItemType.EditShiftProperties,
                Disabled = (forShiftModelItem is null) || forShiftModelItem.IsEmptyInterval(),
                IconClass = "fas fa-wrench",
                Text = AppStrings.Commons_Properties
            };
            var copyItem = new ContextMenuItemModel {
                CommandType = (int)CellMenuItemType.CopyShift,
                Disabled = (forShiftModelItem is null) || forShiftModelItem.IsEmptyInterval(),
                IconClass = "fas fa-copy",
                Text = AppStrings.Commons_Copy
            };
            var pasteItem = new ContextMenuItemModel {
                CommandType = (int)CellMenuItemType.PasteShift,
                Disabled = (_copiedShiftModelItem is null),
                IconClass = "fas fa-paste",
                Text = AppStrings.Commons_Paste
            };
            items.Add(resetItem);
            items.Add(copyItem);
            items.Add(pasteItem);
            return items;
        }

        private void AddPlanningUnitPosition() {

            // The dialog returns a nullable position id, which is read with `.Value` only after a
            // save. The position is added and then the items are reloaded, all inside one
            // Processing run.
            PlanningPositionSelectionDialog?.Show(
                                 (res, idPlanningPosition) => {
                                     if (res != DialogClosedResult.Saved) {
                                         return;
                                     }

                                     AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing,
                                                                                              async () => {
                                                                                                  await ViewModel.AddPlanningPositionToModelAsync(idPlanningPosition.Value);
                                                                                                  await ViewModel.LoadShiftModelItemsAsync();
                                                                                              }
                                                                                          );
                                 }
                             );
        }

        private void DeletePlanningUnitPosition(PlanningUnitPosition2 planningUnitPosition) {
            // Finds the option whose `Value` equals the position's `IdPlanningPosition` and reads
            // its tag as `PlanningPosition2`. No match returns without asking. `SingleOrDefault`
            // throws if more than one option matches.
            PlanningPosition2 selected = ViewModel.PlanningPositions.Where(o => o.Value == planningUnitPosition.IdPlanningPosition)
                                                                        .Select(o => o.GetTag<PlanningPosition2>())
                                                                        .SingleOrDefault();
            if (selected is null) {
                return;
            }

            // The confirmation shows the position's name, but the delete call uses the
            // unit-position `Id`, not the planning-position id. The items are then reloaded.
            AppCommons.GlobalDialogsState.ShowConfirmDelete(new[] { selected.Name },
                                                           async res => {
                                                               if (res) {
                                                                   await ViewModel.DeletePlanningUnitPositionAsync(planningUnitPosition.Id);
                                                                   await ViewModel.LoadShiftModelItemsAsync();
                                                               }
                                                           });
        }

        /// <summary>
        /// Removes the event handler and the menu callback, so the view model holds no references
        /// back to this component's methods after disposal.
        /// </summary>
        public void Dispose() {
            ViewModel.DataChanged -= HandleViewModelDataChanged;
            ViewModel.CascadeData.CellContextMenuRequested = null;
        }

        /// <summary>
        /// Stored as ints in `ContextMenuItemModel.CommandType` and cast back in the click handler.
        /// </summary>
        private enum CellMenuItemType {
            EditShiftProperties = 1,
            CopyShift = 2,
            PasteShift = 3
        }
    }
}
