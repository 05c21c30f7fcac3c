/*
 * Drives a monthly expense-entry editor for one employee at a time: the component forwards period,
 * employee and tag-filter changes to an injected view model that holds the data, and re-renders
 * when that model raises DataChanged. Each navigation step first awaits
 * CheckHasChangesAndAskConfirmToLeavePageAsync, which opens the discard-confirmation dialog only
 * when the view model reports unsaved changes. Rows are edited through dialogs:
 * ExpenseEntryEditDialog works on a shallow copy that is written back only on Ok, while the
 * attachments, approval-state and locking-date dialogs report back through callbacks. An employees
 * context menu holds sort and show options plus tag filters from a TagsFilterMenuItemsManager,
 * whose events are wired in OnInitialized.
 */
using System ;
using System.Collections.Generic ;
using System.Linq ;
using System.Threading.Tasks ;
using Microsoft.AspNetCore.Components ;
using Gallerio.Zenrinia.DomainModel.Application ;
using Gallerio.Zenrinia.DomainModel.Companies ;
using Gallerio.Zenrinia.DomainModel.Jobs ;
using Zenrinia.Commons.Collections ;
using Zenrinia.Commons.Util ;
using Zenrinia.Spa.Model.Commons ;
using Zenrinia.Spa.Resources ;
using Zenrinia.Spa.Services ;
using Zenrinia.Spa.Services.Application ;
using Zenrinia.Spa.State ;
using Zenrinia.Spa.State.Companies ;
using Zenrinia.Spa.Util ;
using Zenrinia.Spa.Views.Bases.Controls ;
using Zenrinia.Spa.Views.Components.Application.Dialogs ;
using Zenrinia.Spa.Views.Components.Companies.EmployeesTags ;
using Zenrinia.Spa.Views.Components.Dialogs ;
using Zenrinia.Spa.Views.Components.Dialogs.SetLockingDate ;
using Zenrinia.Spa.Views.Components.Grid ;
using Zenrinia.Spa.Views.Components.Grid.Jobs ;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntryApprovalStateSelection ;
using Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntryEdit ;
using Telerik.Blazor.Components ;
using ExpenseEntry = Gallerio.Zenrinia.DomainModel.Jobs.ExpenseEntry2;

namespace Zenrinia.Spa.Views.Components.JobsAndExpenses.ExpenseEntries
{
    public partial class ExpenseEntriesEditorBaseComponent : ComponentBase
    {
        /// <summary>
        /// Icon name that marks the active option in each pair of employees-menu items; an empty
        /// icon marks the inactive one.
        /// </summary>
        private const                string                                  MenuCheckIcon = "check" ;
        /// <summary>
        /// Owns the tag-filter menu items and their selection; its events are subscribed in
        /// OnInitialized and it is filled with the employees' tags in OnInitializedAsync.
        /// </summary>
        private readonly             TagsFilterMenuItemsManager              _tagsFilterMenuItemsManager           = new() ;
        /// <summary>
        /// Current sort and show options of the employees menu, passed together to
        /// UpdateEmployeesListAsync after each menu click; both start false, matching the items
        /// checked in SetupEmployeesMenu.
        /// </summary>
        private                      bool                                    _sortEmployeesByQualification ;
        private                      bool                                    _showOnlyEmployeesWithExpensesInPeriod ;
        /// <summary>
        /// Command ids of the fixed employees-menu items, stored as int in
        /// ContextMenuItemModel.CommandType and cast back in ContextMenuOnClick; any other command
        /// is handed to the tag manager.
        /// </summary>
        private enum EmployeesMenuItemType
        {
            SortByName,
            SortByQualification,
            ShowAll,
            ShowWithExpenseEntriesInPeriod,
        }

        [Inject] private IAppCommonsService        AppCommons       { get ; set ; }
        /// <summary>
        /// Holds the editor's data (selected employee, period, entries, causals, filters) and does
        /// the loading and saving; this component forwards user actions to it.
        /// </summary>
        [Inject] private ExpenseEntriesEditorViewModel ViewModel        { get ; set ; }
        [Inject] private ICommonsJsInterop         CommonsJs        { get ; set ; }
        [Inject] private EmployeesSharedStateService EmployeesState    { get ; set ; }


