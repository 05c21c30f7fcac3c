/*
 * Provides key name constants and two tests that classify a key string, one for digits and one for
 * decimal separators.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Zenrinia.Spa.Util.Events;

public static class KeyboardKeys
{
    private const string _digits = "0123456789";
    public const string Add = "+";
    public const string Backspace = "Backspace";
    public const string Clear = "Clear";
    public const string Decimal = "Decimal";
    public const string Delete = "Delete";
    public const string Divide = "/";
    public const string Enter = "Enter";
    public const string Escape = "Escape";
    public const string Multiply = "*";
    public const string Subtract = "-";
    public const string Unidentified = "Unidentified";

    public static bool IsDigit(string key)
    {
        // Only the first character is checked, so "5x" counts as a digit. An empty key yields the
        // default char, which is not among the digits, so the result is false.
        return _digits.Contains(key.ToCharArray().FirstOrDefault());
    }

    public static bool IsDecimalKey(string key)
    {
        // Accepts the current culture's separator and also a period, so "." passes even where the
        // culture uses a comma.
        return key == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator || key == ".";
    }
}
