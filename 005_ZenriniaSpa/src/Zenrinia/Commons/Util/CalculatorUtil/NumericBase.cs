namespace Zenrinia.Commons.Util.CalculatorUtil;

/// <summary>
/// How the calculator reads and shows numbers: as plain decimals, or as hours and minutes where the
/// digits after the separator are minutes (1.30 is one hour and thirty minutes).
/// </summary>
public enum NumericBase
{
    DecimalNumeric10,

    DecimalNumeric60
}
