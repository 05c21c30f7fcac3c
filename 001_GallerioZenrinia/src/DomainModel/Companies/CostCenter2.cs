using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies;

/// <summary>
/// Centre de cout pour lequel etablir un budget et suivre sa rentabilité
/// </summary>
public class CostCenter2 : BaseEntity
{
    #region constructor - destructor

    public CostCenter2()
    {
        // Both start empty rather than null even though the properties allow null.
        Code = string.Empty;
        Name = string.Empty;
    }

    #endregion

    #region properties

    #region self-referencing
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; }
    #endregion

    #region persistent
    public string? Code { get; set; }
    public string? Name { get; set; }
    #endregion

    #region helpers
    #endregion

    #endregion

    #region methods

    /// <summary>
    /// returns the Name+Code of the cost center
    /// </summary>
    public string GetNameWithCode()
    {
        // Name is declared nullable; if it is null and Code is blank, null is returned despite the
        // non-null return type.
        string res = Name!;
        // A blank or whitespace Code is left out, so the result is only the name without a
        // trailing separator.
        if (!string.IsNullOrWhiteSpace(Code))
            res += " - " + Code;
        return res;
    }

    /// <summary>
    /// retrieve the description property to represent the object
    /// </summary>
    public override string GetEntityDescription()
    {
        return Name!;
    }

    #endregion
}
