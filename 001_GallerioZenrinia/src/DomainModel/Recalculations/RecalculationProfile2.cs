/*
 * Groups assigned recalculations under a profile for a companies group; the assignment collection
 * starts as an empty HashSet, so it is not null on a new instance, and Description doubles as its
 * text.
 */
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using System.Collections.Generic;

namespace Gallerio.Zenrinia.DomainModel.Recalculations;

public class RecalculationProfile2 : BaseEntity
{
    public string Description { get; set; } = string.Empty;
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; }
    public virtual ICollection<AssignedRecalculation2> AssignedRecalculations { get; set; } = new HashSet<AssignedRecalculation2>();
    public string ExternalReference { get; set; }

    public override string ToString()
    {
        return Description;
    }

    public override string GetEntityDescription()
    {
        return Description;
    }
}