        private IEnumerable<ContextMenuItemModel>        EmployeesMenuItems       { get ; set ; }
        private TelerikContextMenu<ContextMenuItemModel> ContextMenu              { get ; set ; }
        private ConfirmDiscardChangesDialog              ConfirmDiscardChangesDialog  { get ; set ; }
        private ExpenseEntryEditDialog                   ExpenseEntryEditDialog       { get ; set ; }
        private AttachmentsManagementDialog              AttachmentsManagementDialog  { get ; set ; }
        private ExpenseApprovalStateSelectionDialog      ExpenseApprovalStateSelectionDialog { get ; set ; }
        /// <summary>
        /// Kept so ContextMenuOnClick can move the check icon between the two items of each pair.
        /// </summary>
        private ContextMenuItemModel EmployeesMenuItem_SortByName { get ; set ; }
        private ContextMenuItemModel EmployeesMenuItem_SortByQualification { get ; set ; }
        private ContextMenuItemModel EmployeesMenuItem_ShowAll { get ; set ; }
        private ContextMenuItemModel EmployeesMenuItem_ShowWithExpenseEntriesInPeriod { get ; set ; }
        private SetLockingDateDialog                     SetLockingDateDialog         { get ; set ; }

        /// <summary>
        /// Set while a save runs so that a further SaveClick returns without starting another;
        /// being static, it is shared by every instance of the component.
        /// </summary>
        private static bool _saving ;


        protected override void OnInitialized()
        {
            base.OnInitialized() ;

            // Subscribed before Init, so a DataChanged raised by the view model during Init or
            // later re-renders this component.
            ViewModel.DataChanged += ViewModel_DataChanged ;
            ViewModel.Init() ;

            // Changing can cancel a tag selection after asking about unsaved changes; Changed
            // copies the accepted selection into the view model's filter.
            _tagsFilterMenuItemsManager.TagsSelectionChanged  += TagsFilterMenuItemsManager_TagsSelectionChanged ;
            _tagsFilterMenuItemsManager.TagsSelectionChanging += TagsFilterMenuItemsManager_TagsSelectionChanging ;
        }


        protected override async Task OnInitializedAsync()
        {
            // Errors in the load are handled inside RunWaitAndCatchAsync, so the employees menu
            // below is still built.
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                                                                         RequestedOperationType.LoadingData,
                                                                         async () =>
                                                                         {
                                                                             await ViewModel.InitAsync() ;

                                                                             var employees = await EmployeesState.GetEntitiesAsync() ;
                                                                             // Has to run before SetupEmployeesMenu, which asks
                                                                             // the manager for its tag menu items.
                                                                             _tagsFilterMenuItemsManager.PopulateTags(employees) ;
                                                                         }
                                                                        ) ;


            // set up employees menu
            SetupEmployeesMenu() ;

            StateHasChanged() ;
        }


