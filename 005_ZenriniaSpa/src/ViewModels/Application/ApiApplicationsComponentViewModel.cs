/*
 * Binds a grid of ApiApplicationDataView rows to ApiApplication2 entities, taking all of its
 * behaviour from BaseSharedStateGridViewModel through the commons service and the shared state
 * service passed as usersState.
 */
using Gallerio.Zenrinia.DomainModel.Application;
using Zenrinia.Spa.DataViews.Application;
using Zenrinia.Spa.Resources;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Application;

namespace Zenrinia.Spa.ViewModels.Application {

	public class ApiApplicationsComponentViewModel : BaseSharedStateGridViewModel<ApiApplicationDataView, ApiApplication2> {

		public ApiApplicationsComponentViewModel(IAppCommonsService appCommonsService, ApiApplicationsSharedStateService usersState) : base(appCommonsService, usersState) {
		}
	}
}
