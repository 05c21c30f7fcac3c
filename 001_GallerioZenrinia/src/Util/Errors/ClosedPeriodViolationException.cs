namespace Gallerio.Zenrinia.Util.Errors
{
    /// <summary>
    /// Excepción que se lanza cuando se detecta que se intenrta escribir en un periodo cerrado.
    /// </summary>
    public class ClosedPeriodViolationException : UserException
    {
        /// <summary>
        /// The id is a resource key, resolved by UserException.CreateErrorMessage.
        /// </summary>
        public ClosedPeriodViolationException() : base("UserError_WritingInClosedPeriod")
        {
        }
    }
}
