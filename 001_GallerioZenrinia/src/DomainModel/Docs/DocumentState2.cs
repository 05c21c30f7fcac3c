namespace Gallerio.Zenrinia.DomainModel.Docs
{
    /// <summary>
    /// Document state
    /// </summary>
    public enum DocumentState2
    {
        /// <summary>
        /// Ready
        /// </summary>
        Ready = 0,
        /// <summary>
        /// Waiting to be uploaded
        /// </summary>
        WillBeUploaded = 1
    }
}
