namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Represents the type of planning task that should be executed.
    /// </summary>
    public enum PlanningTaskType
    {
        /// <summary>
        /// Computes the planning based on the programmation made by employees responsibles.<para />
        /// A task of this type shoud be launche for all employees in the same company for a given month in order to 
        /// avoid workplace incompatibilities.
        /// </summary>
        PlanningGeneration
    }
}
