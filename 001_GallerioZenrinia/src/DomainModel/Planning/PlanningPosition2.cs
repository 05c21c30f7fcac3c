/*
 * Describes a planning position with a name and colour, and keeps two lists of competence ids, one
 * for inclusion and one for exclusion, each persisted as a single sequence string. The public Get
 * and Set pairs convert between that string and id lists through the two private helpers, so
 * callers work with ids while the stored columns hold text.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Gallerio.Zenrinia.Model;
using Zenrinia.Commons.Util;
namespace Gallerio.Zenrinia.DomainModel.Planning;
/// <summary>
/// Nella tabella di SQL Server si chiama "PlanningPositions"
/// </summary>
public class PlanningPosition2 : BaseEntity
{
    public PlanningPosition2()
    {
    }
    public long IdDomain { get; set; }
    public long IdCompany { get; set; }
    public string Name { get; set; }
    public string Color { get; set; }
    public string CompetencesForInclusion { get; set; }
    public string CompetencesForExclusion { get; set; }

    public List<long> GetIdCompetencesForInclusion()
    {
        return CompetencesStringToValues(CompetencesForInclusion);
    }

    public List<long> GetIdCompetencesForExclusion()
    {
        return CompetencesStringToValues(CompetencesForExclusion);
    }
    public void SetIdCompetencesForInclusion(IEnumerable<long> idCompetences)
    {
        CompetencesForInclusion = IdCompetencesToString(idCompetences);
    }

    public void SetIdCompetencesForExclusion(IEnumerable<long> idCompetences)
    {
        CompetencesForExclusion = IdCompetencesToString(idCompetences);
    }

    private static List<long> CompetencesStringToValues(string sequence)
    {
        // Each element of the stored sequence goes through long.Parse, which throws on text that
        // is not a valid long.
        return UtilSimpleSerializer.ValuesFromSequence2(sequence, s => long.Parse(s), false);
    }

    private static string IdCompetencesToString(IEnumerable<long> idCompetences)
    {
        return UtilSimpleSerializer.ValuesToSequence2(idCompetences, null);
    }

    public override string ToString()
    {
        return $"{Id} {Name}";
    }

    public override string GetEntityDescription()
    {
        return Name;
    }
}
