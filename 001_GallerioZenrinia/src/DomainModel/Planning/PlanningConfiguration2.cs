/*
 * Plain settings record keyed by domain and company: two timeout values in seconds, two result
 * caps, a distance in kilometres and a tolerance in minutes, with Name, empty by default, used as
 * its entity description.
 */
using System.Xml.Serialization;
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.Planning;
/// <summary>
/// Nella tabella di SQL Server si chiama "PlanningComConfiguration"
/// </summary>
public class PlanningConfiguration2 : BaseEntity
{
    public string Name { get; set; } = string.Empty;
    public long IdDomain { get; set; }
    public long IdCompany { get; set; }
    public int TimeoutSeconds { get; set; }
    public int PlanningTaskTimeoutSeconds { get; set; }
    public int MaxResults { get; set; }
    public int PlanningTaskMaxResults { get; set; }
    public int MaxUnitsDistanceForMoveKm { get; set; }
    public int ContractTimeToleranceMinutes { get; set; }
    public PlanningConfiguration2()
    { }

    public override string GetEntityDescription()
    {
        return Name;
    }
}
