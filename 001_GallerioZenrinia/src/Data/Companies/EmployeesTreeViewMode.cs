namespace Gallerio.Zenrinia.Data.Companies
{
    /// <summary>
    /// Describes the distint visualisation modes supported by the application tree view control.
    /// </summary>
    public enum EmployeesTreeViewMode
    {
        /// <summary>
        /// Standard employee tree.
        /// </summary>
        Default,
        /// <summary>
        /// Tree view used for jobs.
        /// </summary>
        Jobs
    }


}
