/*
 * Grid view model for reclassification schemas. It passes the app services and the schemas
 * shared-state service to the generic shared-state grid base. Every member the component calls on
 * it comes from that base.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Zenrinia.Spa.Services.Application;
using Zenrinia.Spa.State.Attendance;
using Zenrinia.Spa.ViewModels;
using Zenrinia.Spa.DataViews.Attendance;

namespace Zenrinia.Spa.Views.Components.Attendance.ReclassificationSchemas;

public class ReclassificationSchemasComponentViewModel : BaseSharedStateGridViewModel<ReclassificationSchemaDataView, ReclassificationSchema2>
{
    public ReclassificationSchemasComponentViewModel(IAppCommonsService appCommonsService,
                                                     ReclassificationSchemasSharedStateService reclassificationSchemasState)
        : base(appCommonsService, reclassificationSchemasState)
    {
    }
}
