/*
 * Holds the outcome of checking a formula: whether evaluation failed or hit invalid placeholders,
 * which kind of result came out, and its boolean or decimal value.
 */
namespace Gallerio.Zenrinia.Data.Recalculations
{
    public class CheckFormulaResult
    {
        public bool EvaluationFailed { get; set; }
        public bool HasInvalidPlaceHolders { get; set; }
        public bool HasEmptyResult { get; set; }
        public bool HasBooleanResult { get; set; }
        public bool HasNumericResult { get; set; }
        public bool BoolResult { get; set; }
        public decimal DecimalResult { get; set; }
    }
}