        /// <summary>
        /// Lets a new tag selection through with no prompt when the selected employee matches it,
        /// since that employee stays in the list; otherwise unsaved changes must be confirmed as
        /// discarded, and a refusal sets Cancel so the selection is not applied.
        /// </summary>
        private async Task TagsFilterMenuItemsManager_TagsSelectionChanging(TagsSelectionChangingArgs args)
        {
            // consider employee selection high priority and exclude it from tags selection.
            var isSelectedEmployeeInSelectedTags = (await EmployeesState.GetEntitiesAsync())
                                                  .Where(o => o.HasAnyEmployeeTag(args.NewSelection))
                                                  .ToArray()
                                                  .Any(o => o.Id == ViewModel.Data.IdSelectedEmployee) ;

            if (isSelectedEmployeeInSelectedTags) return ;


            // prevent employee change if there are unsaved changes
            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                args.Cancel = true ;
            }
        }


        /// <summary>
        /// Replaces the filter rather than merging, so the view model's tag filter always equals
        /// the manager's current selection.
        /// </summary>
        private void TagsFilterMenuItemsManager_TagsSelectionChanged()
        {
            ViewModel.Data.EmployeeTagsFilter.Clear() ;
            ViewModel.Data.EmployeeTagsFilter.AddRange(_tagsFilterMenuItemsManager.TagsSelected) ;

            // recalculate employees item list based on selected tags
            StateHasChanged() ;
        }


        /// <summary>
        /// Handler for the view model's DataChanged; it only re-renders.
        /// </summary>
        private Task ViewModel_DataChanged()
        {
            StateHasChanged() ;

            return Task.CompletedTask ;
        }


        /// <summary>
        /// When the view model's selected-rows check returns false, the approval dialog is not
        /// opened.
        /// </summary>
        private void HandleRowsApprovalClick()
        {
            if (! ViewModel.CheckSelectedRowsAndShowAlert()) return ;

            ExpenseApprovalStateSelectionDialog?.Show() ;
        }


        /// <summary>
        /// Applies the chosen approval state to the selected entries only when the dialog was
        /// confirmed and a state was picked; a cancel or an empty choice leaves the entries
        /// untouched.
        /// </summary>
        private void ExpenseApprovalStateSelectionDialogClosed(DialogResult result)
        {
            if (result == DialogResult.Cancel) return ;

            if (! ExpenseApprovalStateSelectionDialog.SelectedApprovalState.HasValue) return ;

            ViewModel.SetSelectedEntriesApprovalState(ExpenseApprovalStateSelectionDialog.SelectedApprovalState.Value) ;

            StateHasChanged() ;
        }


        /// <summary>
        /// Keeps the view model's list of entry ids with attachments in step with the dialog: the
        /// entry stored as TagData in EditAttachmentsClick is added when it has at least one
        /// attachment, once only, and removed when it has none. A null TagData ends the method.
        /// </summary>
        private void AttachmentsManagementDialogClosed()
        {
            var tagDataCast = (ExpenseEntry)AttachmentsManagementDialog.TagData ;
            if (tagDataCast is null) return ;


            // update ExpenseEntriesWithAttachments
            if (AttachmentsManagementDialog.CurrentItemAttachments.Any())
            {
                // set expense entry has attachment
                if (!ViewModel.Data.IdExpenseEntriesWithAttachment.Contains(tagDataCast.Id)) ViewModel.Data.IdExpenseEntriesWithAttachment.Add(tagDataCast.Id) ;
            }
            else
            {
                // set expense entry has not attachment
                ViewModel.Data.IdExpenseEntriesWithAttachment.Remove(tagDataCast.Id) ;
            }
        }

        /// <summary>
        /// Attachments need a stored entry id, so a row with an id below 1, a new unsaved row, gets
        /// an information toast instead of the dialog.
        /// </summary>
        private void EditAttachmentsClick(ExpenseEntry entity)
        {
            if (entity.Id < 1L)
            {
                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_SaveNewRowBeforeAddingAttachments, ToastMessageType.Information) ;

                return ;
            }

            // Entries the view model does not allow to edit open the attachments dialog read-only.
            var readOnly = ! ViewModel.CanEditExpenseEntry(entity) ;
            // SingleOrDefault gives null when no causal has the entry's id, leaving an empty name
            // and no required attachment; two causals with the same id would throw.
            var expenseCausal = ViewModel.Data.ExpenseCausals.Where(o => o.Id == entity.IdExpenseCausal).SingleOrDefault() ;
            var expenseCausalName = expenseCausal?.Name ?? string.Empty ;

            var requiredAttachment = false ;
            // Whether an attachment is required is decided by the causal for this particular
            // entry.
            if (expenseCausal is not null)
                requiredAttachment = expenseCausal.IsAttachmentRequiredFor(entity) ;

            // The title joins causal name and short date in the current culture; for example a
            // causal named Taxi on an entry of the 3rd of March gives Taxi followed by that date's
            // short form.
            var entryDateString = entity.EntryDate.ToShortDateString() ;
            var title           = $"{expenseCausalName} {entryDateString}" ;
            // The entry id is formatted with the invariant culture so the attachment key does not
            // vary with the user's culture; the entry itself goes in as tag data, read back in
            // AttachmentsManagementDialogClosed.
            AttachmentsManagementDialog.ShowAsync(
                                                  AppCommons.AppContext.IdDomain,
                                                  AppCommons.AppContext.IdCompany,
                                                  AppCommons.AppContext.IdCompaniesGroup,
                                                  entity.Id.ToString( System.Globalization.CultureInfo.InvariantCulture ),
                                                  AttachmentTargetType.ExpenseEntry,
                                                  title:                    title,
                                                  isAttachmentRequired:     requiredAttachment,
                                                  tagData:                  entity,
                                                  readOnly:                 readOnly
                                                 ) ;
        }


        /// <summary>
        /// An id of 0 is ignored, which happens while the list initialises; any other change asks
        /// about unsaved changes first and then loads the chosen employee inside
        /// RunWaitAndCatchAsync.
        /// </summary>
        private async Task EmployeeValueChanged(long idEmployee)
        {
            if (idEmployee == 0) return ; // can be null in case of init

            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                return ;
            }
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                                                                         RequestedOperationType.LoadingData,
                                                                         async () =>
                                                                         {
                                                                             await ViewModel.SetIdSelectedEmployeeAsync( idEmployee ) ;
                                                                         }
                                                                        ) ;
            StateHasChanged() ;
        }


        /// <summary>
        /// Unlike MonthValueChanged there is no same-value check, so picking the current year still
        /// asks about unsaved changes and reloads.
        /// </summary>
        private async Task YearValueChanged(int year)
        {
            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                return ;
            }
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                                                                         RequestedOperationType.LoadingData,
                                                                         async () =>
                                                                         {
                                                                             await ViewModel.SetYearSelected( year ) ;
                                                                         }
                                                                        ) ;
            StateHasChanged() ;
        }


        private async Task MonthValueChanged(int month)
        {
            // Picking the month already shown returns at once, with no confirmation prompt and no
            // reload.
            if (ViewModel.Data.SelectedMonth == month) return ;

            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                return ;
            }
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                                                                         RequestedOperationType.LoadingData,
                                                                         async () =>
                                                                         {
                                                                             await ViewModel.SetMonthSelected( month ) ;
                                                                         }
                                                                        ) ;
            StateHasChanged() ;
        }
        
        
        /// <summary>
        /// Same pattern as the drop-downs: confirm discarding changes, move the period inside
        /// RunWaitAndCatchAsync, then re-render.
        /// </summary>
        private async Task PreviousMonthClick()
        {
            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                return ;
            }

            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync( RequestedOperationType.LoadingData, async () => await ViewModel.MoveToPreviousMonthAsync() ) ;

            StateHasChanged() ;
        }


        private async Task NextMonthClick()
        {
            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                return ;
            }


            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync( RequestedOperationType.LoadingData, async () => await ViewModel.MoveToNextMonthAsync() ) ;

            StateHasChanged() ;
        }


        /// <summary>
        /// The confirmation happens here, so the view model's move to the previous employee runs
        /// without asking again.
        /// </summary>
        private async Task PreviousEmployeeClick()
        {
            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                return ;
            }

            // switch to previous employee without confirmation to leave page
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync( RequestedOperationType.LoadingData, async () => await ViewModel.MoveToPreviousEmployeeAsync() ) ;

            StateHasChanged() ;
        }


        /// <summary>
        /// The menu opens at the position of the options button, read through JS interop from the
        /// element with that id.
        /// </summary>
        private Task ShowEmployeeListContextMenuClick(Microsoft.AspNetCore.Components.Web.MouseEventArgs args)
        {
            var buttonPosition = CommonsJs.GetBoundingClientRect( "expense-entries-editor-page__employee-list-options-button" ) ;

            return ContextMenu.ShowAsync( buttonPosition.X, buttonPosition.Y ) ;
        }


        /// <summary>
        /// A sort or show click checks its item and unchecks its partner, then the employees list
        /// is rebuilt and entries reloaded. Any other command is offered to the tag manager; if it
        /// does not handle the item, nothing further is updated.
        /// </summary>
        private async void ContextMenuOnClick(ContextMenuItemModel item)
        {
            switch ((EmployeesMenuItemType)item.CommandType)
            {
                case EmployeesMenuItemType.ShowAll :
                    EmployeesMenuItem_ShowAll.Icon             = MenuCheckIcon ;
                    EmployeesMenuItem_ShowWithExpenseEntriesInPeriod.Icon = string.Empty ;
                    _showOnlyEmployeesWithExpensesInPeriod     = false ;

                    break ;

                case EmployeesMenuItemType.ShowWithExpenseEntriesInPeriod :
                    EmployeesMenuItem_ShowAll.Icon             = string.Empty ;
                    EmployeesMenuItem_ShowWithExpenseEntriesInPeriod.Icon = MenuCheckIcon ;
                    _showOnlyEmployeesWithExpensesInPeriod     = true ;

                    break ;

                case EmployeesMenuItemType.SortByName :
                    EmployeesMenuItem_SortByName.Icon           = MenuCheckIcon ;
                    EmployeesMenuItem_SortByQualification.Icon  = string.Empty ;
                    _sortEmployeesByQualification               = false ;

                    break ;

                case EmployeesMenuItemType.SortByQualification :
                    EmployeesMenuItem_SortByName.Icon           = string.Empty ;
                    EmployeesMenuItem_SortByQualification.Icon  = MenuCheckIcon ;
                    _sortEmployeesByQualification               = true ;

                    break ;

                default :
                    // try managing tags click
                    if (! await _tagsFilterMenuItemsManager.TryProcessMenuItemClickAsync(item)) return ;

                    break ;
            }


            // Both options are passed each time, so a sort click keeps the current show option and
            // the other way round.
            await ViewModel.UpdateEmployeesListAsync(_showOnlyEmployeesWithExpensesInPeriod, _sortEmployeesByQualification) ;

            await ViewModel.LoadExpenseEntriesAsync() ; // reload if the selected employee is no longer in the list
        }


        /// <summary>
        /// Mirror of PreviousEmployeeClick for the next employee.
        /// </summary>
        private async Task NextEmployeeClick()
        {
            if (! await CheckHasChangesAndAskConfirmToLeavePageAsync()) // asynchronously confirm leave page if there are unsaved changes
            {
                return ;
            }

            // switch to next employee without confirmation to leave page
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                                                                         RequestedOperationType.LoadingData,
                                                                         async () =>
                                                                         {
                                                                             await ViewModel.MoveToNextEmployeeAsync() ;
                                                                         }
                                                                        ) ;
            StateHasChanged() ;
        }


        /// <summary>
        /// A null new entry from the view model means nothing can be added, and no dialog opens.
        /// </summary>
        private void AddRowClick()
        {
            var newExpenseEntry = ViewModel.GetNewExpenseEntry() ;
            if (newExpenseEntry is null) return ;

            ShowEntryEditDialog(newExpenseEntry) ;
        }


        /// <summary>
        /// Only entries the view model allows to edit open the dialog; others get a toast about
        /// approved or rejected rows.
        /// </summary>
        private void EditRowClick(GridCommandEventArgs e)
        {
            var selectedExpenseEntry = e.Item as ExpenseEntry ;

            if (! ViewModel.CanEditExpenseEntry(selectedExpenseEntry))
            {
                AppCommons.ApplicationStateFacade.ShowToast(AppStrings.Alert_CanNotEditAlreadyApprovedOrRejectedRows, ToastMessageType.Information) ;
                return ;
            }


            // clone before editing
            var copyToEdit    = new ExpenseEntry() ; // create empty instance copy
            // The dialog edits a shallow copy, so cancelling leaves the grid row as it was; on Ok
            // ShowEntryEditDialog copies the result back into the stored entry.
            UtilReflection.ShallowCopy( e.Item, copyToEdit, false ) ; // copy property values

            // Single throws unless exactly one loaded entry has this id; that stored instance is
            // the one updated in place.
            var entityToUpdate = ViewModel.Data.ExpenseEntries.Where( o => o.Id == copyToEdit.Id ).Single();

            ShowEntryEditDialog( copyToEdit, entityToUpdate);
        }


        /// <summary>
        /// Which row is selected and what deleting it involves are decided by the view model.
        /// </summary>
        private void DeleteRowClick() { ViewModel.DeleteSelectedRow() ; }


        private async Task SaveClick()
        {
            // A click during a save returns without doing anything; the flag is cleared once
            // RunWaitAndCatchAsync returns.
            if (_saving) return ;

            _saving = true ;
            await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(
                                                                         RequestedOperationType.Processing,
                                                                         () =>
                                                                         {
                                                                             return ViewModel.SaveAsync() ;
                                                                         }
                                                                        ) ;
            _saving = false ;
        }


        private async Task EditExpensesLockingDateClick()
        {
            // The task completes when the dialog callback has applied a confirmed new locking
            // date, so the re-render below shows the updated date.
            var tcs = new TaskCompletionSource() ;
            SetLockingDateDialog.Show(
                                      ViewModel.Data.ExpensesLockingDate,
                                      !AppCommons.AppContext.IsEmployeeUser,
                                      async (res, newLockingDate) =>
                                      {
                                          // Only an Ok close with a date updates the employee's
                                          // expenses locking date.
                                          if ((res != DialogResult.Ok) || ! newLockingDate.HasValue) return ;

                                          await ViewModel.UpdateEmployeeExpensesLockingDateAsync( (DateTime)newLockingDate ) ;

                                          tcs.SetResult() ;
                                      }
                                     ) ;

            await tcs.Task ;
            StateHasChanged() ;
        }


        /// <summary>
        /// With entityToUpdate the dialog's result is copied onto that stored entry; without it the
        /// result is appended to the view model's entries. The view model's min and max dates bound
        /// the entry date, and causals go in keyed by id, so duplicate causal ids would make
        /// ToDictionary throw.
        /// </summary>
        private void ShowEntryEditDialog(ExpenseEntry copyToEdit, ExpenseEntry? entityToUpdate = null)
        {
            ExpenseEntryEditDialog.Show(
                                        
                                        copyToEdit, 
                                        ViewModel.GetSelectedEmployee(), 
                                        ViewModel.Data.Customers,
                                        ViewModel.Data.ExpenseCausals.ToDictionary(o => o.Id), 
                                        ViewModel.GetMinDate(),
                                        ViewModel.GetMaxDate(),
                                        
                                        (res, entity) =>
                                        {
                                            // A close other than Ok changes nothing.
                                            if (res != DialogResult.Ok) return ;

                                            if (entityToUpdate is not null)
                                            {
                                                UtilReflection.ShallowCopy( entity, entityToUpdate, false ) ;
                                            }
                                            else
                                            {
                                                // add new (dialog return always new created expense entry without id)
                                                ViewModel.Data.ExpenseEntries.Add(entity) ; 
                                            }
                                            
                                            StateHasChanged() ;
                                        }
                                       ) ;
        }


        /// <summary>
        /// Returns true at once when nothing is unsaved; otherwise it waits for the
        /// discard-confirmation dialog's answer, true meaning go on and discard.
        /// </summary>
        private async Task<bool> CheckHasChangesAndAskConfirmToLeavePageAsync()
        {
            if (! ViewModel.HasChanges()) return true ;

            // RunContinuationsAsynchronously keeps the awaiting caller from running inline inside
            // the dialog's callback when SetResult is called.
            var tcs = new TaskCompletionSource<bool>( TaskCreationOptions.RunContinuationsAsynchronously ) ;
            ConfirmDiscardChangesDialog.Show( res => { tcs.SetResult( res ) ; } ) ;

            return await tcs.Task ; // return result
        }


        /// <summary>
        /// Builds the menu as sort pair, separator, show pair, then the tag items; the initial
        /// check icons, sort by name and show all, match the false defaults of the two option
        /// fields.
        /// </summary>
        private void SetupEmployeesMenu()
        {
            EmployeesMenuItem_ShowAll                  = new ContextMenuItemModel() { CommandType = (int)EmployeesMenuItemType.ShowAll,                             Icon = MenuCheckIcon, Text = AppStrings.EmployeesMenu_ShowAll } ;
            EmployeesMenuItem_ShowWithExpenseEntriesInPeriod = new ContextMenuItemModel() { CommandType = (int)EmployeesMenuItemType.ShowWithExpenseEntriesInPeriod, Icon = string.Empty, Text = AppStrings.EmployeesMenu_ShowWithExpenseEntriesInPeriod } ;
            EmployeesMenuItem_SortByName               = new ContextMenuItemModel() { CommandType = (int)EmployeesMenuItemType.SortByName,                          Icon = MenuCheckIcon, Text = AppStrings.EmployeesMenu_SortByName } ;
            EmployeesMenuItem_SortByQualification      = new ContextMenuItemModel() { CommandType = (int)EmployeesMenuItemType.SortByQualification,                 Icon = string.Empty, Text = AppStrings.EmployeesMenu_SortByQualification } ;
            var itemsList = new List<ContextMenuItemModel>()
            {
                EmployeesMenuItem_SortByName,
                EmployeesMenuItem_SortByQualification,
                ContextMenuItemModel.CreateSeparator(),
                EmployeesMenuItem_ShowAll,
                EmployeesMenuItem_ShowWithExpenseEntriesInPeriod
            } ;

            itemsList.AddRange( _tagsFilterMenuItemsManager.GetMenuItems( true ) ) ;
            EmployeesMenuItems = itemsList ;
        }


        /// <summary>
        /// Detaches the view-model DataChanged handler and the tags-changed handler added in
        /// OnInitialized; a null ViewModel returns early.
        /// </summary>
        public void Dispose()
        {
            if (ViewModel == null) return ;

            ViewModel.DataChanged                             -= ViewModel_DataChanged ;
            _tagsFilterMenuItemsManager.TagsSelectionChanged -= TagsFilterMenuItemsManager_TagsSelectionChanged ;
        }


        /// <summary>
        /// Casts a grid template context to an expense entry, giving null for any other object.
        /// </summary>
        internal static ExpenseEntry AsExpenseEntry(object context) { return context as ExpenseEntry ; }
    }
}
