namespace Gallerio.Zenrinia.DomainModel.Recalculations;

/// <summary>
/// The kind of value a recalculation formula must return: a true/false condition or a number.
/// </summary>
public enum RecalculationFormulaResultType
{
    BooleanResult,

    NumericResult
}
