/*
 * Ties an employee record to its company, qualification and user account through navigation
 * properties; it adds no stored fields or behaviour beyond what EmployeeBase provides.
 */
using Gallerio.Zenrinia.DomainModel.Application;

namespace Gallerio.Zenrinia.DomainModel.Companies;

/// <summary>
/// membre (interne ou externe) de l'equipe de l'entreprise
/// </summary>
public class Employee2 : EmployeeBase
{
    #region constructor - destructor

    public Employee2()
        : base() { }

    #endregion

    #region properties

    #region self-referencing
    /// <summary>
    /// Declared virtual, so a subclass can override these references.
    /// </summary>
    public virtual Company2 Company { get; set; }
    public virtual Qualification2 Qualification { get; set; }
    public virtual User2 User { get; set; }
    #endregion

    #region persistent
    #endregion

    #region helpers
    #endregion

    #endregion

    #region methods

    #endregion
}
