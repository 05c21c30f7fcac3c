using Gallerio.Zenrinia.DomainModel.Application;
using Gallerio.Zenrinia.Model;

namespace Gallerio.Zenrinia.DomainModel.Companies;

/// <summary>
/// contrat signé dans le pays
/// </summary>
public class ContractType2 : BaseEntity
{
    #region constructor - destructor

    public ContractType2()
    {
        Name = string.Empty;
    }

    #endregion

    #region properties

    #region self-referencing
    public long IdCompaniesGroup { get; set; }
    public virtual CompaniesGroup2 CompaniesGroup { get; set; }
    #endregion

    #region persistent
    public string Name { get; set; }
    /// <summary>
    /// nb heures de travail prévues par semaine (stocké en min, pour pallier aux soucis d'arrondi)
    /// </summary>
    public int ContractualHoursAsMinutes { get; set; }
    #endregion

    #region helpers
    #endregion

    #endregion

    #region methods

    /// <summary>
    /// retrieve the description property to represent the object
    /// </summary>
    public override string GetEntityDescription()
    {
        return Name;
    }

    /// <summary>
    /// applies a partTime percent on contractual hours as minutes
    /// </summary>
    public static int ApplyPartTimePercentToContractualHours(decimal partTimePercent, int contractualHoursAsMinutes)
    {
        // A contract with no hours yields 0 whatever the percentage.
        if (contractualHoursAsMinutes == 0)
            return 0;

        // A percentage of 0 is taken as full time, not as no hours, so it returns the contractual
        // minutes unchanged.
        if (partTimePercent == 0 || partTimePercent == 100)
            return contractualHoursAsMinutes;

        // Divides before multiplying and truncates toward zero, so fractions of a minute are
        // dropped: 2250 minutes at 80% gives 22.5 * 80 = 1800.
        int res = (int)(((decimal)contractualHoursAsMinutes / 100) * partTimePercent);
        return res;
    }

    #endregion
}
