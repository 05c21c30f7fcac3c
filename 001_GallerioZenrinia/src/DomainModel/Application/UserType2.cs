namespace Gallerio.Zenrinia.DomainModel.Application
{
    /// <summary>
    /// Kinds of users
    /// </summary>
    public enum UserType2
    {
        /// <summary>
        /// Application user or employee user; AppUser is 0.
        /// </summary>
        AppUser,
        EmployeeUser
    }
}
