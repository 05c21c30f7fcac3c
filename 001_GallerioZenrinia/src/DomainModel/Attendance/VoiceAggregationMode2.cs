namespace Gallerio.Zenrinia.DomainModel.Attendance
{
    /// <summary>
    /// Modo de vinculación de la voz a cuotas
    /// </summary>
    public enum VoiceAggregationMode2
    {
        /// <summary>
        /// Los importes que pertenecen a esta voz suman en la cuota
        /// </summary>
        Increment = 0,
        /// <summary>
        /// Los importes que pertenecen a esta voz restan en la cuota
        /// </summary>
        Decrement = 1
    }
}
