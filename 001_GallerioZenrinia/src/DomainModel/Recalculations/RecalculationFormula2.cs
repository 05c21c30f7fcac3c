/*
 * Holds one formula of a recalculation, with priority, texts, a disabled flag and its conditions
 * and actions as child collections; Description is its text form.
 */
using System.Collections.Generic;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
namespace Gallerio.Zenrinia.DomainModel.Recalculations;
public class RecalculationFormula2 : BaseEntity
{
    public RecalculationFormula2()
    {
        Description = string.Empty;
        Remarks = string.Empty;
    }
    //rapporti
    public long IdRecalculation { get; set; }
    public virtual Recalculation2 Recalculation { get; set; }
    //fields
    public string Description { get; set; }
    public int Priority { get; set; }
    public string Remarks { get; set; }
    public virtual ICollection<RecalculationCondition2> Conditions { get; set; }
    public virtual ICollection<RecalculationAction2> Actions { get; set; }
    public bool Disabled { get; set; }


    public RecalculationFormula2 Clone()
    {
        // Only the five values listed are copied; Conditions, Actions and Recalculation are left
        // null on the copy, so children must be cloned separately when needed.
        var recalculationFormula = new RecalculationFormula2
        {
            Description = this.Description,
            Id = this.Id,
            IdRecalculation = this.IdRecalculation,
            Priority = this.Priority,
            Remarks = this.Remarks
        };
        return recalculationFormula;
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
