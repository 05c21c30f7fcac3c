/*
 * Records one assignment of a document to an optional employee, with the time it was created and
 * an optional viewed time.
 */
using Gallerio.Zenrinia.Model;
using System;
using System.ComponentModel.DataAnnotations;

namespace Gallerio.Zenrinia.DomainModel.Docs;

using Companies;
using System.ComponentModel.DataAnnotations.Schema;

public class DocumentAssigned2 : BaseEntity
{
    public DocumentAssigned2()
    {
        // Created is stamped with local time from DateTime.Now, not UTC, when the object is
        // constructed.
        Created = DateTime.Now;
    }

    public long IdDocument { get; set; }
    public virtual Document2 Document { get; set; } = null!;

    public long? IdEmployee { get; set; }
    public virtual Employee2? Employee { get; set; }

    public DateTime Created { get; set; }

    public DateTime? Viewed { get; set; }

    public override string ToString()
    {
        return $"Id: {Id} - IdDocument {IdDocument}";
    }
}
