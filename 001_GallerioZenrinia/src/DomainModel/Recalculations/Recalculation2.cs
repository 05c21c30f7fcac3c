/*
 * Holds a recalculation belonging to a companies group, with description texts and its collection
 * of formulas; Description doubles as its text and entity description.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.DomainModel.Companies;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
namespace Gallerio.Zenrinia.DomainModel.Recalculations;
public class Recalculation2 : BaseEntity
{
    //rapporti
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; }
    //fields
    public string Description { get; set; }
    public string Remarks { get; set; }
    public string ExternalReference { get; set; }
    public virtual ICollection<RecalculationFormula2> Formulas { get; set; }
    public Recalculation2()
    {
        Description = string.Empty;
        Remarks = string.Empty;
    }
    public Recalculation2 Clone()
    {
        // Shallow copy of Id, group id and the two texts; CompaniesGroup and Formulas are not set
        // on the copy, so they stay null.
        var result = new Recalculation2
        {
            Description = Description,
            Id = Id,
            IdCompaniesGroup = IdCompaniesGroup,
            Remarks = Remarks
        };
        return result;
    }
    public override string ToString()
    {
        return Description;
    }
    public override string GetEntityDescription()
    {
        return Description;
    }
}
