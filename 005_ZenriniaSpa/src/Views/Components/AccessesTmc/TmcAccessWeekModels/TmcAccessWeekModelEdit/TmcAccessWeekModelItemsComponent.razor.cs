/*
 * View model for the items grid of one week model. Init stores the week model id, then starts the
 * base loading. The load hook fetches that week model from the shared state inside the facade's
 * loading wrapper and hands its Items to the base as the grid entities. The id must be set through
 * Init for the hook to load anything.
 */
using Gallerio.Zenrinia.DomainModel.AccessesTmc;
using Zenrinia.Spa.DataViews.AccessesTmc;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.AccessesTmc;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.AccessesTmc.TmcAccessWeekModels.TmcAccessWeekModelEdit;

public class TmcAccessWeekModelItemsComponentViewModel : BaseGridViewModel<TmcAccessWeekModelItemDataView, TmcAccessWeekModelItem>
{
    private long _idTmcAccessWeekModel;
    private readonly TmcAccessWeekModelsSharedStateService _tmcAccessWeekModelsState;
    private readonly IAppCommonsService _commons;

    #region Construction

    public TmcAccessWeekModelItemsComponentViewModel(IAppCommonsService commons, TmcAccessWeekModelsSharedStateService tmcAccessWeekModelsState)
        : base(commons)
    {
        _commons = commons;
        _tmcAccessWeekModelsState = tmcAccessWeekModelsState;
    }

    #endregion

    #region BaseGridViewModel methods

    protected override async Task OnLoadDataAsync(OnLoadDataEventArgs<TmcAccessWeekModelItem> args)
    {
        // An id of 0 means no week model is selected, so the hook returns without setting any
        // entities.
        if (_idTmcAccessWeekModel == 0)
        {
            return;
        }

        await _commons.ApplicationStateFacade.RunWaitAndCatchAsync(RequestedOperationType.LoadingData, async () =>
        {
            TmcAccessWeekModel? tmcAccesses = await _tmcAccessWeekModelsState.GetEntityAsync(_idTmcAccessWeekModel);
            if (tmcAccesses != null)
            {
                // If no week model is found, args.Entities is left as it was. Items is assumed
                // non-null when one is found.
                args.Entities = tmcAccesses.Items!;
            }
        });
    }

    #endregion

    public void Init(long idTmcAccessWeekModel)
    {
        _idTmcAccessWeekModel = idTmcAccessWeekModel;
        // The id is stored first, so the load started by base.Init reads the new value.
        base.Init(); // Realizar la carga de datos del grid
    }
}
