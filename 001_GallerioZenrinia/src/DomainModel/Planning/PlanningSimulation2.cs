/*
 * Names a planning simulation for a domain and company over a FromDate to ToDate span; both dates
 * start at the library's zero date until set, and Name serves as the description.
 */
using System;
using Gallerio.Zenrinia.Model;
namespace Gallerio.Zenrinia.DomainModel.Planning;
/// <summary>
/// Nella tabella di SQL Server si chiama "PlanningSimulations"
/// </summary>
public class PlanningSimulation2 : BaseEntity
{
    public string Name { get; set; } = string.Empty;
    public long IdDomain { get; set; }
    public long IdCompany { get; set; }
    public DateTime FromDate { get; set; } = global::Zenrinia.Commons.Util.UtilDateTime.ZeroDateTime;
    public DateTime ToDate { get; set; } = global::Zenrinia.Commons.Util.UtilDateTime.ZeroDateTime;

    public PlanningSimulation2()
    { }

    public override string GetEntityDescription()
    {
        return Name;
    }
}
