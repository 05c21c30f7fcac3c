namespace Gallerio.Zenrinia.Util.Errors
{
    /// <summary>
    /// Excepción que se lanza cuando se detecta que el código ya está en uso.
    /// </summary>
    public class CodeAlreadyInUseException : UserException
    {
        /// <summary>
        /// The id is a resource key, resolved by UserException.CreateErrorMessage.
        /// </summary>
        public CodeAlreadyInUseException() : base("UserError_CodeAlreadyInUse")
        {
        }
    }
}
