namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of client applications using the API
    /// </summary>
    public enum ApiApplicationType2
    {
        /// <summary>
        /// API client kinds; values are implicit from 0 in this order.
        /// </summary>
        WebServer,
        BrowserBased,
        NativeApp,
        MobileApp
    }
}
