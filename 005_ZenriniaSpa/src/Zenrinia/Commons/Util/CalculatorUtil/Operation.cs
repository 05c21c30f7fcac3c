namespace Zenrinia.Commons.Util.CalculatorUtil;

/// <summary>
/// The arithmetic operations of the calculator.
/// </summary>
public enum Operation
{
    Addition,

    Subtraction,

    Multiplication,

    Division
}
