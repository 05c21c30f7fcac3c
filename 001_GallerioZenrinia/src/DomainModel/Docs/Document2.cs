/*
 * Entity for a company's document, with an optional category, a Year and Month period, a state and
 * the collection of its DocumentAssigned2 assignments.
 */
using Gallerio.Zenrinia.Data;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Gallerio.Zenrinia.DomainModel.Docs;

public class Document2 : BaseEntity
{
    public long IdCompany { get; set; }
    public virtual Company2 Company { get; set; } = null!;
        
    public long? IdDocumentCategory { get; set; }
    public virtual DocumentCategory2? Category { get; set; }

    public virtual ICollection<DocumentAssigned2> Assignations { get; set; } = null!;

    public int Year { get; set; }
    public int Month { get; set; }

    public DocumentState2 State { get; set; }
}
