namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Actions performed by a user
    /// </summary>
    public enum UserAction2
    {
        /// <summary>
        /// Implicit values from 0; new actions go at the end.
        /// </summary>
        LogIn,
        LogOut,
        Insert,
        Update,
        Delete,
        Print,
        Export,
        SelectCompany,
        TaskCreation,
        TaskDeletion,
        OpenView,
        Processing
    }
}
