namespace Zenrinia.Spa.Views.Components.Computation.Formulas;

/// <summary>
/// Groups of variables a formula may use; the values are bit flags, so several can be combined.
/// </summary>
[Flags]
public enum FormulaVariableCategory
{
    None = 0,

    CustomVariables = 1,

    BaseVoiceForResults = 2
}
