namespace Gallerio.Zenrinia.Data.Docs
{
    /// <summary>
    /// Documents of a company and month, narrowed by assignment and by category. The ids are read
    /// only with the filter that names a specific assignee or category.
    /// </summary>
    public class DocumentSearchCriteria
    {
        public long IdCompany { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }

        public DocumentAssignationFilterType AssignationFilter { get; set; }

        public long? IdAssignedToEmployee { get; set; }

        public DocumentCategoryFilterType CategoryFilter { get; set; }

        public long? IdCategory { get; set; }
    }
}
