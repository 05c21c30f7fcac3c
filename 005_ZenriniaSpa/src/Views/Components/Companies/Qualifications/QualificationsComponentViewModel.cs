/*
 * Binds the generic shared-state grid view model to qualification data views and Qualification2
 * entities, handing the qualifications shared state to the base class.
 */
using Zenrinia.Spa.DataViews.Companies;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State;
using Zenrinia.Spa.State.Companies;
using Zenrinia.Spa.ViewModels;

namespace Zenrinia.Spa.Views.Components.Companies.Qualifications;

public class QualificationsComponentViewModel : BaseSharedStateGridViewModel<QualificationDataView, Gallerio.Zenrinia.DomainModel.Companies.Qualification2>
{
    public QualificationsComponentViewModel(IAppCommonsService appCommonsService, QualificationsSharedStateService QualificationsState) :
        base(appCommonsService, QualificationsState)
    {
    }
}
