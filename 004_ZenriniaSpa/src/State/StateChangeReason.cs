namespace Zenrinia.Spa.State {

    /// <summary>
    /// Define los motivos posibles por los que emite un evento de cambio de estado
    /// </summary>
    public enum StateChangeReason {
        /// <summary>
        /// Motivo sin definir. Sólo utilzado para inicializar valores
        /// </summary>
        Undefined,

        /// <summary>
        /// Cuando aparece un item nuevo que no existía
        /// </summary>
        Added,

        /// <summary>
        /// Cuando desaparece un item del estado
        /// </summary>
        Removed,

        /// <summary>
        /// Cuando cambia un item que ya existía
        /// </summary>
        Changed
    }
}
