/*
 * Describes one action inside a recalculation formula: it stores an operand text, an int operator,
 * a priority, an action type, the ids of an input and an output voice, and flags for incremental
 * operand, backwards processing and disabled state. Clone produces a copy without navigation
 * properties, and Description serves as its text.
 */
using Gallerio.Zenrinia.DomainModel.Attendance;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
namespace Gallerio.Zenrinia.DomainModel.Recalculations;
public class RecalculationAction2 : BaseEntity
{
    public RecalculationAction2()
    {
        // Text fields start empty so a new action carries no null strings until a caller assigns
        // one.
        Operand = string.Empty;
        Description = string.Empty;
        Remarks = string.Empty;
    }

    public string Description { get; set; }
    public long IdRecalculationFormula { get; set; }
    public virtual RecalculationFormula2 RecalculationFormula { get; set; }
    public string Operand { get; set; }
    public bool IsIncrementalOperand { get; set; }
    public bool ProcessBackwards { get; set; }
    public int Operator { get; set; }
    public int Priority { get; set; }
    public RecalculationActionType2 ActionType { get; set; }
    public long IdInputVoice { get; set; }
    public virtual BaseVoice2 InputVoice { get; set; } //FK non visibile in dbcontext => serve per update IdInputVoice
    public long IdOutputVoice { get; set; }
    public virtual BaseVoice2 OutputVoice { get; set; } //FK non visibile in dbcontext => serve per update IdOutputVoice
    public string Remarks { get; set; }
    public bool Disabled { get; set; }

    /// <summary>
    /// Copy keeps Id and foreign keys but not the navigation properties.
    /// </summary>
    public RecalculationAction2 Clone()
    {
        // Every scalar property is copied by hand, so a property added to the class must also be
        // added here or the copy will start at its default.
        var recalculationAction = new RecalculationAction2
        {
            Id = this.Id,
            ActionType = this.ActionType,
            Description = this.Description,
            Disabled = this.Disabled,
            IdInputVoice = this.IdInputVoice,
            IdOutputVoice = this.IdOutputVoice,
            IdRecalculationFormula = this.IdRecalculationFormula,
            IsIncrementalOperand = this.IsIncrementalOperand,
            Operand = this.Operand,
            Operator = this.Operator,
            Priority = this.Priority,
            ProcessBackwards = this.ProcessBackwards,
            Remarks = this.Remarks
        };
        return recalculationAction;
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
