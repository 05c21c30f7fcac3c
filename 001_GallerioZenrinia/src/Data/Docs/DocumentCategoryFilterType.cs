namespace Gallerio.Zenrinia.Data.Docs
{
    /// <summary>
    /// Selects how a document query filters by category; None is 0, the default value.
    /// </summary>
    public enum DocumentCategoryFilterType
    {
        /// <summary>
        /// No filtering by category is done
        /// </summary>
        None = 0,

        /// <summary>
        /// Only documents without category are filtered
        /// </summary>
        WithoutCategory = 1,

        /// <summary>
        /// Only documents at the category given by IdCategory in the query are filtered
        /// </summary>
        IdCategory = 2
    }
}
