/*
 * Holds one condition of a recalculation formula: the condition text, a binding type, a priority
 * and remarks, tied to its formula by id. Clone gives a copy without the navigation property.
 */
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
namespace Gallerio.Zenrinia.DomainModel.Recalculations;
public class RecalculationCondition2 : BaseEntity
{
    public RecalculationCondition2()
    {
        // All three texts start empty rather than null.
        Condition = string.Empty;
        Description = string.Empty;
        Remarks = string.Empty;
    }
    //rapporti
    public string Description { get; set; }
    public long IdRecalculationFormula { get; set; }
    public virtual RecalculationFormula2 RecalculationFormula { get; set; }
    //fields
    public string Condition { get; set; }
    public RecalculationConditionBindingType2 Binding { get; set; }
    public int Priority { get; set; }
    public string Remarks { get; set; }

    public RecalculationCondition2 Clone()
    {
        // The copy keeps Id and the formula id, so it refers to the same stored condition and
        // formula, but RecalculationFormula stays null.
        RecalculationCondition2 recalculationCondition = new RecalculationCondition2
        {
            Id = this.Id,
            Binding = this.Binding,
            Condition = this.Condition,
            Description = this.Description,
            IdRecalculationFormula = this.IdRecalculationFormula,
            Priority = this.Priority,
            Remarks = this.Remarks
        };
        return recalculationCondition;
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
