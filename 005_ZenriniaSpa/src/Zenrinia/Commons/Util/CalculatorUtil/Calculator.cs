using System.Globalization;

namespace Zenrinia.Commons.Util.CalculatorUtil;

/// <summary>
/// A simple calculator with the four operations, working either on decimals or on hours and
/// minutes (<see cref="NumericBase"/>). Values are kept as decimal hours, so changing the base only
/// changes how numbers are typed and shown.
/// </summary>
public class Calculator
{
    private readonly List<string> _operationsTexts = new();
    private string _entry = string.Empty;
    private decimal _value;
    private decimal? _accumulator;
    private Operation? _pendingOperation;

    public Calculator(NumericBase numericBase)
    {
        Base = numericBase;
    }

    public NumericBase Base { get; set; }

    /// <summary>
    /// The operands and operations entered so far, e.g. "1.30 + 2.15 +".
    /// </summary>
    public string OperationsDescription => string.Join(" ", _operationsTexts);

    /// <summary>
    /// The number being typed, or else the current value.
    /// </summary>
    public string ValueDescription => _entry.Length > 0 ? _entry : FormatValue(_value);

    private static string DecimalSeparator => NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;

    public void InputDigit(string digit)
    {
        // In the hours-and-minutes base the minutes take at most two digits.
        var separatorIndex = _entry.IndexOf(DecimalSeparator, StringComparison.Ordinal);
        if (Base == NumericBase.DecimalNumeric60 && separatorIndex >= 0 &&
            _entry.Length - separatorIndex - DecimalSeparator.Length >= 2)
        {
            return;
        }

        _entry = _entry == "0" ? digit : _entry + digit;
    }

    public void InputDecimalPoint()
    {
        if (_entry.Contains(DecimalSeparator))
            return;

        _entry = (_entry.Length == 0 ? "0" : _entry) + DecimalSeparator;
    }

    public void RemoveLastEnteredChar()
    {
        if (_entry.Length > 0)
            _entry = _entry[..^1];
    }

    /// <summary>
    /// Applies the pending operation to the number entered and remembers the new one.
    /// </summary>
    public void SelectOperation(Operation operation)
    {
        if (_entry.Length > 0 || !_pendingOperation.HasValue)
        {
            var operand = TakeOperand();
            _operationsTexts.Add(FormatValue(operand));
            _value = _accumulator.HasValue && _pendingOperation.HasValue
                ? Compute(_accumulator.Value, _pendingOperation.Value, operand)
                : operand;
            _operationsTexts.Add(GetOperationSymbol(operation));
        }
        else if (_operationsTexts.Count > 0)
        {
            // A second operation key in a row replaces the previous one.
            _operationsTexts[^1] = GetOperationSymbol(operation);
        }

        _accumulator = _value;
        _pendingOperation = operation;
    }

    /// <summary>
    /// Computes the pending operation and shows its result.
    /// </summary>
    public void CompleteComputation()
    {
        if (!_pendingOperation.HasValue || !_accumulator.HasValue)
        {
            _value = TakeOperand();
            _operationsTexts.Clear();
            return;
        }

        var operand = TakeOperand();
        _value = Compute(_accumulator.Value, _pendingOperation.Value, operand);
        _accumulator = null;
        _pendingOperation = null;
        _operationsTexts.Clear();
    }

    public void ClearAll()
    {
        _entry = string.Empty;
        _value = 0;
        _accumulator = null;
        _pendingOperation = null;
        _operationsTexts.Clear();
    }

    public void ClearEntry()
    {
        _entry = string.Empty;
        _value = 0;
    }

    private decimal TakeOperand()
    {
        var operand = _entry.Length > 0 ? ParseEntry(_entry) : _value;
        _entry = string.Empty;
        _value = operand;

        return operand;
    }

    private decimal ParseEntry(string entry)
    {
        var parts = entry.Split(DecimalSeparator);
        var integerPart = parts[0].Length > 0 ? decimal.Parse(parts[0], CultureInfo.InvariantCulture) : 0m;
        var fractionText = parts.Length > 1 ? parts[1] : string.Empty;

        if (Base == NumericBase.DecimalNumeric10)
        {
            return fractionText.Length > 0
                ? decimal.Parse(integerPart.ToString(CultureInfo.InvariantCulture) + "." + fractionText, CultureInfo.InvariantCulture)
                : integerPart;
        }

        // "1.5" is read as one hour and fifty minutes, like "1.50".
        var minutes = fractionText.Length > 0 ? int.Parse(fractionText.PadRight(2, '0'), CultureInfo.InvariantCulture) : 0;

        return integerPart + minutes / 60m;
    }

    private string FormatValue(decimal value)
    {
        if (Base == NumericBase.DecimalNumeric10)
            return value.ToString("0.##########", CultureInfo.CurrentCulture);

        var totalMinutes = (long)Math.Round(Math.Abs(value) * 60m, MidpointRounding.AwayFromZero);
        var sign = value < 0 && totalMinutes > 0 ? "-" : string.Empty;

        return $"{sign}{totalMinutes / 60}{DecimalSeparator}{totalMinutes % 60:00}";
    }

    private static decimal Compute(decimal left, Operation operation, decimal right)
    {
        return operation switch
        {
            Operation.Addition => left + right,
            Operation.Subtraction => left - right,
            Operation.Multiplication => left * right,
            Operation.Division => right == 0 ? 0 : left / right,
            _ => right
        };
    }

    private static string GetOperationSymbol(Operation operation)
    {
        return operation switch
        {
            Operation.Addition => "+",
            Operation.Subtraction => "-",
            Operation.Multiplication => "*",
            _ => "/"
        };
    }
}
