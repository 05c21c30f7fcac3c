/*
 * Records, per employee, year and month, the planned and contractual minutes and their balance;
 * the three minute totals are stored as given, with no arithmetic here tying them together.
 */
using System.Xml.Serialization;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;

namespace Gallerio.Zenrinia.DomainModel.Planning;

/// <summary>
/// Nella tabella di SQL Server si chiama "PlanningMonthBalance"
/// </summary>
public class ShiftPlanningMonthBalance2 : BaseEntity
{
    public ShiftPlanningMonthBalance2()
    { }

    public long IdDomain { get; set; }
    public long IdEmployee { get; set; }
    public int Year { get; set; }
    public int Month { get; set; }
    public int PlannedTimeMinutes { get; set; }
    public int ContractualTimeMinutes { get; set; }
    public int BalanceTimeMinutes { get; set; }
}
