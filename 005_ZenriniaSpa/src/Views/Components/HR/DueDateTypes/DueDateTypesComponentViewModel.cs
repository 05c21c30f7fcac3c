/*
 * Binds the generic shared-state grid view model to due date type data views and entities. It
 * passes the app commons and the due date types shared state to the base class and adds no
 * behavior of its own.
 */
using System.Linq.Expressions;
using Gallerio.Zenrinia.DomainModel.HR;
using Zenrinia.Commons.Collections;
using Zenrinia.DomainModel;
using Zenrinia.Spa.DataViews.HR;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.HR;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.Views.Bases.Validation;

namespace Zenrinia.Spa.Views.Components.HR.DueDateTypes;

public class DueDateTypesComponentViewModel: BaseSharedStateGridViewModel<DueDateTypeDataView, DueDateType>
{
    public DueDateTypesComponentViewModel(IAppCommonsService appCommonsService, DueDateTypesSharedStateService dueDateTypesState) : base(appCommonsService, dueDateTypesState)
    {
    }
}
