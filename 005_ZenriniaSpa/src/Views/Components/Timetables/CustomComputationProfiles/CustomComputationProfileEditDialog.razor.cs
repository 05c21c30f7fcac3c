using Blazored.Toast.Services;
using Microsoft.AspNetCore.Components;
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Timetables;
using Gallerio.Zenrinia.Util;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zenrinia.Commons.Util;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Rpc.Timetables.CustomComputationProfiles;
using Zenrinia.Spa.Services;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Timetables;
using Zenrinia.Spa.Views.Bases.Validation;
using Zenrinia.Spa.Views.Components.Dialogs;
using Zenrinia.Spa.Util;
using Zenrinia.Spa.Util.Model;

namespace Zenrinia.Spa.Views.Components.Timetables.CustomComputationProfiles
{
    public partial class CustomComputationProfileEditDialog : ComponentBase
    {
        /// <summary>
        /// Items copied from another profile get negative temporary IDs from -1000 down, so they
        /// cannot clash with each other, with saved IDs or with the items grid's own new IDs.
        /// </summary>
        private readonly TemporaryIdProvider _temporaryIdProvider = new TemporaryIdProvider(-1000);
        private System.Action<DialogClosedResult, CustomComputationProfile> _closedCallback;
        private IEnumerable<CustomComputationProfileItem> _originalCustomComputationProfileItems = Enumerable.Empty<CustomComputationProfileItem>();
        /// <summary>
        /// Reset by ShowAsync so the name box gets focus once per opening, not on every render.
        /// </summary>
        private bool _defaultFocusSet;

        [Inject] 
        private IAppCommonsService AppCommons { get; set; }
        
        [Inject] 
        private IdProviderService IdProvider { get; set; }

        #region Injected
        
        [Inject]
        private ICommonsJsInterop CommonsJs { get; set; }
        
        [Inject]
        private CustomComputationProfilesSharedStateService CustomComputationProfilesState { get; set; }

        [Inject]
        private ICustomComputationProfileRpc CustomComputationProfileRpc { get; set; }
        
        #endregion

        #region State

        private bool IsVisible { get; set; }
        private CustomComputationProfileEditDialogModel Model { get; set; } = new ();

        #endregion

        #region Ui controls references

        private AsFluentValidator Validator { get; set; }

        #endregion

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // Focus is set only once per opening so later re-renders do not pull focus back to the
            // name box.
            if (!_defaultFocusSet)
            {
                _defaultFocusSet = true;
                CommonsJs.FocusInputFromBlazor("#" + IdProvider.GetId("name"), true);
            }
        }

        /// <summary>
        /// async void because it is bound straight to the OK button; exceptions thrown outside
        /// RunWaitAndCatchAsync are not observed by any caller.
        /// </summary>
        private async void ConfirmDialog()
        {
            if (!await Validator.ValidateAsync())
            {
                return;
            }

            // A non-null result means the save did not complete, so the dialog stays open with the
            // user's input.
            var selectResult = await AppCommons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.Processing, async () =>
            {
                // Priorities are renumbered inside the wrapped call so the save always sends a
                // gapless 1..n sequence.
                CorrectOrdering();
                await CustomComputationProfilesState.SaveEntityAsync(Model.CustomComputationProfile, Model.CustomComputationProfileItems);
            });
            
            // If the user did not accept, api calls were canceled or there was an error online
            if (selectResult != null)
            {
                return;
            }
            
            CloseAndNotify(DialogClosedResult.Saved);
        }

        private void CancelDialog()
        {
            var detector = UtilModel.DetectCollectionUpdateOperations(_originalCustomComputationProfileItems, Model.CustomComputationProfileItems);

            // Closes without asking only when neither the item list nor any form field was
            // changed.
            if (!detector.HasChanges && !Validator.Context.IsModified())
            {
                CloseAndNotify(DialogClosedResult.Cancel);
                return;
            }

            AppCommons.GlobalDialogsState.ShowConfirmUnsavedChanges(() => CloseAndNotify(DialogClosedResult.Cancel));
        }

        /// <summary>
        /// Renumbers items by their current priority order, e.g. priorities 2, 2, 5 become 1, 2, 3.
        /// Items with equal priority keep their relative order because OrderBy is stable.
        /// </summary>
        private void CorrectOrdering()
        {
            // Corrects entity's duplicated priorities when updating any
            var items = Model.CustomComputationProfileItems.OrderBy(o => o.Priority).ToArray();
            var priority = 1;
            
            foreach (var i in items)
            {
                i.Priority = priority;
                priority++;
            }
        }

        /// <summary>
        /// Hides first and then calls back, so the caller receives the edited profile after the
        /// dialog is gone.
        /// </summary>
        private void CloseAndNotify(DialogClosedResult result)
        {
            Hide();
            _closedCallback?.Invoke(result, Model.CustomComputationProfile);
        }
        
        private void Hide()
        {
            IsVisible = false;
            StateHasChanged();
        }
        
        // Retrives the custom computation profile items of the custom computation profile
        // If the customComputationProfile is new entity and idCopyFromCustomComputationProfile is not null, copies all their custom computation profile items
        private async Task LoadModelDataAsync(CustomComputationProfile customComputationProfile, long? idCopyFromCustomComputationProfile)
        {
            // New custom computation profile
            IEnumerable<CustomComputationProfileItem> profileItems = Enumerable.Empty<CustomComputationProfileItem>();
            // Id above zero means an existing profile, whose own items are edited; the copy source
            // is ignored then.
            if (customComputationProfile.Id > 0)
            {
                // Load custom computation profile items from server
                profileItems = await CustomComputationProfileRpc.GetCustomComputationProfileItemsAsync(customComputationProfile.Id);
            }
            // New custom computation profile to copy
            else if (idCopyFromCustomComputationProfile.HasValue)
            {
                // Load custom computation profile items to copy from server
                profileItems = await CustomComputationProfileRpc.GetCustomComputationProfileItemsAsync(idCopyFromCustomComputationProfile.Value);
                
                // Reset ids to create new custom computation profile items records when saving
                foreach (var item in profileItems)
                {
                    // Distinct temporary ids make the save create new item records instead of
                    // overwriting the source profile's items, and let the items grid tell them apart.
                    item.Id = _temporaryIdProvider.GetNextId();
                    item.IdCustomComputationProfile = 0;
                }
            }
            
            // Saves a copy of items for comparison after editing
            _originalCustomComputationProfileItems = profileItems.ShallowCopyCollection();

            // load the dialog model
            Model = new CustomComputationProfileEditDialogModel(customComputationProfile, profileItems);
        }

        /// <summary>
        /// Shows the form with the given model. Callback is called when the user wants to continue.
        /// The given model is updated with the input values, but you should only reload your list if the callback
        /// says so (user wants to continue and input is valid)
        /// </summary>
        /// <param name="idCopyFromCustomComputationProfile">When the entity is new, the ID to copy data from</param>
        public async Task ShowAsync(CustomComputationProfile customComputationProfile, long? idCopyFromCustomComputationProfile, System.Action<DialogClosedResult, CustomComputationProfile> closedCallback = null)
        {
            // State
            _defaultFocusSet = false;
            // Reset so the "name" element id is regenerated for this opening before the focus call
            // looks it up.
            IdProvider.Reset();
            
            await LoadModelDataAsync(customComputationProfile, idCopyFromCustomComputationProfile);

            _closedCallback = closedCallback;
            IsVisible = true;
            StateHasChanged();
        }
    }
}
