/*
 * Binds the shared-state grid view-model base to sanitary attribute data views and entities,
 * passing the sanitary attributes shared state to it.
 */
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;
using Gallerio.Zenrinia.DomainModel.HR;

namespace Zenrinia.Spa.Views.Components.HR.SanitaryAttributes
{
    public class SanitaryAttributesComponentViewModel
    : BaseSharedStateGridViewModel<SanitaryAttributeDataView,
        SanitaryAttribute2>
    {
        /// <summary>
        /// Adds no members of its own beyond forwarding the injected services to the base.
        /// </summary>
        public SanitaryAttributesComponentViewModel(
            IAppCommonsService appCommonsService,
            SanitaryAttributesSharedStateService sanitaryAttributesState)
            : base(appCommonsService, sanitaryAttributesState)
        {
        }


    }
}
