namespace Zenrinia.Commons.Localization
{
    public static class UtilString
    {
        /// <summary>
        /// Null or blank text becomes the empty string; other text is kept as it is.
        /// </summary>
        public static string EmptyIfNullOrWhiteSpace(string? value)
        {
            return string.IsNullOrWhiteSpace(value) ? string.Empty : value;
        }
    }
}
