/*
 * Grid view model for payment batches that relies entirely on the base grid behavior over the
 * payment batch shared state.
 */
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Resources;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Extensions;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Commons.Util;

namespace Zenrinia.Spa.ViewModels.HR;

public class PaymentBatchesComponentViewModel : BaseSharedStateGridViewModel<PaymentBatchDataView, PaymentBatch>
{    
    /// <summary>
    /// Passes the app services and the shared state to the base class and adds nothing of its own.
    /// </summary>
    public PaymentBatchesComponentViewModel(
        IAppCommonsService appCommonsService,
        PaymentBatchesSharedStateService paymentBatchesState) : base(appCommonsService, paymentBatchesState)
    {
       
    }
}
