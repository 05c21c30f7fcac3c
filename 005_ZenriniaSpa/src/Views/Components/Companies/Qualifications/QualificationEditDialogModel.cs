/*
 * Wraps the qualification being edited; an Id of zero marks an unsaved entity, which selects the
 * dialog's title.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Zenrinia.Spa.Util;

namespace Zenrinia.Spa.Views.Components.Companies.Qualifications;

public class QualificationEditDialogModel
{
    public QualificationEditDialogModel(Gallerio.Zenrinia.DomainModel.Companies.Qualification2 qualification) { Qualification = qualification; }

    public Gallerio.Zenrinia.DomainModel.Companies.Qualification2 Qualification { get; }
    public bool IsNewEntity => Qualification.Id == 0;
}
