namespace Gallerio.Zenrinia.Data.Attendance
{
    /// <summary>
    /// Express the behavior of the totalization operator whrn a voice is configured for accumulation.
    /// </summary>
    public enum TotalizerAssignMode
    {
        /// <summary>
        /// Will overwrite any previous data. Note that this will affect computed voices that are dependant on the value of the target.
        /// For entry in the totalizer that does not exist, it will be created.
        /// </summary>
        Replace,
        /// <summary>
        /// Will update the values stated in the totalizer configuration. Note that this will affect computed voices that are dependant on the value of the target.
        /// /// For entry in the totalizer that does not exist, it will be created.
        /// </summary>
        Update,
        /// <summary>
        /// The totalizer result will not be affected. If an entry does not exists in the totalizer it not be commputed or created. 
        /// </summary>
        Ignore,
        Assigned,
        Reassigned,
        Reevaluated
    }
}
